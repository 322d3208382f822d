/*
 * Runs an in-game clock of day counter, hour, minute and weekday name, stored in PlayerPrefs and
 * shown in three UI texts, and triggers every hourly and daily effect of time passing. SetTime is
 * the entry point that moves the clock forward. It carries minutes into hours and hours into a new
 * day, and it runs the daily handlers on each rollover. It then passes the elapsed whole hours to
 * hourly handlers for health, pet and partner feelings, item durability and game revenue. Static
 * flags record that an hour or a day passed, and other scripts can read each one once through the
 * clear-on-read methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DayTimeWeek : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key names used by the static accessors; Day, Time_H, Time_M, Week and
    /// NotSleepTime get defaults in InitialTime.
    /// </summary>
    public const string Day = "Day";
    public const string Time_H = "Time_H";
    public const string Time_M = "Time_M";
    public const string Week = "Week";
    public const string NotSleepTime = "NotSleepTime";
    /// <summary>
    /// InitialTime gives this key no default, so PlayerPrefs.GetInt returns 0 for it until
    /// CatWantEat first writes it.
    /// </summary>
    public const string NotCatEatTime = "NotCatEatTime";
    /// <summary>
    /// Weekday names in order. Index 0 is the default for a new save, and the rollover step wraps
    /// from the last name back to index 0.
    /// </summary>
    public static string[] Weeks = new string[] { "星期一", "星期二", "星期三", "星期四", "星期五", "星期六", "星期日" };
    public Text DayText, TimeText, WeekText;
    public Property property;
    public GameObject CautionCanvas_Go;
    public Transform YourWeaknessEvent;
    public Transform CatLeaveHomeEvent, AMeiLeaveHomeEvent, NaLeaveHomeEvent;
    public GameObject TopicIcon;
    /// <summary>
    /// ChangeAllIfChangeDay raises these three flags together on each day rollover; in this class
    /// only the loan-day flag has a clear-on-read method.
    /// </summary>
    public static bool ifChangeDay_Cat = false;
    public static bool ifChangeDay_Na = false;
    public static bool ifChangeDay_LoanDay = false;
    /// <summary>
    /// Set when an advance includes at least one whole hour, and cleared by TimeChangedForHour.
    /// </summary>
    public static bool ifChangeTime = false;
    /// <summary>
    /// Whole hours passed in the latest SetTime call, counting the extra hour from a minute carry.
    /// </summary>
    public static int changedHours = 0;

    void Start()
    {
        // The defaults must exist before ShowText reads the keys.
        InitialTime();
        ShowText();
    }
    void InitialTime()
    {
        // A new save starts at day 1, 08:00, the first weekday and zero hours awake. Keys that
        // already exist are left alone, so a loaded game keeps its clock.
        if (!PlayerPrefs.HasKey(Day))
        {
            PlayerPrefs.SetInt(Day, 1);
        }
        if (!PlayerPrefs.HasKey(Time_H))
        {
            PlayerPrefs.SetInt(Time_H, 8);
        }
        if (!PlayerPrefs.HasKey(Time_M))
        {
            PlayerPrefs.SetInt(Time_M, 0);
        }
        if (!PlayerPrefs.HasKey(Week))
        {
            PlayerPrefs.SetString(Week, Weeks[0]);
        }
        if (!PlayerPrefs.HasKey(NotSleepTime))
        {
            PlayerPrefs.SetInt(NotSleepTime, 0);
        }
    }
    string ConvertTime()
    {
        string temp_H = PlayerPrefs.GetInt(Time_H).ToString();
        string temp_M = PlayerPrefs.GetInt(Time_M).ToString();
        // Builds text such as "8:5" from the stored numbers and lets DateTime parse it, so the
        // output is zero-padded: hour 8 and minute 5 become "08:05".
        return Convert.ToDateTime(temp_H + ":" + temp_M).ToString("HH:mm");
    }
    void ShowText()
    {
        DayText.text = "第" + PlayerPrefs.GetInt(Day).ToString() + "天";
        TimeText.text = ConvertTime();
        WeekText.text = PlayerPrefs.GetString(Week);
    }

    public static int GetTime_H()
    {
        return PlayerPrefs.GetInt(Time_H);
    }
    public static int GetTime_M()
    {
        return PlayerPrefs.GetInt(Time_M);
    }
    public static int GetDay()
    {
        return PlayerPrefs.GetInt(Day);
    }
    public static string GetWeek()
    {
        return PlayerPrefs.GetString(Week);
    }
    public static int GetNotSleepTime()
    {
        return PlayerPrefs.GetInt(NotSleepTime);
    }
    public static void SetNotSleepTime(int value)
    {
        PlayerPrefs.SetInt(NotSleepTime, value);
    }

    /// <summary>
    /// Adds value_H hours and value_M minutes. Minutes carry into the hour once, then any hour past
    /// 23 rolls into the next day. Example: at 23:50, SetTime(0, 20) reaches 24:10 after the carry,
    /// then becomes 00:10 on the next day with changedHours 1. The daily handlers run before the
    /// new hour and minute are saved; the hourly handlers run after.
    /// </summary>
    public void SetTime(int value_H,int value_M)
    {
        int t_Time_H = PlayerPrefs.GetInt(Time_H);
        int t_Time_M = PlayerPrefs.GetInt(Time_M);
        int temp_After_H = t_Time_H + value_H;
        int temp_After_M = t_Time_M + value_M;
        int temp_Day = PlayerPrefs.GetInt(Day);

        // The count starts from value_H alone. Minutes count toward it only when the carry below
        // pushes them past :59.
        changedHours = value_H;

        if (value_H >= 1)
        {
            ifChangeTime = true; //每整小时会变为true
        }

        if (temp_After_M >= 60)
        {
            temp_After_M -= 60;
            temp_After_H += 1;
            ifChangeTime = true;
            changedHours++;
        }
        if (temp_After_H >= 24)
        {
            temp_After_H -= 24;

            // Both money flags are set to 1 on every rollover.
            MoneyProperty.SetifPayRent(1);
            MoneyProperty.SetifPayCaution(1);

            temp_Day += 1;
            ChangeAllIfChangeDay();
            // Day is saved before DayAchievement and RentAchievement because both read it back
            // through GetDay and must see the new day number.
            PlayerPrefs.SetInt(Day, temp_Day);
            DayAchievement();
            RentAchievement();

            // Runs while Time_H and Time_M still hold the values from before this call.
            ActionWhenDayPassed();

            //change Day of Week
            string t_Week = PlayerPrefs.GetString(Week);
            // The loop compares against t_Week, which is read once before it, so writing the next
            // name inside the loop cannot cause a second match. The seventh name gives j = 7,
            // which wraps to 0. If the stored name matches none of the entries, Week stays
            // unchanged.
            for (int i = 0; i < Weeks.Length; i++)
            {
                if (t_Week == Weeks[i])
                {
                    int j = i + 1;
                    if (j > Weeks.Length - 1)
                    {
                        j = 0;
                    }
                    PlayerPrefs.SetString(Week, Weeks[j]);
                }
            }
        }
        PlayerPrefs.SetInt(Time_H, temp_After_H);
        PlayerPrefs.SetInt(Time_M, temp_After_M);

        // Runs after the clock is saved. A minutes-only step with no carry passes 0, and each
        // hourly handler then does nothing.
        ActionWhenPassedHours(changedHours);

        ShowText();
    }

    //每整小时会变为true
    public static bool TimeChangedForHour()
    {
        // Reading clears the flag, so only the first check after an hourly advance returns true.
        // Several advances between checks count as one.
        if (ifChangeTime == true)
        {
            ifChangeTime = false;
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool TimeChangedForDay_LoanDay()
    {
        // Works like TimeChangedForHour but for the flag raised on each day rollover.
        if (ifChangeDay_LoanDay == true)
        {
            ifChangeDay_LoanDay = false;
            return true;
        }
        else
        {
            return false;
        }
    }

    static void ChangeAllIfChangeDay()
    {
        ifChangeDay_Cat = true;
        ifChangeDay_Na = true;
        ifChangeDay_LoanDay = true;
    }
    static void DayAchievement()
    {
        // The thresholds add up and are checked on every rollover, so at day 400 the Day1, Day2
        // and Day3 keys are sent again each new day.
        int t_Day = GetDay();
        if (t_Day >= 31)
        {
            FileOperate.ChangeAchievementKey("Day1");
        }
        if (t_Day >= 100)
        {
            FileOperate.ChangeAchievementKey("Day2");
        }
        if (t_Day >= 365)
        {
            FileOperate.ChangeAchievementKey("Day3");
        }
        if (t_Day >= 1000)
        {
            FileOperate.ChangeAchievementKey("Day4");
        }
    }
    static void RentAchievement()
    {
        int t_Rent = MoneyProperty.GetRent();
        // Only the rollover that lands exactly on day 61 can award Rent2, and only if the rent is
        // below 3500 at that moment.
        if (t_Rent < 3500 && GetDay() == 61)
        {
            FileOperate.ChangeAchievementKey("Rent2");
        }
    }

    void ActionWhenPassedHours(int changedHours)
    {
        // Each hourly handler gets the same hour count and checks that it is positive itself.
        LowCleanForHealth(changedHours);
        LowHealthEvent(changedHours);
        SleepLateForHealth(changedHours);
        CatWantEat(changedHours);
        NoClothOrBagDurable(changedHours);
        AMeiLeaveHome(changedHours);
        NaLeaveHome(changedHours);
        CatLeaveHome(changedHours);

        AddPlayCountAndAd(changedHours);

        changedHours = 0;
    }
    void ActionWhenDayPassed()
    {
        // Daily handlers, called once per rollover from SetTime.
        AddAloneWhenDayPassed();
        ReduceClothOrBagDurable();
        RecoverTopicChatBtn();
    }

    //当天过去时，增加离群值
    void AddAloneWhenDayPassed()
    {
        // Starts at 2, subtracts 1 if the cat is home and 2 for each partner at home, and stops at
        // 0. The cat alone gives 1; the cat plus AMei gives -1, which becomes 0.
        int t_Alone = 2;

        if (Feeling.Get("CatInHouse") == 1 && Feeling.Get("CatLeaveHouse") == 0)
        {
            t_Alone -= 1;
        }
        if (Feeling.Get("AMeiInHouse") == 1 && Feeling.Get("AMeiLeaveHouse") == 0)
        {
            t_Alone -= 2;
        }
        if (Feeling.Get("NaInHouse") == 1 && Feeling.Get("NaLeaveHouse") == 0)
        {
            t_Alone -= 2;
        }
        if (t_Alone < 0)
        {
            t_Alone = 0;
        }

        property.Set("Alone", t_Alone);
    }
    //健康过低而发生的事件
    void LowHealthEvent(int changedHours)
    {
        int temp_Healthy = Property.Get("Healthy");
        // With Healthy between 20 and 50, each elapsed hour draws Random.Range(1, Healthy + 1), a
        // value from 1 to Healthy. The weakness panel opens on a 1, at most once per call, so at
        // Healthy 25 each hour has a 1 in 25 chance.
        if (temp_Healthy <= 50 && temp_Healthy >= 20 && changedHours > 0)
        {
            for (int i = 1; i <= changedHours; i++)
            {
                int ran = UnityEngine.Random.Range(1, temp_Healthy + 1);
                if (ran == 1)
                {
                    YourWeaknessEvent.gameObject.SetActive(true);
                    YourWeaknessEvent.GetComponent<EventPanel>().ifSpread = true;
                    break;
                }
            }
        }
        // Below 20 no draw is made. Instead every hourly advance passes -changedHours for Healthy
        // to property.Set and shows a warning.
        if (temp_Healthy < 20 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "你太不健康了！小心身体！");
        }

    }

    //肮脏过度导致不健康
    void LowCleanForHealth(int changedHours)
    {
        int temp_cleanliness = Property.Get("Clean");

        // A Clean value from -100 to -1 passes -changedHours for Healthy, and a value below -100
        // passes twice that. Zero or above has no effect. For example, 3 hours at Clean -150
        // passes -6.
        if (temp_cleanliness < 0 && temp_cleanliness >= -100 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
        if (temp_cleanliness < -100 && changedHours > 0)
        {
            property.Set("Healthy", -changedHours * 2);
            CautionCanvas.ShowCaution(CautionCanvas_Go, "你太脏辣！小心身体！");
        }
    }
    //睡得太晚导致不健康
    void SleepLateForHealth(int changedHours)
    {
        // NotSleepTime counts hours awake against a 16-hour limit. Both branches test the value
        // from before this advance, so at most one of them runs.
        int temp_notSleepTime = GetNotSleepTime();

        if (changedHours > 0)
        {
            if (temp_notSleepTime < 16 && changedHours + temp_notSleepTime >= 16)
            {
                // Only the hours past the limit count. From 14 hours awake, a 3-hour step gives 16
                // - 17 = -1.
                int changed = 16 - (changedHours + temp_notSleepTime);
                property.Set("Healthy", changed);
                CautionCanvas.ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
            }
            if (temp_notSleepTime >= 16)
            {
                int changed = -changedHours;
                property.Set("Healthy", changed);
                CautionCanvas.ShowCaution(CautionCanvas_Go, "你应该很困啦！小心身体！");
            }

            // The counter keeps growing past 16; this method never resets it.
            temp_notSleepTime += changedHours;
            SetNotSleepTime(temp_notSleepTime);
            print(temp_notSleepTime);
        }
    }
    //小猫长时间不喂食
    void CatWantEat(int changedHours)
    {
        // Follows the pattern of SleepLateForHealth with a 24-hour limit and three feeling points
        // per overdue hour. It runs only while CatInHouse is 1, so the hunger counter does not
        // grow while the cat is away.
        if (Feeling.Get("CatInHouse") == 1)
        {
            int temp_notCatEatTime = PlayerPrefs.GetInt(NotCatEatTime);
            if (changedHours > 0)
            {
                if (temp_notCatEatTime < 24 && changedHours + temp_notCatEatTime >= 24)
                {
                    // From 22 hours unfed, a 4-hour step goes 2 hours over and passes -6 for
                    // Feeling_Cat.
                    int changed = 24 - (changedHours + temp_notCatEatTime);
                    Feeling.Set("Feeling_Cat", changed * 3);
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "小黑要饿死了！");
                }
                if (temp_notCatEatTime >= 24)
                {
                    int changed = -changedHours;
                    Feeling.Set("Feeling_Cat", changed * 3);
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "小黑要饿死了！");
                }

                temp_notCatEatTime += changedHours;
                PlayerPrefs.SetInt(NotCatEatTime, temp_notCatEatTime);
            }
        }
    }
    //两个女友衣服包包耐久的情况
    void ReduceClothOrBagDurable()
    {
        // Once per day, if either partner is home, cloth and bag durability each drop by one while
        // still positive, so this path stops at 0.
        if (Feeling.Get("NaInHouse") == 1 || Feeling.Get("AMeiInHouse") == 1)
        {
            if (PlayerPrefs.GetInt(Durable.ClothDurable) > 0)
            {
                Durable.SetDurableReduce(Durable.ClothDurable);
            }
            if (PlayerPrefs.GetInt(Durable.WomenBagDurable) > 0)
            {
                Durable.SetDurableReduce(Durable.WomenBagDurable);
            }

        }
    }
    void NoClothOrBagDurable(int changedHours)
    {
        // Each item at 0 or below costs every partner at home 5 feeling per elapsed hour. With
        // both items empty and 2 hours passed, each partner at home gets two calls of -10.
        if (changedHours > 0)
        {
            if (Feeling.Get("NaInHouse") == 1 || Feeling.Get("AMeiInHouse") == 1)
            {
                if (PlayerPrefs.GetInt(Durable.ClothDurable) <= 0)
                {
                    if (Feeling.Get("NaInHouse") == 1)
                    {
                        Feeling.Set("Feeling_Na", -changedHours * 5);
                    }
                    if (Feeling.Get("AMeiInHouse") == 1)
                    {
                        Feeling.Set("Feeling_AMei", -changedHours * 5);
                    }
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "也许可以买几件新衣服给女友！");
                }
                if (PlayerPrefs.GetInt(Durable.WomenBagDurable) <= 0)
                {
                    if (Feeling.Get("NaInHouse") == 1)
                    {
                        Feeling.Set("Feeling_Na", -changedHours * 5);
                    }
                    if (Feeling.Get("AMeiInHouse") == 1)
                    {
                        Feeling.Set("Feeling_AMei", -changedHours * 5);
                    }
                    CautionCanvas.ShowCaution(CautionCanvas_Go, "也许可以买个新包给女友！");
                }
            }
        }
    }

    //出走事件
    void CatLeaveHome(int changedHours)
    {
        if (changedHours > 0)
        {
            // Random.Range(0, feeling) on ints gives 0 to feeling - 1. A cat at feeling 10 has a 1
            // in 10 chance of leaving per hourly advance, however many hours the advance covers,
            // and at feeling 1 the draw is always 0. The house flags are written straight to
            // PlayerPrefs.
            int temp_Feeling = Feeling.Get("Feeling_Cat");

            if (temp_Feeling <= 50 && Feeling.Get("CatInHouse") == 1)
            {
                int ran = UnityEngine.Random.Range(0, temp_Feeling);
                if (ran == 0)
                {
                    CatLeaveHomeEvent.gameObject.SetActive(true);
                    CatLeaveHomeEvent.GetComponent<EventPanel>().ifSpread = true;
                    PlayerPrefs.SetInt("CatLeaveHouse", 1);
                    PlayerPrefs.SetInt("CatInHouse", 0);
                }
            }
        }
    }
    void AMeiLeaveHome(int changedHours)
    {
        if (changedHours > 0)
        {
            // Uses the same single draw per advance as CatLeaveHome.
            int temp_Feeling_AMei = Feeling.Get("Feeling_AMei");
            if (temp_Feeling_AMei <= 50 && Feeling.Get("AMeiInHouse") == 1)
            {
                int ran = UnityEngine.Random.Range(0, temp_Feeling_AMei);
                if (ran == 0)
                {
                    AMeiLeaveHomeEvent.gameObject.SetActive(true);
                    AMeiLeaveHomeEvent.GetComponent<EventPanel>().ifSpread = true;
                    PlayerPrefs.SetInt("AMeiLeaveHouse", 1);
                    PlayerPrefs.SetInt("AMeiInHouse", 0);
                }
            }
        }
    }
    void NaLeaveHome(int changedHours)
    {
        if (changedHours > 0)
        {
            int temp_Feeling_Na = Feeling.Get("Feeling_Na");
            if (temp_Feeling_Na <= 50 && Feeling.Get("NaInHouse") == 1)
            {
                // Unlike the cat and AMei checks, Na gets one draw per elapsed hour.
                for (int i = 1; i <= changedHours; i++)
                {
                    int ran = UnityEngine.Random.Range(0, temp_Feeling_Na);
                    if (ran == 0)
                    {
                        NaLeaveHomeEvent.gameObject.SetActive(true);
                        NaLeaveHomeEvent.GetComponent<EventPanel>().ifSpread = true;
                        PlayerPrefs.SetInt("NaLeaveHouse", 1);
                        PlayerPrefs.SetInt("NaInHouse", 0);
                    }
                }
            }
        }
    }

    void RecoverTopicChatBtn()
    {
        // Each day the twelve topic keys are reset to 0, then every child of TopicIcon is enabled
        // again and tinted white. The Unity null check skips the UI step when TopicIcon is
        // unassigned or destroyed. Each child needs a Button and an Image component, or the
        // assignment throws.
        PlayerPrefs.SetInt("WheaterIconBtn", 0);
        PlayerPrefs.SetInt("MusicIconBtn", 0);
        PlayerPrefs.SetInt("MovieIconBtn", 0);
        PlayerPrefs.SetInt("FoodIconBtn", 0);
        PlayerPrefs.SetInt("GameIconBtn", 0);
        PlayerPrefs.SetInt("WineIconBtn", 0);
        PlayerPrefs.SetInt("SportIconBtn", 0);
        PlayerPrefs.SetInt("TravelIconBtn", 0);
        PlayerPrefs.SetInt("JobIconBtn", 0);
        PlayerPrefs.SetInt("FamilyIconBtn", 0);
        PlayerPrefs.SetInt("PetIconBtn", 0);
        PlayerPrefs.SetInt("ChatIconBtn", 0);

        if (TopicIcon)
        {
            for (int i = 0; i < TopicIcon.transform.childCount; i++)
            {
                TopicIcon.transform.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                TopicIcon.transform.GetChild(i).gameObject.GetComponent<Image>().color = Color.white;
            }
        }
    }

    void AddPlayCountAndAd(int changedHours)
    {
        if (changedHours > 0)
        {
            // For each index below ReturnDicCount, the value under "GameComment" + i is divided,
            // as an integer, by a new random number from 15 to 55. Keys missing from the
            // dictionary give 0. Values 300 and 40 with divisors 20 and 50 add 15 + 0.
            int count = GameComment.ReturnDicCount();
            if (count > 0)
            {
                int allValue = 0;
                for (int i = 0; i < count; i++)
                {
                    string key = "GameComment" + i;
                    int value_Factor = 0;
                    int alpha = UnityEngine.Random.Range(15, 56);
                    GameComment.CommentIndexForHomeProp.TryGetValue(key, out value_Factor);

                    //遍历
                    allValue += value_Factor / alpha;
                }

                int sell_PlayCount = PlayerPrefs.GetInt("PlayCount");
                // The per-hour total is multiplied by the hours and added to PlayCount, and each
                // play adds 0.01 ad revenue: 15 over 2 hours adds 30 plays and 0.3.
                allValue *= changedHours;
                PlayerPrefs.SetInt("PlayCount", allValue + sell_PlayCount);

                float sell_AD = PlayerPrefs.GetFloat("AdRevenue");
                float temp_AD = allValue * 0.01f;
                PlayerPrefs.SetFloat("AdRevenue", sell_AD + temp_AD);
            }
        }
    }
}
