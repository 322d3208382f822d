/*
 * Plays a one-shot flash on the attached Image. Update lerps its colour toward opaque black until
 * alpha is within 0.03 of 1, then toward clear until alpha falls under 0.03, snaps to clear,
 * re-arms the flag and deactivates the object so the next activation flashes again. Start destroys
 * FlashCanvas two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlashAfterAcitve : MonoBehaviour
{
    public GameObject FlashCanvas;
    private bool ifShow = true;

    // Start is called before the first frame update
    void Start(){
        Destroy(FlashCanvas, 2f);
    }

    // Update is called once per frame
    void Update(){
        if (ifShow){
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.black, Time.deltaTime*8f);
            if (Color.black.a - GetComponent<Image>().color.a <0.03f ){
                ifShow = false;
            }
        }
        else{
            GetComponent<Image>().color = Color.Lerp(GetComponent<Image>().color, Color.clear, Time.deltaTime*8f);
            if (GetComponent<Image>().color.a - Color.clear.a <0.03f ){
                GetComponent<Image>().color = Color.clear;
                ifShow = true;
                gameObject.SetActive(false);
            }
        }
    }
}
