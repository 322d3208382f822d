/*
 * Handles the choice buttons of story event panels and fills two panel texts when the object is
 * enabled. Most handlers follow the same path. They play the click sound, then apply stat,
 * feeling, money and time changes through Property, Feeling, MoneyProperty and DayTimeWeek. They
 * clear ifSpread on the EventPanel beside them so the panel shrinks away, and show a follow-up
 * dialogue through ChatImage, whose bool picks one of two outcome variants. One-shot events record
 * a 1 under a PlayerPrefs key, achievements go through FileOperate, and some handlers reload the
 * Home scene as their last step.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Nearly every handler calls GetComponent&lt;EventPanel&gt;(), so this GameObject must also carry
/// an EventPanel. Fields such as money, property, dayTimeWeek and ChatImageCanvas must be assigned
/// for the handlers that use them.
/// </summary>
public class Event : MonoBehaviour
{
    //老妈的红包数量
    public const string MotherLoveMoney = "MotherLoveMoney";
    /// <summary>
    /// Most of these are PlayerPrefs flags that the handlers below set to 1 once the event is
    /// answered. NoMoneyGuestEvent is set only by its confirm handler, not by its cancel.
    /// </summary>
    public const string PainterQuestionEvent = "PainterQuestionEvent";
    public const string StudentQuestionEvent = "StudentQuestionEvent";
    public const string ThinkerChatTime = "ThinkerChatTime";
    public const string ThinkerChatEvent = "ThinkerChatEvent";
    public const string UncleRemindEvent = "UncleRemindEvent";
    public const string ASongPastEvent = "ASongPastEvent";
    public const string NoMoneyGuestEvent = "NoMoneyGuestEvent";
    public const string NoMoneyGuestThanksEvent = "NoMoneyGuestThanksEvent";

    public MoneyProperty money;
    public Property property;
    public DayTimeWeek dayTimeWeek;
    public GameObject ChatImageCanvas;
    /// <summary>
    /// Most handlers pass chatText and specialChatText unchanged to ChatImage.ShowChat. A few pass
    /// their own one-line array in place of one of them.
    /// </summary>
    public string[] chatText;
    public string[] specialChatText;

    /// <summary>
    /// Some of the handlers that advance the clock instantiate this prefab afterwards: the renter,
    /// leak, music, show and quarrel ones.
    /// </summary>
    public GameObject FlashAfterAcitve;

    public Text MotherLoveText;
    /// <summary>
    /// NoMoneyGuestEventConfirm hides this object, so it must be assigned on any panel that uses
    /// that handler.
    /// </summary>
    public GameObject GuestBuyMeat;

    public Text LoneLyAfterSleepText;

    #region  装饰函数

    /// <summary>
    /// Thin PlayerPrefs wrappers used for the red-packet amount. A key that was never written reads
    /// as 0.
    /// </summary>
    private int Get(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    private void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    #endregion

    /// <summary>
    /// Both text fillers run on every enable. Each time the panel is shown, the red-packet amount
    /// is recomputed and, on the lonely panel, the health loss is applied again.
    /// </summary>
    private void OnEnable()
    {
        MotherEventText();
        LoneLyAfterSleepEventText();
    }

    /// <summary>
    /// Stores ten times the mother feeling as the red-packet amount and shows it; e.g. feeling 30
    /// stores and shows 300. The null check lets this component sit on panels without that text.
    /// MotherEventConfirm later pays whatever is stored under the same key.
    /// </summary>
    private void MotherEventText()
    {
        if (MotherLoveText != null)
        {
            int motherFeeling = Feeling.Get(Feeling.Feeling_Mother);
            Set(MotherLoveMoney, motherFeeling * 10);
            int money = Get(MotherLoveMoney);
            MotherLoveText.text = "你在言语中透露出来囊中羞涩的感觉...老妈给发了￥" + money + "红包！";
        }
    }

    /// <summary>
    /// Pays the stored amount, then bumps the GetMotherMoneyTime counter before reading it back.
    /// Because of that order, the tenth confirm itself reaches the 10 needed for BadSon.
    /// </summary>
    public void MotherEventConfirm()
    {
        PlayAudio();
        int money_value = Get(MotherLoveMoney);
        money.SetMoney(money_value);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "老妈", false, chatText, specialChatText);
        FileOperate.AddAchievementTime("GetMotherMoneyTime", 1);
        if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "GetMotherMoneyTime") >= 10)
        {
            FileOperate.ChangeAchievementKey("BadSon");
        }
    }

    public void MotherEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Mother, 5);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "老妈", true, chatText, specialChatText);
    }
    public void AMeiLoveEventConfirm()
    {
        PlayAudio();

        property.Set(Property.Action, 80);
        property.Set(Property.Healthy, 2);

        // The not-sleep counter is zeroed on both sides of the ten-hour advance, so it ends at
        // zero whatever SetTime does to it in between.
        DayTimeWeek.SetNotSleepTime(0);
        dayTimeWeek.SetTime(10, 0);
        DayTimeWeek.SetNotSleepTime(0);

        Feeling.Set(Feeling.Feeling_AMei, 10);

        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);

        SceneManager.LoadScene("Home");
    }

    /// <summary>
    /// Refusing lowers AMei feeling by 20 (Feeling.Set floors the result at 0) and unlocks the
    /// Virgin achievement.
    /// </summary>
    public void AMeiLoveEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_AMei, -20);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        // 成就解锁
        FileOperate.ChangeAchievementKey("Virgin");
        return;
    }

    public void RenterAskingEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Action, 50);
        property.Set(Property.Strength, 4);
        property.Set(Property.Clean, -40);
        dayTimeWeek.SetTime(3, 0);
        Feeling.Set(Feeling.Feeling_Renter, 5);
        GetComponent<EventPanel>().ifSpread = false;
        Instantiate(FlashAfterAcitve);
        ChatImage.ShowChat(ChatImageCanvas, "房东", false, chatText, specialChatText);
        return;
    }

    public void RenterAskingEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Renter, -10);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "房东", true, chatText, specialChatText);
        return;
    }
    public void LeakWaterEventConfirm()
    {
        PlayAudio();
        dayTimeWeek.SetTime(2, 0);
        Feeling.Set(Feeling.Feeling_Renter, -10);
        BehaviorTime.Set(BehaviorTime.ShowerTimeForClean, 0);
        GetComponent<EventPanel>().ifSpread = false;
        Instantiate(FlashAfterAcitve);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        return;
    }

    /// <summary>
    /// Ignoring the mirror gains 100 money and unlocks PockerFace. Gazing instead passes -5 to
    /// health and gives no money.
    /// </summary>
    public void GhostInMirrorEventIgnore()
    {
        PlayAudio();
        money.SetMoney(100);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        // 成就解锁
        FileOperate.ChangeAchievementKey("PockerFace");
    }

    public void GhostInMirrorEventGaze()
    {
        PlayAudio();
        property.Set(Property.Healthy, -5);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }

    public void PoorCookEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Healthy, -2);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    /// <summary>
    /// The fight is won only with strength of at least 100, which raises AMei feeling by 5 and
    /// unlocks StrongMan. Below 100 it shows the other outcome, passes -5 to health and lowers AMei
    /// feeling by 2.
    /// </summary>
    public void FightAfterDrunkEventFight()
    {
        PlayAudio();
        if (Property.Get(Property.Strength) >= 100)
        {
            Feeling.Set(Feeling.Feeling_AMei, 5);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
            // 成就解锁
            FileOperate.ChangeAchievementKey("StrongMan");
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
            property.Set(Property.Healthy, -5);
            Feeling.Set(Feeling.Feeling_AMei, -2);

        }
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void FightAfterDrunkEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        // A local one-line array takes the place of specialChatText for this choice.
        string[] special_str = new string[] { "...切...喝多啦喝多啦...diao什么" };
        ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, special_str);
    }

    public void BadTemperEventIgnore()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }

    public void BadTemperEventReport()
    {
        PlayAudio();
        property.Set(Property.Healthy, -1);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }

    /// <summary>
    /// This variant and RichManForLiveEvent2Confirm differ only in the amount passed to SetMoney:
    /// 100 here, 500 there.
    /// </summary>
    public void RichManForLiveEventConfirm()
    {
        PlayAudio();
        money.SetMoney(100);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    public void RichManForLiveEvent2Confirm()
    {
        PlayAudio();
        money.SetMoney(500);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    public void SickCatEventIgnore()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        Feeling.Set(Feeling.Feeling_Cat, -10);
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }

    public void SickCatEventCure()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Cat, 10);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
    }
    public void NetBarWaiterAskEventConfirm()
    {
        PlayAudio();
        dayTimeWeek.SetTime(2, 0);
        property.Set(Property.Action, -25);
        property.Set(Property.Healthy, -1);
        property.Set(Property.Clean, -10);
        // With int arguments Random.Range excludes the upper bound, so this yields 1 or 2. The 100
        // money reward therefore comes on about half the confirms, while the time, action, health
        // and clean costs above apply either way.
        int randValue = UnityEngine.Random.Range(1, 3);
        if (randValue == 1)
        {
            money.SetMoney(100);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        }
        GetComponent<EventPanel>().ifSpread = false;
    }

    /// <summary>
    /// Closes the panel with no state change and no dialogue.
    /// </summary>
    public void NetBarWaiterAskEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        return;
    }

    public void ListenMusicEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Action, -8);
        property.Set(Property.Music, 1);
        dayTimeWeek.SetTime(1, 0);
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void NaNeedHelpEventConfirm()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_Na, 5);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
    }

    public void NaNeedHelpEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
    }

    /// <summary>
    /// Both answers record the PainterQuestionEvent flag. Confirm passes +1 and cancel passes -1 to
    /// the same five stats.
    /// </summary>
    public void PainterQuestionEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Strength, 1);
        property.Set(Property.Intelligence, 1);
        property.Set(Property.Home, 1);
        property.Set(Property.Wine, 1);
        property.Set(Property.Music, 1);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "画家", false, chatText, specialChatText);
        PlayerPrefs.SetInt(PainterQuestionEvent, 1);
    }
    public void PainterQuestionEventCancel()
    {
        PlayAudio();
        property.Set(Property.Strength, -1);
        property.Set(Property.Intelligence, -1);
        property.Set(Property.Home, -1);
        property.Set(Property.Wine, -1);
        property.Set(Property.Music, -1);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "画家", true, chatText, specialChatText);
        PlayerPrefs.SetInt(PainterQuestionEvent, 1);
    }
    public void StudentQuestionEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Strength, 1);
        property.Set(Property.Intelligence, 1);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        PlayerPrefs.SetInt(StudentQuestionEvent, 1);
    }
    /// <summary>
    /// Declining gives Home and Wine instead of Strength and Intelligence, and also unlocks
    /// StudentAsk.
    /// </summary>
    public void StudentQuestionEventCancel()
    {
        PlayAudio();
        property.Set(Property.Home, 1);
        property.Set(Property.Wine, 1);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        PlayerPrefs.SetInt(StudentQuestionEvent, 1);
        FileOperate.ChangeAchievementKey("StudentAsk");
    }

    /// <summary>
    /// Only intelligence and the one-shot flag change here; no dialogue is shown.
    /// </summary>
    public void ThinkerChatEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Intelligence, 2);
        GetComponent<EventPanel>().ifSpread = false;

        PlayerPrefs.SetInt(ThinkerChatEvent, 1);
    }

    public void ShowTimeEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Action, -8);
        property.Set(Property.Home, 2);
        dayTimeWeek.SetTime(1, 0);
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void UncleRemindEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Home, -2);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "大叔", false, chatText, specialChatText);
        PlayerPrefs.SetInt(UncleRemindEvent, 1);
    }

    public void UncleRemindEventCancel()
    {
        PlayAudio();
        property.Set(Property.Home, 2);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "大叔", true, chatText, specialChatText);
        PlayerPrefs.SetInt(UncleRemindEvent, 1);

    }

    public void LoverQuarrelEventConfirm()
    {
        PlayAudio();
        // Gives 1 or 2 with equal odds. On 1, wine gets +2 and action +10. On 2, health gets -1,
        // clean -30, and LoverChatEventBad is unlocked. Both outcomes advance one hour and show
        // the flash.
        int randValue = UnityEngine.Random.Range(1, 3);
        if (randValue == 1)
        {
            property.Set(Property.Wine, 2);
            property.Set(Property.Action, 10);
            dayTimeWeek.SetTime(1, 0);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        }
        else
        {
            property.Set(Property.Healthy, -1);
            property.Set(Property.Clean, -30);
            dayTimeWeek.SetTime(1, 0);
            ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
            FileOperate.ChangeAchievementKey("LoverChatEventBad");
        }
        Instantiate(FlashAfterAcitve);
        GetComponent<EventPanel>().ifSpread = false;
        return;
    }
    public void LoverQuarrelEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        return;
    }
    public void CantStandEventConfirm() {
        PlayAudio();
            Feeling.Set(Feeling.Feeling_Na, -2);
            GetComponent<EventPanel>().ifSpread = false;
            ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
            return;
    }

    public void CantStandEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        return;
    }

    /// <summary>
    /// Plays no click sound. Zeroes the not-sleep counter around the twelve-hour advance, then
    /// picks the dialogue by health before reloading Home: above 40 gives the false variant, 40 or
    /// less the true one.
    /// </summary>
    public void YourWeaknessEventConfirm()
    {
        property.Set(Property.Action, 80);

        DayTimeWeek.SetNotSleepTime(0);
        dayTimeWeek.SetTime(12, 0);
        DayTimeWeek.SetNotSleepTime(0);

        GetComponent<EventPanel>().ifSpread = false;

        int healthy_value = Property.Get(Property.Healthy);

        if (healthy_value > 40)
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
        SceneManager.LoadScene("Home");
        return;
    }

    public void ASongPastEventConfirm()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_ASong, 5);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", false, chatText, specialChatText);
        PlayerPrefs.SetInt(ASongPastEvent, 1);
        return;
    }

    public void ASongPastEventCancel()
    {
        PlayAudio();
        Feeling.Set(Feeling.Feeling_ASong, -5);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "旁白", true, chatText, specialChatText);
        PlayerPrefs.SetInt(ASongPastEvent, 1);
        return;
    }
    /// <summary>
    /// Plays the AudioSource on this GameObject only when Setting.ifAudio is on and such a
    /// component exists; otherwise the handlers run silently.
    /// </summary>
    private void PlayAudio()
    {
        if (Setting.ifAudio)
        {
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public void NotRepayEventConfirm()
    {
        PlayAudio();
        dayTimeWeek.SetTime(0, 30);
        GetComponent<EventPanel>().ifSpread = false;
        int playerMoney = MoneyProperty.GetMoney();
        int playerLoanMoney = Loan.Get(Loan.LoanValue);
        int bestHealth = 15;
        int bestMoney = 100;
        // When the player's money falls short of the loan, the health argument is the negative of
        // everything above 15. For example, health 60 passes -45. Money above 100 is taken down to
        // 100: money 350 passes -250. Money of 100 or less is left as it is.
        if (playerMoney < playerLoanMoney)
        {
            int healthy = Property.Get(Property.Healthy);
            if (healthy > bestHealth)
            {
                property.Set(Property.Healthy, -(healthy - bestHealth));
            }
            else { }
            if (playerMoney > bestMoney)
            {
                money.SetMoney(-(playerMoney - bestMoney));
                string[] str = {"就这点钱...马德...（被暴打了一顿，你濒临死亡，钱也被拿走了）..." +
                            "欠我们的钱？没死过？下次不要让我再见到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
            }
            else
            {
                string[] str = {"没钱...马德...（被暴打了一顿，你濒临死亡，钱也被拿走了）" +
                            "...欠我们的钱？没死过？下次不要让我再见到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
            }
            // The shortfall branch also passes -80 to clean and sets CanLoanOrNot to 1.
            property.Set(Property.Clean, -80);
            PlayerPrefs.SetInt("CanLoanOrNot", 1);
        }
        else
        {
            // With money at or above the loan, exactly the loan amount is deducted, and the
            // dialogue quotes that amount.
            money.SetMoney(-playerLoanMoney);
            string[] str = { "有钱你不还？(用钱拍了你两下脑袋）算辣算辣..." +
            "￥" + playerLoanMoney + "正好，我拿走了啊，这次就放你一马..." };
            ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
        }
        // The loan is cleared after either branch.
        Loan.SetNoLoan();
        // 囤积行动点惩罚
        int tun = Property.Get(Property.Action);
        // Passes the negative of the current action value, draining any stored action points after
        // every outcome of this event.
        property.Set(Property.Action, -tun);
    }

    public void NotRepayEventCancel()
    {
        PlayAudio();
        dayTimeWeek.SetTime(0, 30);
        GetComponent<EventPanel>().ifSpread = false;
        int playerMoney = MoneyProperty.GetMoney();
        int playerLoanMoney = Loan.Get(Loan.LoanValue);
        int bestHealth = 15;
        int bestMoney = 100;
        int playerStrength = Property.Get(Property.Strength);
        int day = DayTimeWeek.GetDay();
        // 力量检定值
        int strength_vs_value = 300 + day * 5;
        // Losing treats health and money as NotRepayEventConfirm does, taking the full loan when
        // money covers it.
        if (playerStrength < strength_vs_value)
        {
            int healthy = Property.Get(Property.Healthy);
            if (healthy > bestHealth)
            {
                property.Set(Property.Healthy, -(healthy - bestHealth));
            }
            else { }
            if (playerMoney < playerLoanMoney)
            {
                if (playerMoney > bestMoney)
                {
                    money.SetMoney(-(playerMoney - bestMoney));
                    string[] str = {"（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸..." +
                        "喇几就你这实力...鸡蛋碰石头！就这点钱...嘛的...呸！别让我看到你！"};
                    ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
                }
                else
                {
                    string[] str = {"（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸..." +
                        "喇几就你这实力...鸡蛋碰石头！没钱...嘛的...呸！别让我看到你！"};
                    ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
                }
            }
            else
            {
                money.SetMoney(-playerLoanMoney);
                string[] str = {"（被暴打了一顿，你濒临死亡，钱也被拿走了）...呸..." +
                    "喇几就你这实力...鸡蛋碰石头！有钱不还！嘛的...呸！别让我看到你！"};
                ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
            }
            PlayerPrefs.SetInt("CanLoanOrNot", 1);
        }
        else
        {
            // Winning raises strength by 2 and leaves money untouched.
            property.Set(Property.Strength, 2);
            string[] str = { "（你把阿西暴打了一顿，最后手下留情）哎哟...好疼..." +
            "你有种！...哎哟...喔漕...别让我看到你！" };
            ChatImage.ShowChat(ChatImageCanvas, "阿西", false, str, specialChatText);
            PlayerPrefs.SetInt("CanLoanOrNot", 1);
        }
        // Both fight outcomes clear the loan, pass -80 to clean and drain action points; both
        // branches set CanLoanOrNot to 1.
        Loan.SetNoLoan();
        property.Set(Property.Clean, -80);
        // 囤积行动点惩罚
        int tun = Property.Get(Property.Action);
        property.Set(Property.Action, -tun);
    }

    public void ReadAndSleepEventConfirm()
    {
        PlayAudio();
        dayTimeWeek.SetTime(1, 0);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void FlowerAddHealthEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Healthy, 1);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void TencentChanceEventConfirm()
    {
        // The reward scales with intelligence at 15 money per point; e.g. intelligence 40 pays
        // 600. No sound plays here.
        int itelValue = Property.Get(Property.Intelligence);
        int getMoney = itelValue * 15;
        money.SetMoney(getMoney);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void EndLessStrugleEventConfirm()
    {
        property.Set(Property.Healthy, -15);
        GetComponent<EventPanel>().ifSpread = false;
    }

    public void LonelyEventConfirm()
    {
        PlayAudio();
        property.Set(Property.Alone, 6);
        GetComponent<EventPanel>().ifSpread = false;
    }

    /// <summary>
    /// Pays 20 to the guest, records the one-shot flag and hides GuestBuyMeat.
    /// </summary>
    public void NoMoneyGuestEventConfirm()
    {
        PlayAudio();
        money.SetMoney(-20);
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "顾客", false, chatText, specialChatText);
        PlayerPrefs.SetInt(NoMoneyGuestEvent, 1);
        GuestBuyMeat.SetActive(false);
    }

    public void NoMoneyGuestEventCancel()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
        ChatImage.ShowChat(ChatImageCanvas, "顾客", true, chatText, specialChatText);
    }

    public void NoMoneyGuestThanksEventConfirm()
    {
        PlayAudio();
        // This adds durability to the food item, unlike the move-in handlers below, which
        // overwrite the durability values directly.
        Durable.SetDurableAdd(Durable.FoodDurable, 3);
        GetComponent<EventPanel>().ifSpread = false;
        PlayerPrefs.SetInt(NoMoneyGuestThanksEvent, 1);
    }

    public void AdulteratedWineEventConfirm()
    {
        NormalConfirm();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    public void CatWantHomeEventConfirm()
    {
        NormalConfirm();
        // Writes the same key that Feeling.CatInHouse names. LoneLyAfterSleepEventText reads it to
        // choose its text.
        PlayerPrefs.SetInt("CatInHouse", 1);
        SceneManager.LoadScene("Home");
    }

    public void CatWantHomeEventCancel()
    {
        NormalConfirm();
        Feeling.Set(Feeling.Feeling_Cat, -20);
    }

    public void CatLeaveHomeEventConfirm()
    {
        NormalConfirm();
        SceneManager.LoadScene("Home");
    }

    /// <summary>
    /// Runs from OnEnable. The health loss is the alone value divided by 8 with integer division,
    /// so alone 20 loses 2 and alone 7 loses nothing. The text is replaced only when nobody lives
    /// in the house or only the cat does. With AMei or Na present the text keeps its previous
    /// contents, but the health loss is still applied.
    /// </summary>
    public void LoneLyAfterSleepEventText()
    {
        if (LoneLyAfterSleepText != null)
        {
            int alone_value = Property.Get(Property.Alone);
            int minus_health = alone_value / 8;
            int cat_in_house = Feeling.Get(Feeling.CatInHouse);
            int na_in_house = Feeling.Get(Feeling.NaInHouse);
            int amei_in_house = Feeling.Get(Feeling.AMeiInHouse);
            string minusStr = "\n" + "<color=#ECC253FF>" + "减少" + minus_health + "点健康" + "</color>";
            if (cat_in_house == 0 && na_in_house == 0 && amei_in_house == 0)
            {
                string[] str = {"睁眼...醒来...又是重复的一天...依然只有自己..." +
            "我不知道我要干什么...摸了摸床单...我没事...只是有些孤独",
                "睁眼...醒来...我拍了拍床单...笑着迎接这个世界...但是谁来迎接我呢...",
                "睁眼...醒来...闹钟在闹腾...但是感觉整个房间安静的可怕...",
                "睁眼...醒来...醒来后就会感受到了自己一个人的存在..." +
                "我为什么不会睡死过去...",
                "睁眼...醒来...也许我可以找两个球画上脸..." +
                "就像那些孤岛求生的人一样...然后和他们对话...",
                "睁眼...醒来...找找有没有谁可以说声早安...算了...起床吧..."
                };
                // With int arguments Random.Range picks an index from 0 to Length - 1, so any line
                // can come up. The rich-text colour tag then appends the health note.
                LoneLyAfterSleepText.text = str[UnityEngine.Random.Range(0, str.Length)] + minusStr;

            }
            if (cat_in_house == 1 && na_in_house == 0 && amei_in_house == 0)
            {
                string[] str = { "睁眼...醒来...静静地躺着的小黑...仍然安静的屋子..." +
            "心情似乎有些低落" };
                LoneLyAfterSleepText.text = str[UnityEngine.Random.Range(0, str.Length)] + minusStr;
            }
            property.Set(Property.Healthy, -minus_health);
        }
    }

    public void LoneLyAfterSleepEventConfirm()
    {
        NormalConfirm();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
    }

    public void AMeiWantHomeEventConfirm()
    {
        NormalConfirm();
        // Setting AMeiInHouse (and NaInHouse in the Na handler) stops the lonely-morning text from
        // being rewritten, since that method only writes text when neither flag is 1.
        PlayerPrefs.SetInt("AMeiInHouse", 1);
        PlayerPrefs.SetInt(Durable.ClothDurable, 10);
        PlayerPrefs.SetInt(Durable.WomenBagDurable, 15);
        SceneManager.LoadScene("Home");
    }

    public void AMeiWantHomeEventCancel()
    {
        NormalConfirm();
        Feeling.Set(Feeling.Feeling_AMei, -20);
    }

    public void NaWantHomeEventConfirm()
    {
        NormalConfirm();
        PlayerPrefs.SetInt("NaInHouse", 1);
        PlayerPrefs.SetInt(Durable.ClothDurable, 10);
        PlayerPrefs.SetInt(Durable.WomenBagDurable, 15);
        SceneManager.LoadScene("Home");
    }

    public void NaWantHomeEventCancel()
    {
        NormalConfirm();
        Feeling.Set(Feeling.Feeling_Na, -20);
    }

    public void AMeiLeaveHomeEventConfirm()
    {
        NormalConfirm();
        SceneManager.LoadScene("Home");
    }

    public void NaLeaveHomeEventConfirm()
    {
        NormalConfirm();
        SceneManager.LoadScene("Home");
    }

    /// <summary>
    /// Shared closing step for the later handlers: the click sound and the panel closing, with no
    /// other state change.
    /// </summary>
    private void NormalConfirm()
    {
        PlayAudio();
        GetComponent<EventPanel>().ifSpread = false;
    }
}
