using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the Image from its start colour to clear over roughly a second; the canvas is destroyed at
/// 1.5 seconds.
/// </summary>
public class FlashSceneStart : MonoBehaviour
{
    public GameObject Canvas;

    // Start is called before the first frame update
    void Start(){
        Destroy(Canvas, 1.5f);
    }

    // Update is called once per frame
    void Update(){
        GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime*2f);
        if (GetComponent<Image>().color.a - Color.clear.a <0.05f ){
            GetComponent<Image>().color = Color.clear;
        }
    }
}
