using AdUnion;
using System;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Wires a button to a click handler that only logs; it never calls showVideo.
/// </summary>
public class Main : MonoBehaviour
{
 

    private Button button;

    private AdUnionSDK adUnionSDK;
    // Use this for initialization
    void Start()
    {
        initComponents();
        adUnionSDK = new AdUnionSDK();
    }

    void initComponents()
    {
        button = transform.Find("Button").GetComponent<Button>();
        button.onClick.AddListener(OnBannerClick);
    }

    // Update is called once per frame
    void Update()
    {
    }

        private void OnBannerClick()
        {
           Debug.Log("点击视频广告");
            // Placeholder block id; the value is built but not passed anywhere.
            String blockid = "YOUR_VIDEO_BLOCK_ID";
        }
}
