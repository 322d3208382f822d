/*
 * Plays a one-time opening call on a first launch. After two seconds, three chat images appear in
 * turn as each is closed, then the background shrinks away and the object destroys itself. The
 * IfNewPlayer key is set to 1 at the end, so later launches destroy the object at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewPlayer : MonoBehaviour
{
    public const string IfNewPlayer = "IfNewPlayer";
    public GameObject ChatImage2;
    public GameObject ChatImage1;
    public GameObject ChatImage0;
    public GameObject BG;

    private bool close = false;

    public AudioClip HangUpTel;

	// Use this for initialization
	void Start ()
    {
        // A missing key is stored as 0, which marks a first launch.
        if(PlayerPrefs.HasKey(IfNewPlayer) == false)
        {
            PlayerPrefs.SetInt(IfNewPlayer, 0);
        }

        if (PlayerPrefs.GetInt(IfNewPlayer) == 0 )
        {
            Invoke("ShowChatImage0AfterRing", 2);
            transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            Destroy(gameObject);
        }	
	}

    private void ShowChatImage0AfterRing()
    {
        ChatImage0.SetActive(true);
    }
	// Update is called once per frame
	void Update ()
    {
		if(close == true)
        {
            // Lerp eases the scale toward zero, and the object is destroyed once x falls to 0.05
            // or less.
            BG.transform.localScale = Vector3.Lerp(BG.transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);

            if(BG.transform.localScale.x <= 0.05f)
            {
                Destroy(gameObject);
            }
        }
	}

    public void ChatImage0Close()
    {
        ChatImage1.SetActive(true);
    }
    public void ChatImage1Close()
    {
        ChatImage2.SetActive(true);
        GetComponent<AudioSource>().clip = HangUpTel;
        GetComponent<AudioSource>().Play();
    }
    public void ChatImage2Close()
    {
        close = true;
        // The intro is marked done only here, so quitting before this step replays it on the next
        // launch.
        PlayerPrefs.SetInt(IfNewPlayer, 1);      
    }
}
