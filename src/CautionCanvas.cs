/*
 * Shows a short-lived caution popup. The static helpers instantiate the canvas prefab and set its
 * message, and the instance then scales in. After five seconds or a Cancel press it scales out and
 * destroys its canvas. Sounds play on appearance and on cancel only when Setting.ifAudio is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class CautionCanvas : MonoBehaviour {

    public float timeForClose;
    bool isClose = false;
    public GameObject cautionCanvas;
    public AudioClip ConfirmClip;
    // Use this for initialization
    void Awake()
    {
        if (Setting.ifAudio)
            GetComponent<AudioSource>().Play();
    }
    void Start () {

        // Close is invoked by its string name, so renaming the method would quietly stop the timed
        // close.
        Invoke("Close", 5f);
    }
    void Close()
    {
        isClose = true;
    }
    // Update is called once per frame
    void Update () {
        if (!isClose) {
            transform.localScale =Vector3.Lerp(transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * 8f);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 8f);
            if (transform.localScale.x <= 0.05f)
            {
                // Destroys cautionCanvas, the whole popup root and not just this component, once
                // the scale falls to 0.05.
                Destroy(cautionCanvas);
            }
        }
	}
    //Show the caution
    public void SetText(string text)
    {
        GetComponentInChildren<Text>().text =text;
    }
    void OnEnable()
    {
        gameObject.tag = "Caution";
    }
    #region Action
    public void Cancel()
    {
        if (Setting.ifAudio)
        {
            GetComponent<AudioSource>().clip = ConfirmClip;
            GetComponent<AudioSource>().Play();
        }


        isClose = true;

    }
    #endregion

    public static void ShowCaution(GameObject cautionCanvas,string cautionText)
    {
        GameObject cautionCanvasBarrage = Instantiate(cautionCanvas);
        cautionCanvasBarrage.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    public static void ShowCautionInHighSortOrder(GameObject cautionCanvas, string cautionText,int sortOrder)
    {
        GameObject cautionCanvasBarrage = Instantiate(cautionCanvas);
        // A higher sortingOrder draws this canvas after others, which puts the caution on top of
        // them.
        cautionCanvasBarrage.GetComponent<Canvas>().sortingOrder = sortOrder;
        cautionCanvasBarrage.GetComponentInChildren<CautionCanvas>().SetText(cautionText);
    }
    
}
