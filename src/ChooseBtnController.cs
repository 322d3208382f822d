/*
 * Handles the button presses of a life-simulation game. Each public method is one UI action that
 * loads a scene, opens an input or event panel, or spends and grants stats. Most actions follow
 * one path: gate checks on item durability, hour, stats, money or feeling run in order, and the
 * first failure shows a caution and returns. After that, sound plays, a flash effect is spawned,
 * the parent vertical list collapses, and a Wait coroutine applies the changes after timeForShow
 * seconds. The coroutines write stats through property, the static Property, Feeling, Durable and
 * MoneyProperty calls and dayTimeWeek. Persistent flags and counters are kept in PlayerPrefs and
 * in the achievement files read through FileOperate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

public class ChooseBtnController : MonoBehaviour
{
    /// <summary>
    /// Both arrays are passed to every ChatImage.ShowChat call along with a bool flag. The code
    /// passes false on ordinary branches and true on unfavourable or special ones. WaitLookMirror
    /// overwrites specialChatText[0], and the new text stays in this array for later calls on this
    /// component.
    /// </summary>
    public string[] chatText;
    public string[] specialChatText;
    /// <summary>
    /// Stat writes go through this instance (property.Set), but reads go through the static
    /// Property.Get. The clock works the same way: dayTimeWeek.SetTime moves it, and the static
    /// DayTimeWeek reads hour, week and day.
    /// </summary>
    public Property property;
    public DayTimeWeek dayTimeWeek;
    public MoneyProperty money;
    /// <summary>
    /// Prefab instantiated as a one-off effect each time an action passes its checks. It is spawned
    /// with no parent or position.
    /// </summary>
    public GameObject FlashAfterAcitve;
    public GameObject ChatImageCanvas;
    /// <summary>
    /// Target of every caution shown here. It is also handed to Durable.IfHaveDurable along with
    /// the item key.
    /// </summary>
    public GameObject CautionCanvas_Go;
    /// <summary>
    /// PlayAudio picks one of these clips at random. An empty array leaves every action silent.
    /// </summary>
    public AudioClip[] clips;

    /// <summary>
    /// Event panels opened through OpenEventPanel. Each must carry an EventPanel component or the
    /// GetComponent call there finds nothing to flag.
    /// </summary>
    public Transform PoorCookEvent;
    public Transform LoneLyAfterSleepEvent;
    public Transform LeakWaterEvent;
    public Transform GhostInMirrorEvent;
    public Transform ReadAndSleepEvent;
    public Transform LonelyEvent;
    public Transform FlowerAddHealthEvent;
    public Transform MotherLoveEvent;
    public Transform RenterAskingEvent;
    public Transform SickCatEvent;
    public Transform CatWantHome;

    /// <summary>
    /// Panel carrying a NetBarGameEvent component. OpenNetBarGame expands it and ConfirmNetBarGame
    /// collapses it.
    /// </summary>
    public GameObject NetBarGame;
    public Transform ASongPastEvent;
    public Transform BadTemperEvent;
    public Transform RichManForLiveEvent;
    public Transform RichManForLive2Event;

    public Transform FightAfterDrunkEvent;
    public Transform AdulteratedWineEvent;
    /// <summary>
    /// The stake is parsed from this field in RollDice. Its panel is opened by OpenRollDiceInput.
    /// </summary>
    public InputField RollDiceInput;
    public GameObject VerticalLayOut_rollDiceInput;

    public Transform AMeiWantHomeEvent;
    public Transform AMeiEvent;

    public Transform NaNeedHelpEvent;
    public Transform NaWantHomeEvent;
    /// <summary>
    /// LoanAction parses this field with Convert.ToInt32, and Saving parses SavingInput the same
    /// way. OpenLoanInput and OpenSaving open their panels.
    /// </summary>
    public InputField LoanInput;
    public GameObject VerticalLayOut_LoanInput;
    public Transform EndLessStrugleEvent;
    public InputField SavingInput;
    public GameObject VerticalLayOut_SavingInput;

    /// <summary>
    /// Delay in seconds between accepting an action and applying its effects; every Wait coroutine
    /// yields on it first. As a result, stats read by a public method do not yet include an earlier
    /// action whose coroutine is still waiting. A coroutine also stops if this GameObject is
    /// deactivated or destroyed before the delay ends.
    /// </summary>
    private float timeForShow = 0.8f;

    #region Buttons

    #region 餐厅操作（限时）
    /// <summary>
    /// The bar counts as open from hour 18 through hour 1: hours 18 to 23 or 0 to 1. At hour 2 the
    /// caution shows and no scene loads. LoadScene needs the scene name to be in the build
    /// settings.
    /// </summary>
    public void GoWineBar()
    {
        int time_h = DayTimeWeek.GetTime_H();
        if ((time_h >= 18 && time_h < 24) 
            || (time_h >= 0 && time_h < 2))
        {
            SceneManager.LoadScene("WineBar");
        }
        else
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
        }
    }
    #endregion

    #region 图书馆（限时）
    /// <summary>
    /// Open for hours 9 to 17; hour 18 is already closed.
    /// </summary>
    public void GoLibrary()
    {
        int time_h = DayTimeWeek.GetTime_H();
        if (time_h >= 9 && time_h < 18)
        {
            SceneManager.LoadScene("Library");
        }
        else
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
        }
    }
    #endregion

    #region 超市
    /// <summary>
    /// Open for hours 8 to 21.
    /// </summary>
    public void GoSuperMarket()
    {
        int time_h = DayTimeWeek.GetTime_H();
        if (time_h >= 8 && time_h < 22)
        {
            SceneManager.LoadScene("SuperMarket");
        }
        else
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
        }
    }
    #endregion

    #region 贷款所
    /// <summary>
    /// The blacklist check comes first. Any nonzero CanLoanOrNot refuses with the blacklist message
    /// whatever the hour. Otherwise hours 10 to 21 load the Loan scene.
    /// </summary>
    public void GoLoan()
    {
        if (Loan.Get("CanLoanOrNot") == 0)
        {
            int time_h = DayTimeWeek.GetTime_H();
            if (time_h >= 10 && time_h < 22)
            {
                SceneManager.LoadScene("Loan");
            }
            else
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "未营业！");
            }
        }
        else
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "你已是黑名单！");
        }
    }
    #endregion

    #region 网吧
    /// <summary>
    /// Unlike the bar, library, supermarket and loan office, the net bar, home and map loads have
    /// no hour check.
    /// </summary>
    public void GoNetBar()
    {
        SceneManager.LoadScene("NetBar");
    }
    #endregion

    #region 回家
    public void GoHome()
    {
        SceneManager.LoadScene("Home");
    }
    #endregion

    #region 去地图
    public void GoCityMap()
    {
        SceneManager.LoadScene("CityMap");
    }
    #endregion
    #region 家
    /// <summary>
    /// Cooking needs only food and checks no stat, so it can run at any Action level. The early
    /// return happens when IfHaveDurable yields true. The ad roll is made here at click time, not
    /// after the delay.
    /// </summary>
    public void CookBySelf()
    {
        //没有食物
        if (Durable.IfHaveDurable("FoodDurable", CautionCanvas_Go))
            return;

        PlayAudio();
        //烟花开启
        Instantiate(FlashAfterAcitve);
        //横向列表收回
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitCook());

        //随机显示广告
        RandomShowAD();
    }

    /// <summary>
    /// Action is given 70% of MaxAction, truncated by the int cast: MaxAction 150 gives 105 and 99
    /// gives 69. Random.Range(1, 31) has 30 outcomes, so one cook in 30 opens the poor-cook event
    /// and bumps BadCookTime. Once the stored count reads 10 or more, the CookGod key is changed on
    /// that poor cook and again on each later one.
    /// </summary>
    IEnumerator WaitCook()
    {
        yield return new WaitForSeconds(timeForShow);

        //气泡开启
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        //改变数值
        int action = (int)(Property.Get("MaxAction") * 0.7);
        property.Set("Action", action);
        property.Set("Healthy", 1);
        property.Set("Strength", 1);
        property.Set("Clean", -25);
        Durable.SetDurableReduce("FoodDurable");
        dayTimeWeek.SetTime(2, 0);

        if (Random.Range(1, 31) == 1)
        {
            OpenEventPanel(PoorCookEvent);
            //五星大厨成就时间
            FileOperate.AddAchievementTime("BadCookTime", 1);
            if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "BadCookTime") >= 10)
            {
                FileOperate.ChangeAchievementKey("CookGod");
            }
        }
    }

    /// <summary>
    /// The price is computed before any check, so the figure tested against cash is the same one
    /// deducted later. The mobile phone must be usable, then cash must cover the price.
    /// </summary>
    public void Takeout()
    {
        int money1 = ActionData.ChangePriceByDay(30, 1);

        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitTakeout(money1));
        RandomShowAD();
    }

    /// <summary>
    /// Gives 90% of MaxAction truncated (MaxAction 100 gives 90). It deducts the price captured at
    /// click time and wears the mobile, since takeout is ordered by phone.
    /// </summary>
    IEnumerator WaitTakeout(int money1)
    {
        yield return new WaitForSeconds(timeForShow);

        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        int action = (int)(Property.Get("MaxAction") * 0.9);
        property.Set("Action", action);
        property.Set("Healthy", -1);
        property.Set("Clean", -5);
        Durable.SetDurableReduce("MobileDurable");
        dayTimeWeek.SetTime(1, 0);
        money.SetMoney(-money1);
    }

    //睡觉睡到够，不睡白不睡
    public void Sleep()
    {
        // Only the bed is checked, with no stat or hour test. Unlike most actions, the sound plays
        // inside the coroutine after the delay, not at click time.
        if (Durable.IfHaveDurable("BedDurable", CautionCanvas_Go))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSleep());
        RandomShowAD();
    }

    /// <summary>
    /// Action gets the whole MaxAction value and eight hours pass. SetNotSleepTime(0) is called
    /// before and after SetTime, so the last write to that counter comes after the clock has moved.
    /// </summary>
    IEnumerator WaitSleep()
    {
        yield return new WaitForSeconds(timeForShow);
        PlayAudio();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        int action = Property.Get("MaxAction");
        property.Set("Action", action);
        property.Set("Healthy", 1);
        property.Set("Clean", -10);
        Durable.SetDurableReduce("BedDurable");
        DayTimeWeek.SetNotSleepTime(0);
        dayTimeWeek.SetTime(8, 0);
        DayTimeWeek.SetNotSleepTime(0);

        // The lonely check runs on every 18th Alone value (18, 36, 54 and so on); the nonzero test
        // stops 0, which is also divisible by 18, from counting. The two inner tests together open
        // the event when NaInHouse and AMeiInHouse are both 0 and CatInHouse is 0 or 1. They
        // exclude each other, so the panel opens at most once per sleep.
        if (Property.Get("Alone") % 18 == 0 && Property.Get("Alone") != 0)
        {
            if (Feeling.Get("CatInHouse") == 0
                && Feeling.Get("NaInHouse") == 0 && Feeling.Get("AMeiInHouse") == 0)
            {
                OpenEventPanel(LoneLyAfterSleepEvent);
            }
            if (Feeling.Get("CatInHouse") == 1
                && Feeling.Get("NaInHouse") == 0 && Feeling.Get("AMeiInHouse") == 0)
            {
                OpenEventPanel(LoneLyAfterSleepEvent);
            }
        }
    }

    /// <summary>
    /// Checks run in order: dumbbell, Healthy 50, Action 70. Only the first failure's caution
    /// shows. The Action floor of 70 equals the -70 passed to Action in the coroutine. No ad roll
    /// is made for this action.
    /// </summary>
    public void Bodybuilding()
    {
        if (Durable.IfHaveDurable("DumbbellDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(70, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBodybuilding());
    }

    IEnumerator WaitBodybuilding()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // Clean is passed -50, one of the larger hygiene costs. A shower passes +100 to Clean to
        // offset it.
        property.Set("Action", -70);
        property.Set("Strength", 5);
        property.Set("Healthy", 1);
        property.Set("Clean", -50);
        Durable.SetDurableReduce("DumbbellDurable");
        dayTimeWeek.SetTime(2, 0);
    }

    /// <summary>
    /// Needs the treadmill, Healthy 50 and Action 60, checked in that order.
    /// </summary>
    public void RunTreadmill()
    {
        if (Durable.IfHaveDurable("TreadmillDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(60, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRunTreadmill());
    }

    IEnumerator WaitRunTreadmill()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -60);
        // MaxAction is passed 1 here. RunTreadmill and BasketBall are the only actions in this
        // class that touch MaxAction.
        property.Set("MaxAction", 1);
        property.Set("Healthy", 2);
        property.Set("Clean", -30);
        Durable.SetDurableReduce("TreadmillDurable");
        dayTimeWeek.SetTime(2, 0);
    }

    /// <summary>
    /// ShowerTimeForClean is bumped here, before the delay, so the count WaitShower reads already
    /// includes this shower.
    /// </summary>
    public void Shower()
    {
        if (Durable.IfHaveDurable("ShowerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(20, "Action"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        BehaviorTime.AddTime("ShowerTimeForClean");
        StartCoroutine(WaitShower());
        RandomShowAD();
    }

    IEnumerator WaitShower()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -20);
        property.Set("Healthy", 1);
        property.Set("Clean", 100);
        Durable.SetDurableReduce("ShowerDurable");
        dayTimeWeek.SetTime(1, 0);

        // The leak event fires only on an exact match with 15, not on any value above it.
        // CleanRoom sets the counter back to 0.
        if (BehaviorTime.Get("ShowerTimeForClean") == 15)
        {
            OpenEventPanel(LeakWaterEvent);
        }
    }

    /// <summary>
    /// No item is needed. The shower counter is reset at click time, before the wait, so a shower
    /// clicked during the delay counts from 0.
    /// </summary>
    public void CleanRoom()
    {
        if (ShowCaution(50, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        BehaviorTime.Set("ShowerTimeForClean", 0);
        StartCoroutine(WaitCleanRoom());
    }

    IEnumerator WaitCleanRoom()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -50);
        property.Set("Strength", 1);
        property.Set("Clean", -40);
        dayTimeWeek.SetTime(2, 0);
    }

    /// <summary>
    /// Needs toothpaste and 5 Action. It costs 30 minutes and passes +30 to Clean.
    /// </summary>
    public void CleanFace()
    {
        if (Durable.IfHaveDurable("ToothPasteDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(5, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCleanFace());
    }

    IEnumerator WaitCleanFace()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -5);
        property.Set("Clean", 30);
        Durable.SetDurableReduce("ToothPasteDurable");
        dayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// The mirror does something extra only at hour 0. At any other hour it shows the plain bubble
    /// at once, with no flash, time cost, sound or delay. The parent list collapses in both cases.
    /// </summary>
    public void LookMirror()
    {
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        if (DayTimeWeek.GetTime_H() == 0)
        {
            Instantiate(FlashAfterAcitve);
            StartCoroutine(WaitLookMirror());
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
    }

    /// <summary>
    /// The LookMirrorSpecial pref makes the ghost event happen once across sessions. The first
    /// midnight look sets it to 1 and opens the event. Later midnight looks replace
    /// specialChatText[0] and show ShowChat with the flag true.
    /// </summary>
    IEnumerator WaitLookMirror()
    {
        yield return new WaitForSeconds(timeForShow);
        if (PlayerPrefs.GetInt("LookMirrorSpecial") == 0)
        {
            PlayerPrefs.SetInt("LookMirrorSpecial", 1);
            OpenEventPanel(GhostInMirrorEvent);
        }
        else
        {
            specialChatText[0] = "...什么都没发生";
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
    }

    /// <summary>
    /// One roll in 10 opens the read-and-sleep panel. The coding and music books call this; the
    /// comic book rolls its own lonely event instead.
    /// </summary>
    void ShowReadAndSleepEvent()
    {
        if (Random.Range(1, 11) == 1)
        {
            OpenEventPanel(ReadAndSleepEvent);
        }
    }

    /// <summary>
    /// Needs a comic book and 18 Action, the same price as the other two books.
    /// </summary>
    public void ReadComic()
    {
        if (Durable.IfHaveDurable("ComicBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadComic());
    }

    IEnumerator WaitReadComic()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Home", 3);
        property.Set("Itelligence", 1);
        property.Set("Clean", -5);
        Durable.SetDurableReduce("ComicBookDurable");
        dayTimeWeek.SetTime(2, 0);
        // Random.Range(1, 16) gives one hit in 15. Each hit opens LonelyEvent and changes the
        // Alone achievement key again.
        if (Random.Range(1, 16) == 1)
        {
            OpenEventPanel(LonelyEvent);
            FileOperate.ChangeAchievementKey("Alone");
        }
    }

    /// <summary>
    /// Same checks as ReadComic but with the coding book. The coroutine weights Itelligence (+3)
    /// over Home (+1).
    /// </summary>
    public void ReadCoding()
    {
        if (Durable.IfHaveDurable("CodingBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadCoding());
    }

    IEnumerator WaitReadCoding()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Home", 1);
        property.Set("Itelligence", 3);
        property.Set("Clean", -5);
        Durable.SetDurableReduce("CodingBookDurable");
        dayTimeWeek.SetTime(2, 0);
        ShowReadAndSleepEvent();
    }

    /// <summary>
    /// Needs the music book and 18 Action. Its gain goes to Music rather than Itelligence.
    /// </summary>
    public void ReadMusic()
    {
        if (Durable.IfHaveDurable("MusicBookDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(18, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitReadMusic());
    }

    IEnumerator WaitReadMusic()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -18);
        property.Set("Music", 3);
        property.Set("Clean", -5);
        Durable.SetDurableReduce("MusicBookDurable");
        dayTimeWeek.SetTime(2, 0);
        ShowReadAndSleepEvent();
    }

    /// <summary>
    /// No item or hour is needed. It costs 5 Action and 10 minutes.
    /// </summary>
    public void GrowFlower()
    {
        if (ShowCaution(5, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitGrowFlower());
    }

    IEnumerator WaitGrowFlower()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -5);
        property.Set("Clean", -5);
        dayTimeWeek.SetTime(0, 10);

        // One in 10 opens FlowerAddHealthEvent and changes the GoodMotion key. The coroutine
        // itself passes no Healthy change.
        if (Random.Range(1, 11) == 1)
        {
            OpenEventPanel(FlowerAddHealthEvent);
            FileOperate.ChangeAchievementKey("GoodMotion");
        }
    }

    /// <summary>
    /// Needs the guitar and 40 Action. It takes three hours and passes +5 to Music.
    /// </summary>
    public void PlayerGuitar()
    {
        if (Durable.IfHaveDurable("GuitarDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(40, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayerGuitar());
    }

    IEnumerator WaitPlayerGuitar()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -40);
        property.Set("Music", 5);
        property.Set("Clean", -10);
        Durable.SetDurableReduce("GuitarDurable");
        dayTimeWeek.SetTime(3, 0);
    }

    /// <summary>
    /// Checks run in order: mobile, hours 10 to 19 (ShowCautionForTime(10, 20) blocks hour 20),
    /// then 10 Action. The feeling key is handed to the shared WaitChat coroutine.
    /// </summary>
    public void Chat_Mother()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;
        if (ShowCautionForTime(10, 20))
            return;
        if (ShowCaution(10, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitChat("Feeling_Mother"));
    }

    /// <summary>
    /// The +3 goes to whichever key is passed in, but the mother-love test always reads
    /// Feeling_Mother. Total wealth is cash plus both savings balances: 200 cash, 100 short and 150
    /// long make 450, under 500. With that total, a Feeling_Mother above 30 opens MotherLoveEvent.
    /// </summary>
    IEnumerator WaitChat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -10);
        Durable.SetDurableReduce("MobileDurable");
        Feeling.Set(feeling_person, 3);
        dayTimeWeek.SetTime(1, 0);

        int feeling_mother = Feeling.Get("Feeling_Mother");
        int shortMoney = PlayerPrefs.GetInt("ShortSavingMoney");
        int longMoney = PlayerPrefs.GetInt("LongSavingMoney");
        int moneyAll = shortMoney + longMoney + MoneyProperty.GetMoney();

        if (feeling_mother > 30
            && moneyAll < 500)
        {
            OpenEventPanel(MotherLoveEvent);
        }
    }

    /// <summary>
    /// Checks run in order: mobile, at least one finished game (DevelopedGameAmount nonzero, with
    /// its own caution), hours 10 to 15, Itelligence 70 and Action 30.
    /// </summary>
    public void CommunicatePublisher()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;
        if (Develop.Get("DevelopedGameAmount") == 0)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "需要完成一款游戏!");
            return;
        }
        if (ShowCautionForTime(10, 16))
            return;
        if (ShowCaution(70, "Itelligence"))
            return;
        if (ShowCaution(30, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCommunicatePublisher("Feeling_Publisher"));
    }

    IEnumerator WaitCommunicatePublisher(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -30);
        Durable.SetDurableReduce("MobileDurable");
        Feeling.Set(feeling_person, 5);
        dayTimeWeek.SetTime(3, 0);
    }

    /// <summary>
    /// Checks run in order: mobile, hour 18 only (window 18 to 19), Wine 100 and Money 100. The
    /// money floor equals the fixed 100 deducted later.
    /// </summary>
    public void InvestRenter()
    {
        if (Durable.IfHaveDurable("MobileDurable", CautionCanvas_Go))
            return;
        if (ShowCautionForTime(18, 19))
            return;
        if (ShowCaution(100, "Wine"))
            return;
        if (ShowCaution(100, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitInvestRenter("Feeling_Renter"));
    }

    /// <summary>
    /// Unlike most actions, Action is passed +70 here and no Action is checked. The feeling is read
    /// after the +5. If it lands on 10, 30, 50, 70 or 90, the landlord bubble with the flag true
    /// and a rent caution show; any other value gives the plain bubble. A value of 15 or 45 opens
    /// RenterAskingEvent. The two sets share no value, so one visit never gets both the rent
    /// caution and the asking event.
    /// </summary>
    IEnumerator WaitInvestRenter(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", 70);
        Durable.SetDurableReduce("MobileDurable");
        money.SetMoney(-100);
        Feeling.Set(feeling_person, 5);
        if (Feeling.Get(feeling_person) == 10 || Feeling.Get(feeling_person) == 30
            || Feeling.Get(feeling_person) == 50 || Feeling.Get(feeling_person) == 70
            || Feeling.Get(feeling_person) == 90)
        {
            ChatImage.ShowChat(ChatImageCanvas, "房东", true, chatText, specialChatText);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "房租上涨利率下降了！");
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        dayTimeWeek.SetTime(3, 0);

        if (Feeling.Get(feeling_person) == 15 || Feeling.Get(feeling_person) == 45)
        {
            OpenEventPanel(RenterAskingEvent);
        }
    }

    /// <summary>
    /// Only cat food is checked. Feeding costs no Action.
    /// </summary>
    public void FeedCat()
    {
        if (Durable.IfHaveDurable("CatFoodDurable", CautionCanvas_Go))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitFeedCat("Feeling_Cat"));
    }

    IEnumerator WaitFeedCat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        //猫屙屎
        Feeling.Set(feeling_person, 2);
        property.Set("Clean", -5);
        // The -20 is passed to ShitClean only while CatInHouse is 1. The smell test below reads
        // ShitClean after that call, so a feeding can itself push it under 10 and cost 10 cat
        // feeling.
        if (Feeling.Get("CatInHouse") == 1)
        {
            property.Set("ShitClean", -20);
        }
        //猫猫不吃猫砂臭屎屎
        if (Property.Get("ShitClean") < 10)
        {
            Feeling.Set("Feeling_Cat", -10);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "猫砂太臭了！小黑貌似不太乐意！");
        }
        Durable.SetDurableReduce("CatFoodDurable");
        // NotCatEatTime is written 0 both before and after SetTime, so the last write lands after
        // the clock has moved, as with the sleep counter in WaitSleep.
        PlayerPrefs.SetInt("NotCatEatTime", 0);
        dayTimeWeek.SetTime(0, 30);
        PlayerPrefs.SetInt("NotCatEatTime", 0);

        // Random.Range(1, 21) gives a one in 20 chance of SickCatEvent on every feeding.
        if (Random.Range(1, 21) == 1)
        {
            OpenEventPanel(SickCatEvent);
        }
    }

    /// <summary>
    /// Only 15 Action is needed. The cat's response is rolled after the delay.
    /// </summary>
    public void PlayCat()
    {
        if (ShowCaution(15, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayCat("Feeling_Cat"));
    }

    /// <summary>
    /// Coin flip: Random.Range(1, 3) yields 1 or 2. On 1, feeling gets -2 and ShowChat the flag
    /// true; on 2, feeling gets +5 and the plain bubble. CatWantHome opens once Feeling_Cat reaches
    /// 100 while CatInHouse is 0. It can open again on each later play until CatInHouse changes.
    /// </summary>
    IEnumerator WaitPlayCat(string feeling_person)
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -15);
        if (Random.Range(1, 3) == 1)
        {
            Feeling.Set(feeling_person, -2);
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
        else
        {
            Feeling.Set(feeling_person, 5);
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        property.Set("Clean", -10);
        dayTimeWeek.SetTime(1, 0);
        if (Feeling.Get("Feeling_Cat") >= 100 && Feeling.Get("CatInHouse") == 0)
        {
            OpenEventPanel(CatWantHome);
        }
    }
    #endregion

    #region 网吧
    /// <summary>
    /// The price is fixed at click time. Money is checked before the 45 Action.
    /// </summary>
    public void GoInterNet()
    {
        int money1 = ActionData.ChangePriceByDay(40, 1);
        if (ShowCaution(money1, "Money"))
            return;
        if (ShowCaution(45, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitGoInterNet(money1));
    }

    IEnumerator WaitGoInterNet(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        property.Set("Clean", -30);
        property.Set("Healthy", -3);
        property.Set("Home", 10);
        property.Set("Itelligence", 2);
        property.Set("Action", -45);
        dayTimeWeek.SetTime(4, 0);
    }

    /// <summary>
    /// Only money is checked. This is a paid energy top-up with no Action floor.
    /// </summary>
    public void DrinkInNetBar()
    {
        int money1 = ActionData.ChangePriceByDay(20, 1);
        if (ShowCaution(money1, "Money"))
            return;

        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInNetBar(money1));
    }

    /// <summary>
    /// Gives 40% of MaxAction, truncated: MaxAction 120 gives 48.
    /// </summary>
    IEnumerator WaitDrinkInNetBar(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        int action = (int)(Property.Get("MaxAction") * 0.4);
        property.Set("Action", action);
        dayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// The wage comes from ActionData.NetBarJobMoney at click time. WorkTime is counted and the
    /// WorkKing key checked right away, before the coroutine applies pay and costs. Sing and
    /// Selling do the same counting, so all three jobs feed one WorkTime total.
    /// </summary>
    public void PartTimeJobInNetBar()
    {
        int money1 = ActionData.NetBarJobMoney();
        if (ShowCaution(20, "Itelligence"))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(90, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPartTimeJobInNetBar(money1));
        RandomShowAD();

        //成就历史工作时间+1，达到相应数量，触发成就
        FileOperate.AddAchievementTime("WorkTime", 1);
        if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "WorkTime") >= 100)
        {
            FileOperate.ChangeAchievementKey("WorkKing");
        }
    }

    IEnumerator WaitPartTimeJobInNetBar(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(money1);
        property.Set("Clean", -45);
        property.Set("Healthy", -4);
        property.Set("Action", -90);
        dayTimeWeek.SetTime(6, 0);
    }
    #endregion

    /// <summary>
    /// Only 10 Action is needed; no money is needed.
    /// </summary>
    public void FindFood()
    {
        if (ShowCaution(10, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitFindFood());
    }

    /// <summary>
    /// -10 is always passed to Action first. On a win (1 in 2), Healthy +1 and Action +60 follow
    /// with the plain bubble. On a loss, Healthy gets -5 and ShowChat the flag true.
    /// </summary>
    IEnumerator WaitFindFood()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -10);
        if (Random.Range(1, 3) == 1)
        {
            property.Set("Healthy", 1);
            property.Set("Action", 60);
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        else
        {
            property.Set("Healthy", -5);
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
        property.Set("Clean", -10);
        dayTimeWeek.SetTime(1, 0);
    }

    /// <summary>
    /// The tournament is open only on days matching DayTimeWeek.Weeks index 5 or 6, and only in
    /// hours 14 to 17. When both hold, the NetBarGame panel expands, this list collapses and the
    /// method returns before the caution. Every other case falls through to the not-yet-time
    /// caution.
    /// </summary>
    public void OpenNetBarGame()
    {
        int time_h = DayTimeWeek.GetTime_H();
        string week = DayTimeWeek.GetWeek();
        if (week == DayTimeWeek.Weeks[5] || week == DayTimeWeek.Weeks[6])
        {
            if (time_h >= 14 && time_h < 18)
            {
                NetBarGame.GetComponent<NetBarGameEvent>().ifSpread = true;
                gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
                return;
            }
        }
        CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
    }

    /// <summary>
    /// The Money 50 and Action 50 floors equal the fee and cost applied later. No sound is played.
    /// Only the NetBarGame panel is collapsed, not a parent list.
    /// </summary>
    public void ConfirmNetBarGame()
    {
        if (ShowCaution(50, "Money"))
            return;
        if (ShowCaution(50, "Action"))
            return;

        Instantiate(FlashAfterAcitve);
        NetBarGame.GetComponent<NetBarGameEvent>().ifSpread = false;
        StartCoroutine(WaitConfirmNetBarGame());
    }

    /// <summary>
    /// The 50 fee is deducted first, then Home picks the prize tier. Up to 50: nothing. 51 to 100:
    /// NetBarGameMoney50. 101 to 200: NetBarGameMoney100. 201 to 550: NetBarGameMoney200 plus the
    /// NetBarGameGet2 key. Over 550: NetBarGameMoney500. For example, Home 300 falls in the 201 to
    /// 550 tier. The tiers cover every integer, so exactly one branch runs.
    /// </summary>
    IEnumerator WaitConfirmNetBarGame()
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(-50);
        if (Property.Get("Home") <= 50)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "未获得名次再接再厉！");
        }
        else if (Property.Get("Home") <= 100 && Property.Get("Home") > 50)
        {
            int money1 = ActionData.NetBarGameMoney50();
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得鼓励奖奖金￥" + money1 + "!");
            money.SetMoney(money1);
        }
        else if (Property.Get("Home") <= 200 && Property.Get("Home") > 100)
        {
            int money1 = ActionData.NetBarGameMoney100();
            money.SetMoney(money1);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第三名获得奖金￥" + money1 + "!");
        }
        else if (Property.Get("Home") <= 550 && Property.Get("Home") > 200)
        {
            int money1 = ActionData.NetBarGameMoney200();
            money.SetMoney(money1);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第二名获得奖金￥" + money1 + "!!");
            FileOperate.ChangeAchievementKey("NetBarGameGet2");
        }
        else if (Property.Get("Home") > 550)
        {
            int money1 = ActionData.NetBarGameMoney500();
            money.SetMoney(money1);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "恭喜获得第一名获得奖金￥" + money1 + "!!!");
        }
        property.Set("Action", -50);
        dayTimeWeek.SetTime(4, 0);
    }

    /// <summary>
    /// Needs Home 50 and Action 10. No sound is played.
    /// </summary>
    public void CommunicateASong()
    {
        if (ShowCaution(50, "Home"))
            return;
        if (ShowCaution(10, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitCommunicateASong());
    }

    /// <summary>
    /// The flag is chosen before the +3: Feeling_ASong of 10 or less gives false, above 10 gives
    /// true. The past event needs the ASongPastEvent pref at 0 and feeling of at least 20. The one
    /// in 5 roll is drawn only when both hold, because &amp;&amp; stops at the first false. This
    /// method does not write that pref.
    /// </summary>
    IEnumerator WaitCommunicateASong()
    {
        yield return new WaitForSeconds(timeForShow);
        if (Feeling.Get("Feeling_ASong") <= 10)
        {
            ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "阿怂", true, chatText, specialChatText);
        }
        Feeling.Set("Feeling_ASong",3);
        property.Set("Action", -10);
        dayTimeWeek.SetTime(1, 0);

        if (PlayerPrefs.GetInt("ASongPastEvent") == 0
            && Feeling.Get("Feeling_ASong") >= 20
            && Random.Range(1, 6) == 1)
        {
            OpenEventPanel(ASongPastEvent);
            FileOperate.ChangeAchievementKey("Listen");
        }
    }

    /// <summary>
    /// Needs Home 50 and at least 25 money.
    /// </summary>
    public void SendDrinkASong()
    {
        if (ShowCaution(50, "Home"))
            return;
        if (ShowCaution(25, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSendDrinkASong());
    }

    IEnumerator WaitSendDrinkASong()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        Feeling.Set("Feeling_ASong", 3);
        money.SetMoney(-20);
        dayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// Checks run in order: Feeling_ASong 50, Home 80, money 25 and Action 30.
    /// </summary>
    public void PlayWithASong()
    {
        if (ShowCautionForFeeling("Feeling_ASong", 50))
            return;
        if (ShowCaution(80, "Home"))
            return;
        if (ShowCaution(25, "Money"))
            return;
        if (ShowCaution(30, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayWithASong());
    }

    IEnumerator WaitPlayWithASong()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "阿怂", false, chatText, specialChatText);
        Feeling.Set("Feeling_ASong", 5);
        property.Set("Home", 2);
        property.Set("Action", -30);
        property.Set("Healthy", -2);
        property.Set("Clean", -15);
        money.SetMoney(-25);
        dayTimeWeek.SetTime(2, 0);
    }

    /// <summary>
    /// Needs a working computer and 60 Action. Game progress advances through Develop.SetProgress
    /// in the coroutine; PublishGame later clears it.
    /// </summary>
    public void DevelopBtn()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(60, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDevelop());
        RandomShowAD();
    }

    /// <summary>
    /// Besides the stat changes, this wears the computer once and takes four hours.
    /// </summary>
    IEnumerator WaitDevelop()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -60);
        property.Set("Healthy", -3);
        property.Set("Itelligence", 1);
        property.Set("Home", 1);
        Durable.SetDurableReduce("ComputerDurable");
        Develop.SetProgress();
        property.Set("Clean", -15);
        dayTimeWeek.SetTime(4, 0);
    }

    /// <summary>
    /// The price from ActionData.CureMoney is computed first. Action 50 is checked before money.
    /// </summary>
    public void Cure()
    {
        int money1 = ActionData.CureMoney();
        if (ShowCaution(50, "Action"))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCure(money1));
    }

    /// <summary>
    /// Passes +25 to Healthy, the largest single Healthy gain in this class, for the click-time
    /// price.
    /// </summary>
    IEnumerator WaitCure(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        property.Set("Action", -50);
        property.Set("Healthy", 25);
        property.Set("Clean", -25);
        dayTimeWeek.SetTime(3, 0);
    }

    /// <summary>
    /// Watching uses the computer item and wears it like the other screen actions. No sound is
    /// played.
    /// </summary>
    public void WatchTV()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(25, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitWatchTV());
    }

    IEnumerator WaitWatchTV()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -25);
        property.Set("Home", 5);
        property.Set("Itelligence", 1);
        property.Set("Healthy", -2);
        Durable.SetDurableReduce("ComputerDurable");
        dayTimeWeek.SetTime(3, 0);
    }

    /// <summary>
    /// Needs the computer and 45 Action.
    /// </summary>
    public void PlayGame()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(45, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPlayGame());
    }

    IEnumerator WaitPlayGame()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -45);
        property.Set("Home", 8);
        property.Set("Healthy", -3);
        property.Set("Clean", -10);
        Durable.SetDurableReduce("ComputerDurable");
        dayTimeWeek.SetTime(4, 0);
        // Random.Range(1, 11) gives a one in 10 chance of BadTemperEvent.
        if (Random.Range(1, 11) == 1)
        {
            OpenEventPanel(BadTemperEvent);
        };
    }

    /// <summary>
    /// Needs the computer, Healthy 50 and Action 80.
    /// </summary>
    public void Live()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitLive());
        RandomShowAD();
    }

    IEnumerator WaitLive()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);

        // The gift income is read from LiveAndFans.LivePrice before the fan and stream counters
        // are updated. That same figure is paid and shown in the caution.
        int price = LiveAndFans.LivePrice();
        money.SetMoney(price);
        LiveAndFans.SetFansAmount();
        LiveAndFans.SetLiveTimes();

        property.Set("Action", -80);
        property.Set("Healthy", -4);
        property.Set("Clean", -15);
        Durable.SetDurableReduce("ComputerDurable");
        dayTimeWeek.SetTime(4, 0);

        CautionCanvas.ShowCaution(CautionCanvas_Go, "这次直播获得礼物" + price + "!");

        // Both rolls are drawn on every stream, independently: 1 in 25 for the first rich-viewer
        // event and 1 in 50 for the second. Both panels can open in the same stream. Only then, at
        // odds of 1 in 1250, does the LiveFavourite key change.
        int rocket100 = Random.Range(1, 26);
        int rocket500 = Random.Range(1, 51);
        if (rocket100 == 1)
        {
            OpenEventPanel(RichManForLiveEvent);
        }
        if (rocket500 == 1)
        {
            OpenEventPanel(RichManForLive2Event);
        }
        if (rocket100 == 1 && rocket500 == 1)
        {
            FileOperate.ChangeAchievementKey("LiveFavourite");
        }
    }

    /// <summary>
    /// Needs the computer and 40 Action. No sound is played.
    /// </summary>
    public void PublishGame()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(40, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitPublishGame());
    }

    IEnumerator WaitPublishGame()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -40);
        property.Set("Clean", -15);
        Durable.SetDurableReduce("ComputerDurable");

        // The order is fixed: progress is cleared, the game count is updated, and only then is the
        // sale total read and paid. The caution shows that same total.
        Develop.SetProgressToZero();
        Develop.SetGameAmount();
        int moneyAll = Develop.SoldMoneyAll();
        money.SetMoney(moneyAll);
        dayTimeWeek.SetTime(4, 0);
        CautionCanvas.ShowCaution(CautionCanvas_Go, "卖出游戏获得￥" + moneyAll + "!");
    }

    #region 酒吧
    /// <summary>
    /// The wage is taken at click time. Checks run in order: hours 18 to 19, Music 100, Healthy 50
    /// and Action 80. It counts toward WorkTime like the net bar job.
    /// </summary>
    public void Sing()
    {
        int money1 = ActionData.SingMoney();
        if (ShowCautionForTime(18, 20))
            return;
        if (ShowCaution(100, "Music"))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSing(money1));
        RandomShowAD();

        //成就历史工作时间+1，达到相应数量，触发成就
        FileOperate.AddAchievementTime("WorkTime", 1);
        if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "WorkTime") >= 100)
        {
            FileOperate.ChangeAchievementKey("WorkKing");
        }
    }

    IEnumerator WaitSing(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -80);
        property.Set("Music", 2);
        property.Set("Healthy", -3);
        property.Set("Clean", -30);
        money.SetMoney(money1);
        dayTimeWeek.SetTime(4, 0);
    }

    /// <summary>
    /// Drinking is allowed only in hours 18 to 23, a narrower window than the 18 to 1 opening
    /// GoWineBar allows.
    /// </summary>
    public void DrinkInWineBar()
    {
        int money1 = ActionData.ChangePriceByDay(100, 4);
        if (ShowCautionForTime(18, 24))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        if (ShowCaution(20, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInWineBar(money1));
    }

    IEnumerator WaitDrinkInWineBar(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -20);
        property.Set("Music", 1);
        property.Set("Healthy", -2);
        property.Set("Clean", -15);
        property.Set("Wine", 5);
        money.SetMoney(-money1);
        dayTimeWeek.SetTime(2, 0);

        // One in 10 opens FightAfterDrunkEvent.
        if (Random.Range(1, 11) == 1)
        {
            OpenEventPanel(FightAfterDrunkEvent);
        }
    }

    /// <summary>
    /// Needs wine at home and 15 Action. It has no hour limit, unlike drinking at the bar.
    /// </summary>
    public void DrinkInHome()
    {
        if (Durable.IfHaveDurable("WineDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(15, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkInHome());
    }

    IEnumerator WaitDrinkInHome()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -15);
        property.Set("Healthy", -2);
        property.Set("Clean", -5);
        property.Set("Wine", 2);
        Durable.SetDurableReduce("WineDurable");
        dayTimeWeek.SetTime(2, 0);

        // One in 10 opens AdulteratedWineEvent and passes a further -6 to Healthy, on top of the
        // -2 above.
        if (Random.Range(1, 11) == 1)
        {
            OpenEventPanel(AdulteratedWineEvent);
            property.Set("Healthy", -6);
        }
    }

    /// <summary>
    /// Eating is allowed in hours 18 to 21, and only money is checked.
    /// </summary>
    public void EatInWineBar()
    {
        int money1 = ActionData.ChangePriceByDay(70, 2);
        if (ShowCautionForTime(18, 22))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitEatInWineBar(money1));
    }

    IEnumerator WaitEatInWineBar(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        // Gives 95% of MaxAction, truncated: MaxAction 100 gives 95.
        int action = (int)(Property.Get("MaxAction") * 0.95);
        property.Set("Action", action);
        property.Set("Healthy", 1);
        property.Set("Clean", -10);
        property.Set("Music", 1);
        money.SetMoney(-money1);
        dayTimeWeek.SetTime(1, 0);
    }

    /// <summary>
    /// Dice are offered only at hour 20. This method only opens the stake panel, and the 5 Action
    /// test happens here rather than when the stake is placed. RollDice does the betting.
    /// </summary>
    public void OpenRollDiceInput()
    {
        if (ShowCautionForTime(20, 21))
            return;
        if (ShowCaution(5, "Action"))
            return;
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        VerticalLayOut_rollDiceInput.SetActive(true);
        VerticalLayOut_rollDiceInput.GetComponent<ShowVerticalLayOut>().ifSpread = true;
    }

    /// <summary>
    /// The stake must parse to a positive integer and be covered by cash. Zero or negative input
    /// returns with no caution.
    /// </summary>
    public void RollDice()
    {
        int money1 = System.Convert.ToInt32(RollDiceInput.text);
        //输入有误
        if (money1 <= 0)
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRollDice(money1));
    }

    /// <summary>
    /// The stake is deducted first. A win pays back twice the stake (net +stake), a tie returns it
    /// (net 0), and a loss keeps it. Example: stake 100, player 30, uncle 25 + 3 = 28 is a win, and
    /// 200 is paid back. The three tests compare the same two numbers, so exactly one branch runs.
    /// </summary>
    IEnumerator WaitRollDice(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(-money1);

        int myDice = RandomDice();
        // A 36 changes the GambleGod key whatever the outcome, including a tie against a capped
        // 36.
        if (myDice == 36)
        {
            FileOperate.ChangeAchievementKey("GambleGod");
        }
        //大叔点数加3，最大36
        int hisDice = RandomDice();
        // With the +3 and the cap, the uncle's value runs from 9 to 36, so a player roll of 6 to 8
        // always loses. Any uncle roll of 33 or more ends at 36, which the player can at best tie.
        hisDice += 3;
        if (hisDice >= 36)
        {
            hisDice = 36;
        }

        property.Set("Action", -5);
        dayTimeWeek.SetTime(0, 10);

        string diceText = "你扔出：" + myDice + "\n大叔扔出：" + hisDice + "\n";
        if (myDice > hisDice)
        {
            ChatImage.ShowChat(ChatImageCanvas, "大叔", false, chatText, specialChatText);
            money.SetMoney(money1 * 2);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceText + "你赢了！");

            // WinMoney accumulates the gross payout (twice the stake), not the net gain. The
            // Gamble key changes once the stored total reads 100000 or more.
            FileOperate.AddAchievementTime("WinMoney", money1 * 2);
            if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "WinMoney") >= 100000)
            {
                FileOperate.ChangeAchievementKey("Gamble");
            }
        }
        if (myDice < hisDice)
        {
            ChatImage.ShowChat(ChatImageCanvas, "大叔", true, chatText, specialChatText);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceText + "你输了！");
        }
        if (myDice == hisDice)
        {
            money.SetMoney(money1);
            CautionCanvas.ShowCaution(CautionCanvas_Go, diceText + "打平！");
        }
    }

    /// <summary>
    /// Unity's int Random.Range excludes the upper bound, so this returns 6 to 36 inclusive: 31
    /// values with equal chance.
    /// </summary>
    int RandomDice()
    {
        return Random.Range(6, 37);
    }

    /// <summary>
    /// Needs Cham 50 and Action 5. JokeTime is counted at click time, before the coroutine runs.
    /// The Joke key changes once the stored count reads 10 or more.
    /// </summary>
    public void Joke()
    {
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(5, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitJoke());

        FileOperate.AddAchievementTime("JokeTime", 1);
        if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "JokeTime") >= 10)
        {
            FileOperate.ChangeAchievementKey("Joke");
        }
    }

    /// <summary>
    /// Random.Range(1, 4) yields 1, 2 or 3, so one joke in 3 falls flat. A flat joke passes -1 to
    /// Feeling_AMei; any other joke passes +3. AMeiWantHomeEvent needs feeling of 100 or more, with
    /// both AMeiInHouse and NaInHouse at 0.
    /// </summary>
    IEnumerator WaitJoke()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -5);
        if (Random.Range(1, 4) == 1)
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
            Feeling.Set("Feeling_AMei", -1);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
            Feeling.Set("Feeling_AMei", 3);
        }
        dayTimeWeek.SetTime(0, 30);
        if (Feeling.Get("Feeling_AMei") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(AMeiWantHomeEvent);
        }
    }

    /// <summary>
    /// Checks run in order: Cham 50, Wine 50, Feeling_AMei 20, then the click-time price.
    /// </summary>
    public void DrinkForAMei()
    {
        int money1 = ActionData.ChangePriceByDay(100, 4);
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(50, "Wine"))
            return;
        if (ShowCautionForFeeling("Feeling_AMei", 20))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkForAMei(money1));
    }

    IEnumerator WaitDrinkForAMei(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(-money1);
        ChatImage.ShowChat(ChatImageCanvas, "阿梅", false, chatText, specialChatText);
        Feeling.Set("Feeling_AMei", 5);
        dayTimeWeek.SetTime(0, 30);
        if (Feeling.Get("Feeling_AMei") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(AMeiWantHomeEvent);
        }
    }

    /// <summary>
    /// Checks run in order: Cham 100, Wine 80, Feeling_AMei 80, price, then Action 60. No sound is
    /// played.
    /// </summary>
    public void KTV()
    {
        int money1 = ActionData.ChangePriceByDay(250, 8);
        if (ShowCaution(100, "Cham"))
            return;
        if (ShowCaution(80, "Wine"))
            return;
        if (ShowCautionForFeeling("Feeling_AMei", 80))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        if (ShowCaution(60, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitKTV(money1));
    }

    IEnumerator WaitKTV(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -60);
        property.Set("Wine", 5);
        property.Set("Music", 5);
        property.Set("Healthy", -2);
        property.Set("Clean", -30);
        money.SetMoney(-money1);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        Feeling.Set("Feeling_AMei", 5);
        dayTimeWeek.SetTime(3, 0);

        // AMeiEvent needs the feeling at 90 to 99 after the +5 and a day matching Weeks index 0, 2
        // or 4. At 100 or more this test fails and the move-in test below applies instead, so one
        // KTV visit opens at most one of the two panels.
        if (Feeling.Get("Feeling_AMei") >= 90 && Feeling.Get("Feeling_AMei") < 100)
        {
            string week = DayTimeWeek.GetWeek();
            if (week == DayTimeWeek.Weeks[0] || week == DayTimeWeek.Weeks[2] || week == DayTimeWeek.Weeks[4])
            {
                OpenEventPanel(AMeiEvent);
            }
        }
        if (Feeling.Get("Feeling_AMei") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(AMeiWantHomeEvent);
        }
    }
    #endregion

    /// <summary>
    /// Checks run in order: basketball, court hours 8 to 17, Healthy 50 and Action 80.
    /// </summary>
    public void BasketBall()
    {
        if (Durable.IfHaveDurable("BasketBallDurable", CautionCanvas_Go))
            return;
        if (ShowCautionForTime(8, 18))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(80, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBasketBall());
    }

    /// <summary>
    /// Passes +1 to MaxAction along with Strength and Healthy gains, and has the heaviest Clean
    /// cost (-50) of the sports.
    /// </summary>
    IEnumerator WaitBasketBall()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -80);
        property.Set("MaxAction", 1);
        property.Set("Strength", 2);
        property.Set("Healthy", 2);
        property.Set("Clean", -50);
        Durable.SetDurableReduce("BasketBallDurable");
        dayTimeWeek.SetTime(2, 0);
    }

    #region 图书馆
    /// <summary>
    /// Reading is allowed in hours 9 to 14, narrower than the library's 9 to 17 opening in
    /// GoLibrary.
    /// </summary>
    public void ReadInLibrary()
    {
        if (ShowCautionForTime(9,15))
            return;
        if (ShowCaution(25, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitReadInLibrary());
    }

    IEnumerator WaitReadInLibrary()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -25);
        property.Set("Itelligence", 5);
        property.Set("Clean", -10);
        Feeling.Set("Feeling_Na", 1);
        dayTimeWeek.SetTime(3, 0);

        // The roll sits first in the condition, so it is drawn on every visit. NaNeedHelpEvent
        // opens on a 1 in 10 hit only while Feeling_Na is under 100. At 100 or more, the move-in
        // test below can open NaWantHomeEvent instead, if neither partner lives in the house.
        if (Random.Range(1, 11) == 1 && Feeling.Get("Feeling_Na") < 100)
        {
            OpenEventPanel(NaNeedHelpEvent);
        }
        if (Feeling.Get("Feeling_Na") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(NaWantHomeEvent);
        }
    }
    #endregion

    #region 电影院
    /// <summary>
    /// Chatting is possible only at hour 12 (window 12 to 13). Cham 50, Itelligence 50 and Action
    /// 10 follow.
    /// </summary>
    public void ChatWithNa()
    {
        if (ShowCautionForTime(12,13))
            return;
        if (ShowCaution(50, "Cham"))
            return;
        if (ShowCaution(50, "Itelligence"))
            return;
        if (ShowCaution(10, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitChatWithNa());

    }

    /// <summary>
    /// The flag is chosen from the feeling before the +3, as in WaitCommunicateASong: 10 or less
    /// gives false.
    /// </summary>
    IEnumerator WaitChatWithNa()
    {
        yield return new WaitForSeconds(timeForShow);
        if (Feeling.Get("Feeling_Na") <= 10)
        {
            ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "娜", true, chatText, specialChatText);
        }
        property.Set("Action", -10);
        Feeling.Set("Feeling_Na", 3);
        dayTimeWeek.SetTime(1, 0);
        if (Feeling.Get("Feeling_Na") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(NaWantHomeEvent);
        }
    }

    /// <summary>
    /// Checks run in order: Feeling_Na 50, a weekend day (Weeks index 5 or 6, with its own
    /// caution), hours 13 to 14, Cham 100, Itelligence 50, price and Action 25. The price is
    /// computed before any check.
    /// </summary>
    public void SeeMovie()
    {
        int money1 = ActionData.ChangePriceByDay(80, 2);
        if (ShowCautionForFeeling("Feeling_Na", 50))
            return;
        string week = DayTimeWeek.GetWeek();
        if (week != DayTimeWeek.Weeks[5] && week != DayTimeWeek.Weeks[6])
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
            return;
        }
        if (ShowCautionForTime(13,15))
            return;
        if (ShowCaution(100, "Cham"))
            return;
        if (ShowCaution(50, "Itelligence"))
            return;
        if (ShowCaution(money1, "Money"))
            return;
        if (ShowCaution(25, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitSeeMovie(money1));
    }

    /// <summary>
    /// After the +5, the move-in test runs as in the other Na actions. NaWantHomeEvent needs 100 or
    /// more with neither partner in the house.
    /// </summary>
    IEnumerator WaitSeeMovie(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
        property.Set("Action", -25);
        Feeling.Set("Feeling_Na", 5);
        property.Set("Itelligence", 2);
        property.Set("Clean", -20);
        money.SetMoney(-money1);
        dayTimeWeek.SetTime(2, 0);
        if (Feeling.Get("Feeling_Na") >= 100
            && Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("NaInHouse") == 0)
        {
            OpenEventPanel(NaWantHomeEvent);
        }
    }
    #endregion

    #region 按摩店
    /// <summary>
    /// Only money is checked. The coroutine passes +80 to Action and +100 to Clean.
    /// </summary>
    public void ShowerOut()
    {
        //改变价格
        int money1 = ActionData.ChangePriceByDay(100, 4);
        if (ShowCaution(money1, "Money"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitShowerOut(money1));
    }

    IEnumerator WaitShowerOut(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 80);
        property.Set("Healthy", 2);
        property.Set("Clean", 100);
        money.SetMoney(-money1);
        dayTimeWeek.SetTime(2, 0);
    }
    #endregion

    /// <summary>
    /// No check of any kind. As in Sleep, the sound plays after the delay.
    /// </summary>
    public void SmallSleep()
    {
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        StartCoroutine(WaitSmallSleep());
    }

    IEnumerator WaitSmallSleep()
    {
        yield return new WaitForSeconds(timeForShow);
        PlayAudio();
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", 15);
        property.Set("Clean", -2);
        dayTimeWeek.SetTime(1, 0);
    }

    /// <summary>
    /// A loan can be requested in hours 10 to 15 with 10 Action. This only opens the amount panel.
    /// </summary>
    public void OpenLoanInput()
    {
        if (ShowCautionForTime(10, 16))
            return;
        if (ShowCaution(10, "Action"))
            return;
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        VerticalLayOut_LoanInput.SetActive(true);
        VerticalLayOut_LoanInput.GetComponent<ShowVerticalLayOut>().ifSpread = true;
    }

    /// <summary>
    /// Loan.Set records IfLoaning and LoanValue at once, before the coroutine pays the amount.
    /// RepayLoan later reads LoanValue as the full sum due.
    /// </summary>
    public void LoanAction()
    {
        int money1 = System.Convert.ToInt32(LoanInput.text);
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitLoanAction(money1));

        Loan.Set("IfLoaning", Loan.isLoaning);
        Loan.Set("LoanValue", money1);
    }

    /// <summary>
    /// Pays the parsed amount and shows the lender's plain bubble after the delay.
    /// </summary>
    IEnumerator WaitLoanAction(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(money1);
        property.Set("Action", -10);
        dayTimeWeek.SetTime(0, 30);
        ChatImage.ShowChat(ChatImageCanvas, "老大", false, chatText, specialChatText);
    }

    /// <summary>
    /// The whole recorded LoanValue must be covered by cash. When it is not, both the caution and
    /// the lender's bubble with the flag true show, and nothing is paid.
    /// </summary>
    public void RepayLoan()
    {
        int loanValue = Loan.Get("LoanValue");
        if (ShowCaution(loanValue, "Money"))
        {
            ChatImage.ShowChat(ChatImageCanvas, "老大", true, chatText, specialChatText);
            return;
        }
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRepayLoan(loanValue));
    }

    /// <summary>
    /// Deducts the full amount and then calls Loan.SetNoLoan. Repayment costs no Action or time.
    /// </summary>
    IEnumerator WaitRepayLoan(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        money.SetMoney(-money1);
        ChatImage.ShowChat(ChatImageCanvas, "老大", false, chatText, specialChatText);
        Loan.SetNoLoan();
    }
    #region 码头
    /// <summary>
    /// Pay and feeling gain come from Strength and Feeling_DaSao as they stand at click time,
    /// before the checks. Strength 250 and feeling 30 give 200 + 250/10 + 30 = 255 money and 1 +
    /// 250/100 = 3 feeling; integer division drops remainders. Since Strength must reach 150, pay
    /// is at least 215 plus the feeling.
    /// </summary>
    public void BodyGuard()
    {
        int strength = Property.Get("Strength");
        int feeling = Feeling.Get("Feeling_DaSao");
        int money1 = 200 + strength / 10 + feeling;
        int feelingAdd = 1 + strength / 100;

        if (ShowCautionForTime(10,17))
            return;
        if (ShowCaution(150, "Strength"))
            return;
        if (ShowCaution(80, "Healthy"))
            return;
        if (ShowCaution(90, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBodyGuard(money1, feelingAdd));
        RandomShowAD();
    }

    IEnumerator WaitBodyGuard(int money1, int feeling)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(money1);
        property.Set("Clean", -70);
        property.Set("Strength", 2);
        property.Set("Action", -90);
        Feeling.Set("Feeling_DaSao", feeling);

        CautionCanvas.ShowCaution(CautionCanvas_Go, "老大奖赏了你" + money1 + "!");
        dayTimeWeek.SetTime(5, 0);

        // Random.Range(1, 16) gives a one in 15 chance of EndLessStrugleEvent.
        if (Random.Range(1, 16) == 1)
        {
            OpenEventPanel(EndLessStrugleEvent);
        }
    }

    /// <summary>
    /// Activates the panel first so its EventPanel component can be fetched and flagged to expand.
    /// Every random and threshold event in this class opens through here.
    /// </summary>
    void OpenEventPanel(Transform Event)
    { 
        Event.gameObject.SetActive(true);
        Event.GetComponent<EventPanel>().ifSpread = true;
    }
    #endregion

    #region 超市
    /// <summary>
    /// The buy methods differ only in base price, the step passed to ChangePriceByDay, the durable
    /// key and the amount added, and all of them end in WaitBuy. Vegetables add 1 to FoodDurable
    /// and meat adds 3.
    /// </summary>
    public void BuyVegetable()
    {
        int money1 = ActionData.ChangePriceByDay(20, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "FoodDurable", 1));

    }

    public void BuyMeat()
    {
        int money1 = ActionData.ChangePriceByDay(55, 2);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "FoodDurable", 3));
    }

    public void BuyCatFood()
    {
        int money1 = ActionData.ChangePriceByDay(80, 3);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "CatFoodDurable", 8));
    }

    public void BuyToothPaste()
    {
        int money1 = ActionData.ChangePriceByDay(20, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ToothPasteDurable", 20));
    }

    public void BuyWine()
    {
        int money1 = ActionData.ChangePriceByDay(80, 2);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "WineDurable", 3));
    }

    public void BuyGuitar()
    {
        int money1 = ActionData.ChangePriceByDay(350, 14);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "GuitarDurable", 80));
    }

    /// <summary>
    /// Both guitars write the same GuitarDurable key; this one adds 600 instead of 80. The beds,
    /// computers and mobiles are paired the same way.
    /// </summary>
    public void BuyGuitar2()
    {
        int money1 = ActionData.ChangePriceByDay(2500, 100);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "GuitarDurable", 600));
    }

    public void BuyBed1()
    {
        int money1 = ActionData.ChangePriceByDay(500, 20);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "BedDurable", 70));
    }

    public void BuyBed2()
    {
        int money1 = ActionData.ChangePriceByDay(2000, 80);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "BedDurable", 300));
    }

    public void BuyShower()
    {
        int money1 = ActionData.ChangePriceByDay(50, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ShowerDurable", 20));
    }

    public void BuyComputer1()
    {
        int money1 = ActionData.ChangePriceByDay(3000, 100);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ComputerDurable", 100));
    }

    public void BuyComputer2()
    {
        int money1 = ActionData.ChangePriceByDay(20000, 500);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ComputerDurable", 700));
    }

    public void BuyMobile1()
    {
        int money1 = ActionData.ChangePriceByDay(2000, 70);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "MobileDurable", 60));
    }

    public void BuyMobile2()
    {
        int money1 = ActionData.ChangePriceByDay(6000, 200);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "MobileDurable", 200));
    }

    public void BuyDumbbell()
    {
        int money1 = ActionData.ChangePriceByDay(70, 2);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "DumbbellDurable", 100));
    }

    public void BuyTreadmill()
    {
        int money1 = ActionData.ChangePriceByDay(2000, 80);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "TreadmillDurable", 100));
    }

    public void BuyComicBook()
    {
        int money1 = ActionData.ChangePriceByDay(20, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ComicBookDurable", 20));
    }

    public void BuyCodingBook()
    {
        int money1 = ActionData.ChangePriceByDay(50, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "CodingBookDurable", 25));
    }

    public void BuyMusicBook()
    {
        int money1 = ActionData.ChangePriceByDay(50, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "MusicBookDurable", 25));
    }

    public void BuyBasketBall()
    {
        int money1 = ActionData.ChangePriceByDay(150, 5);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "BasketBallDurable", 45));
    }

    /// <summary>
    /// Clothes and the bag add to ClothDurable and WomenBagDurable. No action in this class checks
    /// or wears those two keys.
    /// </summary>
    public void BuyCloth()
    {
        int money1 = ActionData.ChangePriceByDay(250, 8);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "ClothDurable", 15));
    }

    public void BuyBag()
    {
        int money1 = ActionData.ChangePriceByDay(1000, 40);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitBuy(money1, "WomenBagDurable", 20));
    }

    /// <summary>
    /// Deducts the click-time price, passes the item amount to Durable.SetDurableAdd and costs 5
    /// minutes. No Action is spent.
    /// </summary>
    IEnumerator WaitBuy(int money1, string DurableKey, int DurableValue)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        Durable.SetDurableAdd(DurableKey, DurableValue);
        dayTimeWeek.SetTime(0, 5);
    }
    #endregion

    #region 维修
    /// <summary>
    /// The sale count is rolled at click time from Itelligence/50, with an exclusive upper bound.
    /// Itelligence 260 gives a bound of 5, so 0 to 4 units and 0 to 400 money at 100 each. Below
    /// 100 Itelligence the bound is 0 or 1 and the roll is always 0. Sales hours are 10 to 14.
    /// </summary>
    public void Selling()
    {
        int itelligence = Property.Get("Itelligence");
        int moneyGeted = 100;
        int amount = Random.Range(0, itelligence / 50);

        if (ShowCautionForTime(10,15))
            return;
        if (ShowCaution(50, "Healthy"))
            return;
        if (ShowCaution(85, "Action"))
            return;
        // A roll of 30 or more needs Itelligence of at least 1550.
        if (amount >= 30)
        {
            FileOperate.ChangeAchievementKey("Sold30");
        }
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSelling(moneyGeted * amount, amount));
        RandomShowAD();

        //成就历史工作时间+1，达到相应数量，触发成就
        FileOperate.AddAchievementTime("WorkTime", 1);
        if (FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "WorkTime") >= 100)
        {
            FileOperate.ChangeAchievementKey("WorkKing");
        }
    }

    /// <summary>
    /// Zero or one unit gives the plain bubble; two or more give ShowChat the flag true. The
    /// caution reports the same amount, with money1 = 100 × amount.
    /// </summary>
    IEnumerator WaitSelling(int money1, int amount)
    {
        yield return new WaitForSeconds(timeForShow);
        if (amount <= 1)
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        }
        else
        {
            ChatImage.ShowChat(ChatImageCanvas, "我", true, chatText, specialChatText);
        }
        money.SetMoney(money1);
        property.Set("Clean", -40);
        property.Set("Itelligence", 1);
        property.Set("Healthy", -3);
        property.Set("Action", -85);
        CautionCanvas.ShowCaution(CautionCanvas_Go, "你今天卖出了" + amount + "个设备,获得了￥" + money1 + "!");
        dayTimeWeek.SetTime(5, 0);
    }
    #endregion

    #region 超市超市
    /// <summary>
    /// Only money is checked.
    /// </summary>
    public void DrinkCola()
    {
        int money1 = ActionData.ChangePriceByDay(6, 1);
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitDrinkCola(money1));
    }

    /// <summary>
    /// Gives 30% of MaxAction, truncated: MaxAction 150 gives 45.
    /// </summary>
    IEnumerator WaitDrinkCola(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        int action = (int)(Property.Get("MaxAction") * 0.3);
        property.Set("Action", action);
        property.Set("Healthy", -1);

        dayTimeWeek.SetTime(0, 30);
    }
    #endregion

    #region 贷款
    /// <summary>
    /// A deposit needs the computer and 5 Action. This opens the amount panel, and Saving reads it.
    /// </summary>
    public void OpenSaving()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(5, "Action"))
            return;
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        VerticalLayOut_SavingInput.SetActive(true);
        VerticalLayOut_SavingInput.GetComponent<ShowVerticalLayOut>().ifSpread = true;
    }

    /// <summary>
    /// Non-positive amounts return with no caution. The deposit must be covered by cash.
    /// </summary>
    public void Saving()
    {
        int money1 = System.Convert.ToInt32(SavingInput.text);
        //输入有误
        if (money1 <= 0)
            return;
        if (ShowCaution(money1, "Money"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitSaving(money1));
    }

    IEnumerator WaitSaving(int money1)
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        money.SetMoney(-money1);
        // The GameObject tag chooses the account. Any tag other than "ShortSaving" uses the long
        // account. The deposit is added to the stored amount, and the day is recorded with it.
        if (tag == "ShortSaving")
        {
            PlayerPrefs.SetInt("ShortSavingMoney", PlayerPrefs.GetInt("ShortSavingMoney") + money1);
            PlayerPrefs.SetInt("ShortSavingDay", DayTimeWeek.GetDay());
        }
        else
        {
            PlayerPrefs.SetInt("LongSavingDay", DayTimeWeek.GetDay());
            PlayerPrefs.SetInt("LongSavingMoney", PlayerPrefs.GetInt("LongSavingMoney") + money1);
        }

        property.Set("Action", -5);
        Durable.SetDurableReduce("ComputerDurable");
        dayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// A withdrawal needs the computer and 5 Action. The account is chosen by tag, as in
    /// WaitSaving.
    /// </summary>
    public void RepaySaving()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(5, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitRepaySaving());
    }

    /// <summary>
    /// Withdraws the whole balance of the chosen account, multiplied by one plus that account's
    /// rate and truncated. A balance of 1000 at a rate of 0.05 pays 1050. The balance is zeroed,
    /// but the stored deposit day is not touched. An empty account pays 0 yet still costs Action,
    /// computer wear and time.
    /// </summary>
    IEnumerator WaitRepaySaving()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        int repayMoney = 0;
        if (tag == "ShortSaving")
        {
            repayMoney = PlayerPrefs.GetInt("ShortSavingMoney");
            repayMoney = (int)(repayMoney * (1 + MoneyProperty.ShortSavingRate));
            PlayerPrefs.SetInt("ShortSavingMoney", 0);
        }
        else
        {
            repayMoney = PlayerPrefs.GetInt("LongSavingMoney");
            repayMoney = (int)(repayMoney * (1 + MoneyProperty.LongSavingRate));
            PlayerPrefs.SetInt("LongSavingMoney", 0);
        }

        money.SetMoney(repayMoney);

        property.Set("Action", -5);
        Durable.SetDurableReduce("ComputerDurable");
        dayTimeWeek.SetTime(0, 30);
    }
    #endregion

    #region 通用操作
    /// <summary>
    /// Needs 10 Action. The coroutine passes +50 to ShitClean, the value WaitFeedCat tests against
    /// 10.
    /// </summary>
    public void CleanCatShit()
    {
        if (ShowCaution(10, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitCleanCatShit());
    }

    IEnumerator WaitCleanCatShit()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -10);
        property.Set("ShitClean", 50);
        property.Set("Clean", -10);
        dayTimeWeek.SetTime(0, 30);
    }

    /// <summary>
    /// Every topic button runs this same method. The button's GameObject name is the topic.
    /// </summary>
    public void TopicChat()
    {
        if (ShowCaution(10, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitTopicChat());
    }

    /// <summary>
    /// Na likes the Movie, Food, Game, Travel, Pet and Chat buttons; AMei likes Music, Food, Wine,
    /// Sport, Travel and Pet. A liked topic passes +2 with the plain bubble, any other passes -3
    /// with the flag true. Both tests run, so with both partners in the house each reacts and
    /// AMei's bubble call comes last. Afterwards the name is stored in PlayerPrefs as 1, and this
    /// button is disabled and greyed.
    /// </summary>
    IEnumerator WaitTopicChat()
    {
        yield return new WaitForSeconds(timeForShow);
        string topicName = gameObject.name;
        if (Feeling.Get("NaInHouse") == 1)
        {
            if (topicName == "MovieIconBtn" || topicName == "FoodIconBtn"
                || topicName == "GameIconBtn" || topicName == "TravelIconBtn"
                || topicName == "PetIconBtn" || topicName == "ChatIconBtn")
            {
                Feeling.Set("Feeling_Na", 2);
                ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
            }
            else
            {
                Feeling.Set("Feeling_Na", -3);
                ChatImage.ShowChat(ChatImageCanvas, "娜", true, chatText, specialChatText);
            }
        }
        if (Feeling.Get("AMeiInHouse") == 1)
        {
            if (topicName == "MusicIconBtn" || topicName == "FoodIconBtn"
                || topicName == "WineIconBtn" || topicName == "SportIconBtn"
                || topicName == "TravelIconBtn" || topicName == "PetIconBtn")
            {
                Feeling.Set("Feeling_AMei", 2);
                ChatImage.ShowChat(ChatImageCanvas, "阿梅", false, chatText, specialChatText);
            }
            else
            {
                Feeling.Set("Feeling_AMei", -3);
                ChatImage.ShowChat(ChatImageCanvas, "阿梅", true, chatText, specialChatText);
            }
        }

        PlayerPrefs.SetInt(topicName, 1);
        GetComponent<Button>().enabled = false;
        GetComponent<Image>().color = Color.gray;
        
        property.Set("Action", -10);
        dayTimeWeek.SetTime(1, 0);
    }

    /// <summary>
    /// Only a partner who lives in the house is tested against the 300 feeling floor. With neither
    /// in the house, that test is skipped and only Clean 80 and Action 80 apply.
    /// </summary>
    public void MakeLove()
    {
        int requiredFeeling = 300;
        if (Feeling.Get("AMeiInHouse") == 1)
        {
            if (Feeling.Get("Feeling_AMei") < requiredFeeling)
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "需要好感度" + requiredFeeling);
                return;
            }
        }
        if (Feeling.Get("NaInHouse") == 1)
        {
            if (Feeling.Get("Feeling_Na") < requiredFeeling)
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "需要好感度" + requiredFeeling);
                return;
            }
        }

        if (ShowCaution(80, "Clean"))
            return;
        if (ShowCaution(80, "Action"))
            return;
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitMakeLove());
    }

    /// <summary>
    /// For each partner in the house, Strength of 300 or more gives +10 feeling and the plain
    /// bubble; anything less gives -20 and the flag true.
    /// </summary>
    IEnumerator WaitMakeLove()
    {
        yield return new WaitForSeconds(timeForShow);
        property.Set("Action", -80);
        property.Set("Healthy", 1);
        property.Set("Clean", -40);
        dayTimeWeek.SetTime(2, 0);

        if (Feeling.Get("NaInHouse") == 1)
        {
            if (Property.Get("Strength") >= 300)
            {
                Feeling.Set("Feeling_Na", 10);
                ChatImage.ShowChat(ChatImageCanvas, "娜", false, chatText, specialChatText);
            }
            else
            {
                Feeling.Set("Feeling_Na", -20);
                ChatImage.ShowChat(ChatImageCanvas, "娜", true, chatText, specialChatText);
            }
        }
        if (Feeling.Get("AMeiInHouse") == 1)
        {
            if (Property.Get("Strength") >= 300)
            {
                Feeling.Set("Feeling_AMei", 10);
                ChatImage.ShowChat(ChatImageCanvas, "阿梅", false, chatText, specialChatText);
            }
            else
            {
                Feeling.Set("Feeling_AMei", -20);
                ChatImage.ShowChat(ChatImageCanvas, "阿梅", true, chatText, specialChatText);
            }
        }
    }

    /// <summary>
    /// Needs the computer and 80 Action. An ad roll follows the start of the coroutine.
    /// </summary>
    public void ProduceGameComment()
    {
        if (Durable.IfHaveDurable("ComputerDurable", CautionCanvas_Go))
            return;
        if (ShowCaution(80, "Action"))
            return;
        PlayAudio();
        Instantiate(FlashAfterAcitve);
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;
        StartCoroutine(WaitProduceGameComment());
        RandomShowAD();
    }

    IEnumerator WaitProduceGameComment()
    {
        yield return new WaitForSeconds(timeForShow);
        ChatImage.ShowChat(ChatImageCanvas, "我", false, chatText, specialChatText);
        property.Set("Action", -80);
        property.Set("Healthy", -4);
        property.Set("Clean", -15);
        dayTimeWeek.SetTime(4, 0);
        // GameComment.AddNewDicKey receives the current Home value, which none of the Set calls
        // above change.
        GameComment.AddNewDicKey(Property.Get("Home"));
        Durable.SetDurableReduce("ComputerDurable");
    }

    /// <summary>
    /// AdRevenue is stored as a float, and the cast truncates toward zero: 12.9 pays 12, and the
    /// fraction is lost when the value is reset to 0. There are no checks, no flash and no delay,
    /// so the money is paid at once.
    /// </summary>
    public void GetAllAdAvenue()
    {
        int money1 = (int)PlayerPrefs.GetFloat("AdRevenue");
        money.SetMoney(money1);
        PlayAudio();
        gameObject.GetComponentInParent<ShowVerticalLayOut>().ifSpread = false;

        PlayerPrefs.SetFloat("AdRevenue", 0);
    }
    #endregion

    /// <summary>
    /// Returns true to block the action after a caution on CautionCanvas_Go, or false to let it
    /// continue. Each stat key compares Property.Get(key) with value, and Money compares
    /// MoneyProperty.GetMoney. A value equal to the requirement passes. Action and Money show fixed
    /// messages without the number. An unknown key returns true with no message, which blocks the
    /// action silently.
    /// </summary>
    bool ShowCaution(int value, string switchKey)
    {
        string valueStr = value + "!";
        switch (switchKey)
        {
            case "Strength":
                if (Property.Get("Strength") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要力量" + valueStr);
                    return true;
                }
                else return false;
            case "Itelligence":
                if (Property.Get("Itelligence") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要智慧" + valueStr);
                    return true;
                }
                else return false;
            case "Cham":
                if (Property.Get("Cham") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要魅力" + valueStr);
                    return true;
                }
                else return false;
            case "Wine":
                if (Property.Get("Wine") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要酒量" + valueStr);
                    return true;
                }
                else return false;
            case "Home":
                if (Property.Get("Home") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要宅" + valueStr);
                    return true;
                }
                else return false;
            case "Music":
                if (Property.Get("Music") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要音乐" + valueStr);
                    return true;
                }
                else return false;
            case "Action":
                if (Property.Get("Action") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "没有力气做这个！");
                    return true;
                }
                else return false;
            case "Healthy":
                if (Property.Get("Healthy") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要健康" + valueStr);
                    return true;
                }
                else return false;
            case "Clean":
                if (Property.Get("Clean") < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "需要干净" + valueStr);
                    return true;
                }
                else return false;
            case "Money":
                if (MoneyProperty.GetMoney() < value)
                {
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "你太穷了！");
                    return true;
                }
                else return false;
            default: return true;
        }
    }

    /// <summary>
    /// Same contract as ShowCaution for a Feeling key: blocks below value and passes at or above
    /// it.
    /// </summary>
    private bool ShowCautionForFeeling(string feelingPerson, int value)
    {
        string valueStr = value + "!";
        if (Feeling.Get(feelingPerson) < value)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "需要好感度" + valueStr);
            return true;
        }
        else return false;
    }

    /// <summary>
    /// Allows hours from minTime up to but not including maxTime: (10, 16) allows 10 to 15 and
    /// blocks 16. When maxTime is smaller, the window wraps past midnight and only hours from
    /// maxTime to minTime - 1 are blocked, so (22, 2) allows 22, 23, 0 and 1. Equal bounds block
    /// every hour.
    /// </summary>
    private bool ShowCautionForTime(int minTime, int maxTime)
    {
        int time_h = DayTimeWeek.GetTime_H();
        if(maxTime < minTime)
        {
            if (time_h >= maxTime && time_h < minTime)
            {
                CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
                return true;
            }
            else
                return false;
        }
        if (time_h >= maxTime || time_h < minTime)
        {
            CautionCanvas.ShowCaution(CautionCanvas_Go, "时间未到！");
            return true;
        }
        else
            return false;
    }


    /// <summary>
    /// 音乐播放
    /// </summary>
	void PlayAudio()
    {
        // Plays only when Setting.ifAudio is on, an AudioSource is attached and clips is
        // non-empty. Random.Range(0, Length) never reaches Length, so the index stays in bounds.
        if (Setting.ifAudio && GetComponent<AudioSource>() && clips.Length > 0)
        {
            GetComponent<AudioSource>().clip = clips[Random.Range(0, clips.Length)];
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// 随机显示广告
    /// </summary>
    void RandomShowAD()
    {
        // Random.Range(1, 50) has 49 outcomes, so an ad shows on about one call in 49.
        if(Random.Range(1,50) == 1)
        {
            AdvertiseMent.ShowNormalAD();
        }
    }
    #endregion
}
