/*
 * Pops an achievement panel in and out by easing its scale toward 1 or 0 each frame, and turns off
 * CameraMotion on the main camera while the panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour {


    public GridLayoutGroup scrollBg;
    bool isClose = false;

    void Update()
    {
        if (!isClose)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * 8f);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 8f);
            // Lerp never reaches zero exactly, so the panel is deactivated once the x scale drops
            // to 0.05 or below.
            if (transform.localScale.x <= 0.05f)
            {
                gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        Camera.main.GetComponent<CameraMotion>().enabled = false;
    }
    void OnDisable()
    {
        try
        {
            Camera.main.GetComponent<CameraMotion>().enabled = true;
            transform.localScale = new Vector3(0f, 0f, 0f);
            isClose = false;
        }
        catch { }
    }

    #region Actions
    public void Close()
    {
        isClose = true;
    }
    #endregion


}
