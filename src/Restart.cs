/*
 * Restart confirmation: showing the image disables the main camera's CameraMotion, and closing it
 * re-enables it. Confirming deletes every PlayerPrefs key, wiping stats, flags and savings such as
 * IfNewPlayer, then loads the Home scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public GameObject RestartImage;

    public void ShowRestartImage()
    {
        Camera.main.GetComponent<CameraMotion>().enabled = false;
        RestartImage.SetActive(true);
    }

    public void CloseRestartImage()
    {
        Camera.main.GetComponent<CameraMotion>().enabled = true;
        RestartImage.SetActive(false);
    }

    public void RestartGame()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Home");
    }
}
