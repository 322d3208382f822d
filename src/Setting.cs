/*
 * Drives the settings panel: it slides the panel between two x positions and keeps the audio
 * on/off choice in PlayerPrefs and in the static ifAudio flag. Start loads the saved choice and
 * Update animates the slide every frame. The button handlers change the flags that Update and
 * Start read.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public const string IfAudio = "IfAudio";
    public GameObject SettingOpenBtn;
    public GameObject SettingCloseBtn;
    public GameObject ThanksPanel;
    /// <summary>
    /// OpenSetting sets this to true, which slides the panel to x = -130; CloseSetting sets it to
    /// false, which slides it to -50.
    /// </summary>
    public bool ifclose = false;

    public GameObject OpenAudio;
    public GameObject CloseAudio;
    /// <summary>
    /// Static, so other scripts can read the current audio choice without a reference to this
    /// component.
    /// </summary>
    public static bool ifAudio = true;
    void Start()
    {
        // On first launch the key is missing, so audio defaults to on (1) before the toggle icons
        // are chosen.
        if (!PlayerPrefs.HasKey(IfAudio))
        {
            PlayerPrefs.SetInt(IfAudio, 1);
        }

        if (PlayerPrefs.GetInt(IfAudio) == 1)
        {
            OpenAudio.SetActive(true);
            CloseAudio.SetActive(false);
            ifAudio = true;
        }
        else
        {
            OpenAudio.SetActive(false);
            CloseAudio.SetActive(true);
            ifAudio = false;
        }
    }
    void Update()
    {
        if (ifclose)
        {
            // Lerp with factor deltaTime * 8 moves the panel a fraction of the remaining distance
            // each frame, so it eases in and never overshoots; y is kept unchanged.
            GetComponent<RectTransform>().anchoredPosition =
                Vector2.Lerp(GetComponent<RectTransform>().anchoredPosition,
                    new Vector2(-130, GetComponent<RectTransform>().anchoredPosition.y), Time.deltaTime * 8);
        }
        else
        {
            GetComponent<RectTransform>().anchoredPosition =
                Vector2.Lerp(GetComponent<RectTransform>().anchoredPosition,
                    new Vector2(-50, GetComponent<RectTransform>().anchoredPosition.y), Time.deltaTime * 8);
        }
    }


    public void OpenSetting()
    {
        ifclose = true;
        SettingOpenBtn.SetActive(false);
        SettingCloseBtn.SetActive(true);
        
    }
    public void CloseSetting()
    {
        ifclose = false;
        SettingOpenBtn.SetActive(true);
        SettingCloseBtn.SetActive(false);
    }

    public void OpenThanksPanel()
    {
        ThanksPanel.SetActive(true);

    }

    /// <summary>
    /// Toggles between on and off, swaps which icon is visible and saves the new value at once, so
    /// the next Start restores it.
    /// </summary>
    public void ChangeAudiosStatus()
    {
        if (ifAudio)
        {
            OpenAudio.SetActive(false);
            CloseAudio.SetActive(true);
            ifAudio = false;
            PlayerPrefs.SetInt(IfAudio, 0);
        }
        else
        {
            OpenAudio.SetActive(true);
            CloseAudio.SetActive(false);
            ifAudio = true;
            PlayerPrefs.SetInt(IfAudio, 1);
        }
    }
    

}
