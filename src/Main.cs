using AdUnion;
using System;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Wires a button to a click handler that logs and shows a video ad through AdUnionSDK.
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
            // Placeholder block id passed unchanged to the SDK.
            String blockid = "YOUR_VIDEO_BLOCK_ID";
            AdUnionSDK.showVideo(blockid);
        }
}
