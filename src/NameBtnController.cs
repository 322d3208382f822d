/*
 * Handles taps on character name buttons. Each public chat method shows dialogue through ChatImage
 * and may open an event panel, on a random roll gated by stored stats and PlayerPrefs flags. It
 * then calls NormalChatTime to play the button sound and move the clock. Other entry points open
 * the savings layout, choosing which deposit, locked and repay buttons to show from the stored
 * savings and the current day, and collapse every other vertical layout. tagName, read in Start
 * from the child label, is the speaker name for every chat, so Start must run before any chat
 * method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NameBtnController : MonoBehaviour
{
    /// <summary>
    /// Speaker name passed to every ShowChat call, taken from the first Text found on this object
    /// or its children.
    /// </summary>
    private string tagName;

    public GameObject ChatImageCanvas;
    public DayTimeWeek dayTimeWeek;
    /// <summary>
    /// Alternative lines passed to ShowChat when a condition (day, feeling value or event flag)
    /// selects the special branch.
    /// </summary>
    public string[] specialChat;

    public GameObject VerticalLayOut_Active;
    public Transform NetBarWaiterAskEvent;
    public Transform ListenMusicEvent;
    public Transform PainterQuestionEvent;
    public Transform StudentQuestionEvent;
    public Transform ThinkerChatEvent;
    public Transform ShowTimeEvent;
    public Transform UncleRemindEvent;
    public Transform LoverQuarrelEvent;
    public Transform CantStandEvent;
    public Transform NoMoneyGuestEvent;
    public Transform NoMoneyGuestThanksEvent;

    public GameObject ShortSavingBtn;
    public GameObject ShortSavingRepayBtn;
    public GameObject ShortSavingLockBtn;
    public GameObject LongSavingBtn;
    public GameObject LongSavingRepayBtn;
    public GameObject LongSavingLockBtn;

    public Text ShortSavingLockIntro;
    public Text LongSavingLockIntro;
    public Text ShortSavingLockMoney;
    public Text LongSavingLockMoney;
    public Text ShortSavingRepayMoney;
    public Text LongSavingRepayMoney;

    /// <summary>
    /// Serializable wrapper so the normal lines can be edited as a nested field in the Inspector.
    /// </summary>
    [System.Serializable]
    public class Chat
    {
        public string[] ChatText;
    }
    public Chat chat = new Chat();

    // Use this for initialization
    void Start ()
    {
        tagName = gameObject.GetComponentInChildren<Text>().text;

    }

    public void  NormalChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        NormalChatTime(2);
    }

    public void CarrotChat()
    {
        int day = DayTimeWeek.GetDay();
        
        // Days 1 to 15 use the normal lines only. From day 16 the flag is true and specialChat is
        // passed as the second set.
        if (day <= 15)
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, true, chat.ChatText, specialChat);
        }

        NormalChatTime(2);
    }

    public void DaSaoChat()
    {
        int feeling = Feeling.Get("Feeling_DaSao");


        // Below 50 the normal lines are used, and 50 or more switches to specialChat with the flag
        // set.
        if (feeling < 50)
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, true, chat.ChatText, specialChat);
        }

        NormalChatTime(2);
    }

    public void NetBarWaiterChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // Random.Range with ints excludes its upper bound, so this is a 1 in 10 roll. The event
        // also needs Home of at least 150 and Action of at least 25.
        if(Random.Range(1,11) == 1 && Property.Get("Home") >= 150 && Property.Get("Action") >= 25)
        {
            OpenEventPanel(NetBarWaiterAskEvent);
        }

        NormalChatTime(2);
    }

    public void GuitaristChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // A 1 in 15 roll that needs Action of at least 8. The achievement key is set again each
        // time the event opens.
        if (Random.Range(1, 16) == 1 && Property.Get("Action") >= 8)
        {
            OpenEventPanel(ListenMusicEvent);

            FileOperate.ChangeAchievementKey("ChamOfMusic");
        }

        NormalChatTime(2);
    }

    public void PainterChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // A 1 in 5 roll. An unset flag reads as 0, so the event can open until the flag holds a
        // nonzero value.
        if (Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("PainterQuestionEvent") == 0)
        {
            OpenEventPanel(PainterQuestionEvent);
        }

        NormalChatTime(2);
    }

    public void StudentInLibraryChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        if (Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("StudentQuestionEvent") == 0)
        {
            OpenEventPanel(StudentQuestionEvent);
        }

        NormalChatTime(2);
    }

    public void ThinkerChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // The counter is stored in PlayerPrefs, so it accumulates across sessions.
        int times = PlayerPrefs.GetInt("ThinkerChatTime");
        times++;
        PlayerPrefs.SetInt("ThinkerChatTime", times);

        // This is an equality test, not a threshold: the event can open only on exactly the
        // fifteenth chat, so later chats never trigger it even while the event flag is still 0.
        if (PlayerPrefs.GetInt("ThinkerChatTime") == 15 && PlayerPrefs.GetInt("ThinkerChatEvent") == 0)
        {
            OpenEventPanel(ThinkerChatEvent);
        }

        NormalChatTime(2);
    }

    public void TopPlayerChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        if (Random.Range(1, 16) == 1 && Property.Get("Action") >= 8)
        {
            OpenEventPanel(ShowTimeEvent);

            FileOperate.ChangeAchievementKey("APM");
        }

        NormalChatTime(2);
    }

    public void UncleInNetBarChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        if (Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("UncleRemindEvent") == 0)
        {
            OpenEventPanel(UncleRemindEvent);
        }

        NormalChatTime(2);
    }

    public void LoverChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // A 1 in 5 roll with no flag, so the quarrel can repeat on any chat.
        if (Random.Range(1, 6) == 1)
        {
            OpenEventPanel(LoverQuarrelEvent);
        }

        NormalChatTime(2);
    }

    public void CantStandChat()
    {
        ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, chat.ChatText);

        // A 1 in 10 roll, allowed only while the Feeling value NaLeaveHouse is 0.
        if (Random.Range(1, 11) == 1 && Feeling.Get("NaLeaveHouse") == 0)
        {
            OpenEventPanel(CantStandEvent);
        }

        NormalChatTime(2);
    }
    
    /// <summary>
    /// Shared ending for every chat. It plays this object's AudioSource only when audio is enabled
    /// and the component exists, then passes 0 and minute to SetTime; every caller here passes 2.
    /// </summary>
    private void NormalChatTime(int minute)
    {
        if(Setting.ifAudio && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }

        dayTimeWeek.SetTime(0, minute);
    }

    public void GuestBuyMeatChat()
    {
        // The no-money event needs a 1 in 5 roll, an unset event flag and at least 20 money.
        if(Random.Range(1, 6) == 1 && PlayerPrefs.GetInt("NoMoneyGuestEvent") == 0 && MoneyProperty.GetMoney() >= 20)
        {
            OpenEventPanel(NoMoneyGuestEvent);
        }

        // The flag is read again after the roll, so which chat shows depends on its stored value
        // at this point.
        if(PlayerPrefs.GetInt("NoMoneyGuestEvent") == 0)
        {
            ChatImage.ShowChat(ChatImageCanvas, tagName, false, chat.ChatText, specialChat);
        }
        else
        {
            // Once the first event's flag is nonzero, the thanks event opens and the GoodMan key
            // is set, for as long as the thanks flag is still 0.
            if(PlayerPrefs.GetInt("NoMoneyGuestThanksEvent") == 0)
            {
                OpenEventPanel(NoMoneyGuestThanksEvent);

                FileOperate.ChangeAchievementKey("GoodMan");
            }

            ChatImage.ShowChat(ChatImageCanvas, tagName, true, chat.ChatText, specialChat);
        }

        NormalChatTime(2);
    }

    /// <summary>
    /// Activates the panel and sets ifSpread on its EventPanel, so every event transform assigned
    /// above must carry that component.
    /// </summary>
    private void OpenEventPanel(Transform Event)
    {
        Event.gameObject.SetActive(true);
        Event.GetComponent<EventPanel>().ifSpread = true;
    }

    public void ShowVerticalLayOutFuc()
    {
        if (Setting.ifAudio)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

        CLoseOtherVerticalLayOut(VerticalLayOut_Active);        
    }

    /// <summary>
    /// Activates the chosen layout at zero scale with ifSpread true, then sets ifSpread false on
    /// every other layout tagged VerticalLayOut.
    /// </summary>
    private void CLoseOtherVerticalLayOut(GameObject layoutGo)
    {
        layoutGo.SetActive(true);
        layoutGo.transform.localScale = new Vector3(0, 0, 0);
        layoutGo.GetComponent<ShowVerticalLayOut>().ifSpread = true;

        // FindGameObjectsWithTag returns only active objects, which is why the target is activated
        // first. Others are matched by name, so any layout sharing the target's name is skipped as
        // well.
        GameObject[] AllVertical = GameObject.FindGameObjectsWithTag("VerticalLayOut");
        int length = AllVertical.Length;
        print(length);
        for (int a = 0; a < length; a++)
        {
            if (AllVertical[a].name == layoutGo.name)
                continue;
            AllVertical[a].GetComponent<ShowVerticalLayOut>().ifSpread = false;
        }
    }

    public void ShowSaving()
    {
        if (Setting.ifAudio)
        {
            gameObject.GetComponent<AudioSource>().Play();
        }

        // Each saving stores its start day and its amount, and an amount of 0 means no deposit.
        int shortDay = PlayerPrefs.GetInt("ShortSavingDay");
        int longDay = PlayerPrefs.GetInt("LongSavingDay");
        int shortMoney = PlayerPrefs.GetInt("ShortSavingMoney");
        int longMoney = PlayerPrefs.GetInt("LongSavingMoney");

        int days = DayTimeWeek.GetDay();
        // Days elapsed since the deposit.
        int shortRemainDay = days - shortDay;
        int longRemainDay = days - longDay;

        // The deposit button appears only when nothing is saved in that slot.
        if(shortMoney == 0)
        {
            ShortSavingBtn.SetActive(true);
        }
        else
        {
            ShortSavingBtn.SetActive(false);
        }

        if (longMoney == 0)
        {
            LongSavingBtn.SetActive(true);
        }
        else
        {
            LongSavingBtn.SetActive(false);
        }

        // A saving stays locked while the elapsed days are at most the term. For example, a
        // deposit on day 3 with a term of 7 is still locked on day 10 (7 elapsed), and on day 11
        // the repay button appears instead.
        if(shortMoney != 0 && shortRemainDay <= MoneyProperty.shortSavingDay)
        {
            ShortSavingLockBtn.SetActive(true);
        }
        else
        {
            ShortSavingLockBtn.SetActive(false);
        }

        if(longMoney != 0 && longRemainDay <= MoneyProperty.longSavingDay)
        {
            LongSavingLockBtn.SetActive(true);
        }
        else
        {
            LongSavingLockBtn.SetActive(false);
        }

        if (shortMoney != 0 && shortRemainDay > MoneyProperty.shortSavingDay)
        {
            ShortSavingRepayBtn.SetActive(true);
        }
        else
        {
            ShortSavingRepayBtn.SetActive(false);
        }

        if (longMoney != 0 && longRemainDay > MoneyProperty.longSavingDay)
        {
            LongSavingRepayBtn.SetActive(true);
        }
        else
        {
            LongSavingRepayBtn.SetActive(false);
        }


        // Passes the days left, which is the term minus the days elapsed. In the example above,
        // day 10 shows 0 days left.
        showSavingText(MoneyProperty.shortSavingDay - shortRemainDay, shortMoney, MoneyProperty.longSavingDay - longRemainDay, longMoney);

        // The savings layout is opened the same way as in ShowVerticalLayOutFuc.
        CLoseOtherVerticalLayOut(VerticalLayOut_Active);
    }

    /// <summary>
    /// Fills only the labels whose buttons ShowSaving has just activated, so it must run after
    /// those SetActive calls.
    /// </summary>
    private void showSavingText(int shortRemainDay, int shortMoney,int longRemainDay, int longMoney)
    {
        if (ShortSavingLockBtn.activeSelf)
        {
            ShortSavingLockIntro.text = "锁定期（无法拿出），剩余" + shortRemainDay.ToString() + "天";
            // The payout is the principal plus interest truncated to an int. For example, 333 at a
            // rate of 0.05 gives 16.65, which is cut to 16 and shown as 349.
            ShortSavingLockMoney.text = "￥" + (shortMoney + (int)(shortMoney * MoneyProperty.ShortSavingRate)).ToString();
        }
        if (LongSavingLockBtn.activeSelf)
        {
            LongSavingLockIntro.text = "锁定期（无法拿出），剩余" + longRemainDay.ToString() + "天";
            LongSavingLockMoney.text = "￥" + (longMoney + (int)(longMoney * MoneyProperty.LongSavingRate)).ToString();
        }

        if (ShortSavingRepayBtn.activeSelf)
        {
            ShortSavingRepayMoney.text = "￥" + (shortMoney + (int)(shortMoney * MoneyProperty.ShortSavingRate)).ToString();
        }
        if (LongSavingRepayBtn.activeSelf)
        {
            LongSavingRepayMoney.text = "￥" + (longMoney + (int)(longMoney * MoneyProperty.LongSavingRate)).ToString();
        }
    }


}
