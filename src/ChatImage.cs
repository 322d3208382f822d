/*
 * Shows one chat bubble at a time. ShowChat instantiates the canvas prefab, picks a random line
 * from either the normal or the special array, and fills the name and text fields. On enable, each
 * active object tagged ChatImage is told to close before this one takes the tag, so older bubbles
 * shrink away. The canvas survives scene loads until its own shrink destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatImage : MonoBehaviour
{
    public GameObject chatText;
    bool isClose = false;
    public GameObject chatImageCanvas;

    void Start()
    {
        Object.DontDestroyOnLoad(chatImageCanvas);
    }


    // Update is called once per frame
    void Update()
    {
        if (!isClose)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1f, 1f, 1f), Time.deltaTime * 8f);
        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 8f);
            if (transform.localScale.x <= 0.05f)
            {
                Object.Destroy(chatImageCanvas);
            }
        }
    }
    void OnEnable()
    {
        // FindGameObjectsWithTag returns only active objects, so hidden bubbles are not closed.
        GameObject[] Chats = GameObject.FindGameObjectsWithTag("ChatImage");
        for (int i = 0; i < Chats.Length; i++)
        {
            Chats[i].GetComponent<ChatImage>().isClose = true;
        }
        gameObject.tag = "ChatImage";
    }

    //Show the chat
    void SetText(string name, string text)
    {

        // The order of the child Text components is not fixed, so the first one's name decides
        // which slot gets the speaker name and which gets the line; at least two Text children are
        // required.
        if (GetComponentsInChildren<Text>()[0].name == "ChatName")
        {
            GetComponentsInChildren<Text>()[0].text = name;
            GetComponentsInChildren<Text>()[1].text = text;
        }
        else
        {
            GetComponentsInChildren<Text>()[1].text = name;
            GetComponentsInChildren<Text>()[0].text = text;
        }

    }
    public static void ShowChat(GameObject chatImageCanvas, string chatName, bool ifSpecial, string[] chatText, string[] specialChatText)
    {
        GameObject chatImageCanvasBarrage = Object.Instantiate(chatImageCanvas);

        if (ifSpecial)
        {
            // Random.Range with int arguments excludes the upper bound, so any index can be
            // picked; an empty array yields index 0 and throws.
            chatImageCanvasBarrage.GetComponentInChildren<ChatImage>().SetText(chatName, specialChatText[Random.Range(0, specialChatText.Length)]);
        }
        else
        {
            chatImageCanvasBarrage.GetComponentInChildren<ChatImage>().SetText(chatName, chatText[Random.Range(0, chatText.Length)]);
        }
    }

    #region Action
    public void Close()
    {
        if (Setting.ifAudio)
            GetComponent<AudioSource>().Play();
        isClose = true;
    }
    #endregion
    /// <summary>
    /// On Android and iOS only a touch that has just begun counts, while on other platforms the
    /// check closes the bubble on every frame that the left button is held over UI.
    /// </summary>
    void IfPointerOnVerticalLayout()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {

                    if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        isClose = true;
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    isClose = true;
                }//使用该方法可判断是否聚焦在任意UGUI元素上，无法具体到某一个元素被选中。
            }
        }
    }
}
