/*
 * Each test plays the game end to end on a fresh save folder from the base class, driving it
 * through the host with button names (Click), text commands such as "wait", "type" and "drag"
 * (Host.Do), and saved values set before Play or written into PlayerPrefs between steps. After
 * each step it checks the saved numbers through Pref and the host's screen dump, whose lines read
 * "name: text", with the button list on a "buttons: " line and the world's objects on the last
 * line. Setting Day or Time_H directly and then sleeping is how a test jumps to a later date
 * without playing through it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each of the player's jobs, played through the host's scene by button names.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Feeds the input lines to the host's Main through the console and returns everything it
    /// printed; unlike Play, this goes through the host's own read loop, which exits on "quit".
    /// </summary>
    string RunHost(string input)
    {
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        // The console reader and writer are process-wide, so the finally block puts them back even
        // if Main throws; otherwise later tests would read from and write to this test's buffers.
        try
        {
            // The engine is reset first, so each run starts with no objects left over from the
            // previous run and only the save folder links the two runs.
            Engine.Reset();
            Host.Main(new[] { SaveFolder });
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }
        return output.ToString();
    }

    [Fact]
    public void ANewGameStartsOnDayOneAndASecondStartContinuesIt()
    {
        // "\n" separates the commands, and the host reads one per line.
        string first = RunHost("Home\nCleanFace\nquit\n");
        Assert.StartsWith("[Home]\n", first);
        foreach (string shown in new[] { "DayText: 第1天", "TimeText: 08:00", "WeekText: 星期一", "MoneyText: ￥800", "RentText: 房租3000",
            "RentRateText: +20%", "ActionText: 100", "HealthyText: 100", "CleanText: 100", "FoodDurable: 耐久1", "BedDurable: 耐久110" })
            Assert.Contains(shown + "\n", first);

        // The second start loads the save that the first run left behind, so CleanFace's half hour
        // and the toothpaste use it spent both show up at startup.
        string second = RunHost("quit\n");

        Assert.Contains("TimeText: 08:30\n", second);
        Assert.Contains("ToothPasteDurable: 耐久19\n", second);
    }

    [Fact]
    public void TheFirstStartsPhoneCallRingsAfterTwoSecondsAndIsNotShownAgain()
    {
        // The empty call starts the game with no preset values; the ringing is on a timer, so it
        // only shows after two seconds of simulated time.
        Play();
        Assert.DoesNotContain("ChatImage0Text", Screen);
        Host.Do("wait 2");
        Assert.Contains("ChatImage0Text", Screen);

        Click("ChatImage0Close", "ChatImage1Close", "ChatImage2Close");

        Assert.DoesNotContain("ChatImage", Screen);
        // Play resets the engine but keeps the save folder, so this is a second start of the same
        // save and the call must stay silent.
        Play();
        Host.Do("wait 3");
        Assert.DoesNotContain("ChatImage", Screen);
    }

    [Fact]
    public void AHomeActivityChangesTheStatsAfterTheFlashAndSleepCanBringLoneliness()
    {
        // Alone starts at 18 so that the sleep later in this test brings up the loneliness event.
        Play((Property.Alone, 18));

        Click("Home", "Bodybuilding");

        // Bodybuilding takes 70 action (100 to 30), adds 5 strength, leaves clean at 50 and uses
        // one dumbbell use, and the clock moves from 08:00 to 10:00.
        Assert.Equal((30, 5, 50, 89), (Pref(Property.Action), Pref(Property.Strength), Pref(Property.Clean), Pref(Durable.DumbbellDurable)));
        Assert.Contains("TimeText: 10:00\n", Screen);
        Assert.Contains("ChatName: 我\nChatText: (Bodybuilding)\n", Screen);
        Assert.Contains("PropertyScrollText: 力量+5\n", Screen);

        Click("Home", "Sleep");

        // Sleep refills action to 100 and runs the clock eight hours, from 10:00 to 18:00; the
        // loneliness event then takes 2 health from 100.
        Assert.Equal((100, 98), (Pref(Property.Action), Pref(Property.Healthy)));
        Assert.Contains("TimeText: 18:00\n", Screen);
        Assert.Matches("LoneLyAfterSleepText: 睁眼.*减少2点健康", Screen);
        Click("LoneLyAfterSleepEventConfirm");
        Assert.DoesNotContain("LoneLyAfterSleepEventConfirm", Buttons);
    }

    [Fact]
    public void AnActionThatFailsItsGateShowsTheCautionAndChangesNothing()
    {
        // Each value is chosen to fail one gate: 10 action, no food uses, ¥10, and 09:00 on the
        // clock; the preset intelligence and favour are too low for the last two actions.
        Play((Property.Action, 10), (Durable.FoodDurable, 0), (MoneyProperty.Money, 10), (DayTimeWeek.Time_H, 9));
        foreach ((string menu, string action, string caution) in new[]
        {
            ("Home", "CookBySelf", "耐久不足！请去超市购买！"), ("Home", "Bodybuilding", "没有力气做这个！"),
            ("Home", "Takeout", "你太穷了！"), ("Phone", "Chat_Mother", "时间未到！"),
            ("Map GoNetBar NetBar", "PartTimeJobInNetBar", "需要智慧20!"), ("Map GoLibrary Na", "SeeMovie", "需要好感度50!"),
        })
        {
            // A menu path can be several buttons; for example "Map GoNetBar NetBar" opens the map,
            // travels and enters the room.
            Click(menu.Split(' '));
            Click(action);
            Assert.Contains("CautionText: " + caution + "\n", Screen);
        }

        // None of the six refused actions may spend action, money or uses, or advance the clock.
        Assert.Equal((10, 10, 0), (Pref(Property.Action), Pref(MoneyProperty.Money), Pref(Durable.FoodDurable)));
        Assert.Contains("TimeText: 09:00\n", Screen);
    }

    [Fact]
    public void MidnightTurnsTheDayAndTheHoursPassedApplyTheirEffects()
    {
        // The hidden music topic (flag 1) must come back after the day turns, and a clean value of
        // -20 sets up the dirt warning seen after waking.
        Play((DayTimeWeek.Time_H, 20), (Property.Clean, -20), (Feeling.NaInHouse, 1), (Feeling.Feeling_Na, 200),
            (Durable.ClothDurable, 5), (Durable.WomenBagDurable, 5), (MoneyProperty.ifPayRent, 0), (TopicChatBtn.MusicIconBtn, 1));
        Click("Topics");
        Assert.DoesNotContain(TopicChatBtn.MusicIconBtn, Buttons);

        Click("Home", "Sleep");

        // Sleeping from 20:00 runs eight hours past midnight, so the day, the time and the weekday
        // all roll over.
        Assert.Contains("DayText: 第2天\nTimeText: 04:00\nWeekText: 星期二\n", Screen);
        Assert.Equal((1, 0, 4, 4), (Pref(MoneyProperty.ifPayRent), Pref(Property.Alone), Pref(Durable.ClothDurable), Pref(Durable.WomenBagDurable)));
        // Seen only from here: health ends at 92 after waking dirty, and the dirt caution is
        // shown.
        Assert.Equal(92, Pref(Property.Healthy));
        Assert.Contains("CautionText: 你太脏辣！小心身体！\n", Screen);
        Click("Topics");
        Assert.Contains(TopicChatBtn.MusicIconBtn, Buttons);
    }

    [Fact]
    public void RentIsWarnedOfTakenAndRaisedAndMoneyBelowZeroEndsTheGame()
    {
        // Sleeping from 23:00 on day 24 wakes the player on day 25, which brings the rent warning
        // once two seconds have passed.
        Play((DayTimeWeek.Day, 24), (DayTimeWeek.Time_H, 23), (MoneyProperty.Money, 5000));
        Click("Home", "Sleep");
        Host.Do("wait 2");
        Assert.Contains("CautionText: 马上要付房租了！\n", Screen);

        // Writing the date straight into PlayerPrefs skips ahead; the next sleep crosses into day
        // 30, the rent day.
        PlayerPrefs.SetInt(DayTimeWeek.Day, 29);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Click("Home", "Sleep");
        // ¥3000 rent comes out of ¥5000, leaving ¥2000, and the rent goes up 20% to ¥3600.
        Assert.Equal((2000, 3600), (Pref(MoneyProperty.Money), Pref(MoneyProperty.Rent)));
        Host.Do("wait 1");
        Assert.Contains("CautionText: 房租上涨了20%!\n", Screen);
        Assert.DoesNotContain("RestartBtn", Buttons);

        PlayerPrefs.SetInt(DayTimeWeek.Day, 59);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Click("Home", "Sleep");
        // On day 60 the raised ¥3600 rent is taken from ¥2000, giving -1600, and this negative
        // balance brings up the game-over screen.
        Assert.Equal(-1600, Pref(MoneyProperty.Money));
        Assert.Contains("Reason: 死亡原因：穷死\nTime: 游戏时间：60天\n", Screen);
        Assert.Contains("RestartBtn", Buttons);
    }

    [Fact]
    public void PlacesOpenByTheHourAndTheHostSendsThePlayerHomeWhenTheyClose()
    {
        // The clock stands one minute before 18:00, while the wine bar is still closed and the
        // library is open.
        Play((DayTimeWeek.Time_H, 17), (DayTimeWeek.Time_M, 59));
        Click("Map", "GoWineBar");
        Assert.Contains("CautionText: 未营业！\n", Screen);
        Click("Map", "GoCityMap");
        Assert.StartsWith("[CityMap]\n", Screen);

        Click("Map", "GoLibrary");
        Assert.StartsWith("[Library]\n", Screen);
        // The chat's two minutes push the clock past 18:00, so the library closes and the player
        // is sent home.
        Click("StudentInLibraryChat");
        Assert.StartsWith("[Home]\n", Screen);
    }

    [Fact]
    public void APurchaseCostsItsDayScaledPriceAndAddsItsUses()
    {
        Play((DayTimeWeek.Day, 10));
        Click("Map", "GoSuperMarket", "FoodShelf");
        // On day 10 the shelf shows vegetables at ¥21 and meat at ¥57.
        Assert.Contains("BuyVegetablePrice: ￥21\n", Screen);
        Assert.Contains("BuyMeatPrice: ￥57\n", Screen);

        Click("BuyMeat");

        // 800 - 57 leaves ¥743, the food gains its uses, and the purchase costs five minutes.
        Assert.Equal((743, 4), (Pref(MoneyProperty.Money), Pref(Durable.FoodDurable)));
        Assert.Contains("TimeText: 08:05\n", Screen);
    }

    [Fact]
    public void WorkPaysAndTheHundredthShiftUnlocksTheWorkAchievement()
    {
        Play((Property.Intelligence, 20));
        // 98 earlier shifts are written to the achievement counter, so the two jobs below bring it
        // to exactly 100.
        FileOperate.AddAchievementTime("WorkTime", 98);

        Click("Map", "GoNetBar", "NetBar", "PartTimeJobInNetBar");

        // The shift pays ¥150 (800 to 950), costs 90 action and six hours, from 08:00 to 14:00.
        Assert.Equal((950, 10), (Pref(MoneyProperty.Money), Pref(Property.Action)));
        Assert.Contains("TimeText: 14:00\n", Screen);
        PlayerPrefs.SetInt(Property.Action, 100);
        Click("Map", "GoCityMap", "RepairShop", "Selling");
        Assert.Contains("CautionText: 你今天卖出了0个设备,获得了￥0!\n", Screen);
        // The counter reaches 100 even though nothing was sold, so the selling job counts as a
        // shift.
        Assert.Equal(100, FileOperate.ReadValue(FileOperate.AchievementTimeTxtPersistPath(), FileOperate.AchievementTimeTxtStreamPath(), "WorkTime"));
        Assert.Equal(1, FileOperate.ReadValue(FileOperate.AchievementStorageTxtPersistPath(), FileOperate.AchievementStorageTxtStreamPath(), "WorkKing"));
    }

    [Fact]
    public void TheWeekendTournamentPaysByTheHomeStatAndTheNetBarSellsTime()
    {
        // The tournament runs on Saturday afternoon; the Home stat of 120 sets the placing.
        Play((DayTimeWeek.Week, "星期六"), (DayTimeWeek.Time_H, 14), (Property.Home, 120));
        Click("Map", "GoNetBar", "NetBar", "OpenNetBarGame");
        Assert.Contains("ConfirmNetBarGame", Buttons);

        Click("ConfirmNetBarGame");

        // The result is ¥850, a net gain of ¥50 with the ¥100 third-place prize shown, and action
        // falls to 50.
        Assert.Equal((850, 50), (Pref(MoneyProperty.Money), Pref(Property.Action)));
        Assert.Contains("CautionText: 恭喜获得第三名获得奖金￥100!\n", Screen);
        Assert.DoesNotContain("ConfirmNetBarGame", Buttons);
        Click("NetBar", "GoInterNet");
        // Net time costs ¥40 and raises Home by 10, to 130.
        Assert.Equal((810, 130), (Pref(MoneyProperty.Money), Pref(Property.Home)));
        Click("NetBar", "OpenNetBarGame");
        Assert.Contains("CautionText: 时间未到！\n", Screen);
    }

    [Fact]
    public void TheDiceIgnoreANonPositiveBetAndPayByTheRoll()
    {
        Play((DayTimeWeek.Time_H, 20));
        Click("Map", "GoWineBar", "WineBar", "OpenRollDiceInput");
        // A zero bet must leave both the money and the clock unchanged.
        Host.Do("type RollDiceInput 0");
        Click("RollDice");
        Assert.Equal(800, Pref(MoneyProperty.Money));
        Assert.Contains("TimeText: 20:00\n", Screen);

        Host.Do("type RollDiceInput 100");
        Click("RollDice");

        // The outcome is random, so the expected money is read back from the shown result: a win
        // adds the ¥100 bet, a loss takes it, and a draw leaves ¥800.
        string result = Regex.Match(Screen, "大叔扔出：\\d+ (你赢了！|你输了！|打平！)").Groups[1].Value;
        Assert.Equal(result == "你赢了！" ? 900 : result == "你输了！" ? 700 : 800, Pref(MoneyProperty.Money));
        Assert.Contains("TimeText: 20:10\n", Screen);
    }

    [Fact]
    public void TheCatAtAHundredAsksToMoveInAndThenLivesAtHome()
    {
        // At 19:00 the street cat is out, and its feeling is set just below the threshold that
        // playing pushes it over.
        Play((DayTimeWeek.Time_H, 19), (Feeling.Feeling_Cat, 110));
        Click("Map", "GoCityMap");
        Assert.Contains("StreetCat", Screen.Split('\n').Last());

        Click("Cat", "PlayCat");

        // Either value can come out, depending on how the play goes; both are over 100, and either
        // one brings up the request to move in.
        Assert.Matches("Feeling_Cat: (115|108)\n", Screen);
        Click("CatWantHomeEventConfirm");
        Assert.Equal(1, Pref(Feeling.CatInHouse));
        Assert.DoesNotContain("StreetCat", Screen.Split('\n').Last());
        Click("Map", "GoHome");
        string world = Screen.Split('\n').Last();
        Assert.Contains("HouseCat", world);
        Assert.Contains("CatFood", world);
    }

    [Fact]
    public void ATownspersonsChatShowsTheirLineCostsTwoMinutesAndOpensTheirStory()
    {
        // The chat counter is preset to 14, so this chat opens the story event.
        Play((Event.ThinkerChatTime, 14), (DayTimeWeek.Time_H, 10));

        Click("Map", "GoLibrary", "ThinkerChat");

        Assert.Contains("ChatName: 思想者\nChatText: (ThinkerChat)\n", Screen);
        Assert.Contains("TimeText: 10:02\n", Screen);
        Click("ThinkerChatEventConfirm");
        Assert.Equal((2, 1), (Pref(Property.Intelligence), Pref(Event.ThinkerChatEvent)));
    }

    [Fact]
    public void AStoryChoiceAppliesItsEffectFoldsThePanelAndShowsTheFollowUp()
    {
        // At 10:00 the call is allowed, and with only ¥100 the mother sends a ¥340 red packet.
        Play((DayTimeWeek.Time_H, 10), (Feeling.Feeling_Mother, 31), (MoneyProperty.Money, 100));
        Click("Phone", "Chat_Mother");
        Assert.Contains("MotherLoveText: 你在言语中透露出来囊中羞涩的感觉...老妈给发了￥340红包！\n", Screen);

        Click("MotherEventConfirm");

        // The choice adds the ¥340 to the ¥100 already held, giving ¥440.
        Assert.Equal(440, Pref(MoneyProperty.Money));
        Assert.DoesNotContain("MotherEventConfirm", Buttons);
        Assert.Contains("ChatName: 老妈\nChatText: (MotherLoveEvent)\n", Screen);
    }

    [Fact]
    public void ALoanIsPaidOutChargesDailyInterestAndIsRepaidInFull()
    {
        Play((DayTimeWeek.Time_H, 10));
        Click("Map", "GoLoan", "LoanOffice", "OpenLoanInput");
        Host.Do("type LoanInput 1000");
        Click("LoanAction");
        // The ¥1000 loan is paid out at once (800 to 1800) and starts with 30 days to run.
        Assert.Equal((1800, 1, 1000), (Pref(MoneyProperty.Money), Pref(Loan.IfLoaning), Pref(Loan.LoanValue)));
        Assert.Contains("LoanBGText: 贷款金额：<color=#EC5E5EFF>￥1000</color> 剩余：<color=#ECC253FF>30天</color>\n", Screen);

        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 23);
        Host.Do("wait 0.1");
        Click("Home", "Sleep");
        // One night turns the ¥1000 debt into ¥1040 and takes one day off the term.
        Assert.Equal((1040, 29), (Pref(Loan.LoanValue), Pref(Loan.LoanTime)));

        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 10);
        Click("Map", "GoLoan", "LoanOffice");
        Assert.DoesNotContain("OpenLoanInput", Buttons);
        Click("RepayLoan");
        // Repaying takes the whole ¥1040 from ¥1800, leaving ¥760, and clears the loan flag.
        Assert.Equal((760, 0, 0), (Pref(MoneyProperty.Money), Pref(Loan.IfLoaning), Pref(Loan.LoanValue)));
    }

    [Fact]
    public void ADepositIsLockedForItsTermAndThenWithdrawnWithInterest()
    {
        Play((DayTimeWeek.Time_H, 10));
        Click("Map", "GoLoan", "ShowSaving", "ShortSavingBtn");
        Host.Do("type SavingInput 500");
        Click("Saving", "ShowSaving", "LongSavingBtn");
        Host.Do("type SavingInput 100");
        Click("Saving");
        // ¥500 short and ¥100 long deposits leave ¥200 of the starting ¥800.
        Assert.Equal((200, 500, 100), (Pref(MoneyProperty.Money), Pref(MoneyProperty.ShortSavingMoney), Pref(MoneyProperty.LongSavingMoney)));

        Click("ShowSaving");
        // The short deposit is due back as ¥530 (¥500 plus ¥30) after 20 more days, and no second
        // short deposit can be made meanwhile.
        Assert.Contains("ShortSavingLockIntro: 锁定期（无法拿出），剩余20天\nShortSavingLockMoney: ￥530\n", Screen);
        Assert.DoesNotContain("ShortSavingBtn", Buttons);

        PlayerPrefs.SetInt(DayTimeWeek.Day, 22);
        Click("ShowSaving");
        Assert.Contains("ShortSavingRepayMoney: ￥530\n", Screen);
        Assert.Contains("LongSavingLockIntro: 锁定期（无法拿出），剩余39天\n", Screen);
        Click("ShortSavingRepayBtn");
        Assert.Equal((730, 0), (Pref(MoneyProperty.Money), Pref(MoneyProperty.ShortSavingMoney)));

        Click("ShowSaving", "ShortSavingBtn");
        Host.Do("type SavingInput 100");
        // The test calls the method directly so that it can run twice in a row without the host
        // between the calls.
        ChooseBtnController saving = UnityEngine.Object.FindObjectsOfType<ChooseBtnController>().First(c => c.name == "Saving" && c.tag == "ShortSaving");
        saving.Saving();
        saving.Saving();
        Host.Do("wait 1");
        // Both calls went through: 730 - 200 leaves ¥530, and the short deposit holds ¥200.
        Assert.Equal((530, 200), (Pref(MoneyProperty.Money), Pref(MoneyProperty.ShortSavingMoney)));
    }

    [Fact]
    public void DevelopingToAHundredLetsTheGameBePublishedAndSold()
    {
        // With progress at 95, a single develop step finishes the game.
        Play((Develop.DevelopProGress, 95));
        Click("Phone", "CommunicatePublisher");
        Assert.Contains("CautionText: 需要完成一款游戏!\n", Screen);

        Click("Computer", "DevelopBtn");
        Click("Computer");
        Assert.Contains("PublishGame", Buttons);
        Assert.DoesNotContain("DevelopBtn", Buttons);
        Click("PublishGame");

        Assert.Equal((1, 0), (Pref(Develop.DevelopedGameAmount), Pref(Develop.DevelopProGress)));
        int sold = Pref(MoneyProperty.Money) - 800;
        // The sale price is random; the test only bounds it and checks that the caution shows the
        // same amount.
        Assert.InRange(sold, 640, 961);
        Assert.Contains("CautionText: 卖出游戏获得￥" + sold + "!\n", Screen);
    }

    [Fact]
    public void ALiveStreamPaysGiftsGainsFansAndThePriceRangeFollowsTheHour()
    {
        // Before streaming, 1000 fans give a price range of 5~34 and rank 500.
        Play((Property.Music, 100), (LiveAndFans.FansAmount, 1000));
        Assert.Contains("FansAmountText: 1000\nPriceText: 5~34\nRankingText: 排名：500\n", Screen);

        Click("Computer", "Live");

        int gift = Pref(MoneyProperty.Money) - 800;
        Assert.Contains("CautionText: 这次直播获得礼物" + gift + "!\n", Screen);
        Assert.Equal((1050, 1), (Pref(LiveAndFans.FansAmount), Pref(LiveAndFans.LiveTimes)));
        // The stream adds 50 fans; at 1050 fans and the later hour, the range becomes 9~57 and the
        // rank 476.
        Assert.Contains("FansAmountText: 1050\nPriceText: 9~57\nRankingText: 排名：476\n", Screen);
    }

    [Fact]
    public void AVideoEarnsPlaysEveryHourAndItsAdRevenueIsCollected()
    {
        // The video's base value is taken from the Home stat of 3000, and its play count starts at
        // 0.
        Play((Property.Home, 3000));
        Click("Computer", "ProduceGameComment");
        Assert.Contains("VedioCount: 制作视频数:1\n", Screen);
        Assert.Equal((3000, 0), (Pref("GameComment0"), Pref(GameComment.PlayCount)));

        Click("Home", "Sleep");

        int plays = Pref(GameComment.PlayCount);
        // The bounds allow each of the eight slept hours to add between 3000/55 and 3000/15 plays.
        Assert.InRange(plays, 8 * (3000 / 55), 8 * (3000 / 15));
        Assert.Contains("PlayCountText: " + plays + "\n", Screen);
        Click("Computer", "GetAllAdAvenue");
        // Revenue is a cent per play, truncated, so 1000 plays would pay ¥10, and the stored
        // revenue is cleared once collected.
        Assert.Equal(800 + (int)(plays * 0.01f), Pref(MoneyProperty.Money));
        Assert.Equal(0, PlayerPrefs.GetFloat(GameComment.AdRevenue));
    }

    [Fact]
    public void TheAchievementPanelShowsTheUnlockedRateCountersAndColours()
    {
        Play((DayTimeWeek.Day, 30), (DayTimeWeek.Time_H, 23), (MoneyProperty.ifPayRent, 0));
        FileOperate.AddAchievementTime("JokeTime", 3);
        Click("Home", "Sleep");

        Click("OpenPanel");

        Assert.Contains("Rate: 2%\n", Screen);
        Assert.Contains("JokeText: (3)\n", Screen);
        // The row is found through its parent, since several rows contain a text named
        // AchieveName.
        Text day1 = UnityEngine.Object.FindObjectsOfType<Text>().First(t => t.name == "AchieveName" && t.transform.parent.name == "Day1");
        Assert.Equal(new Color(132f / 255f, 211f / 255f, 227f / 255f).ToString(), day1.color.ToString());
        // While the panel is open, camera movement is switched off, and it is switched back on
        // when the panel closes.
        Assert.False(Find<CameraMotion>("Main Camera").enabled);
        Click("Close");
        Assert.DoesNotContain("Rate: ", Screen);
        Assert.True(Find<CameraMotion>("Main Camera").enabled);
    }

    [Fact]
    public void TheSettingsPanelSlidesAndTheSoundSwitchIsSaved()
    {
        Play();
        Click("SettingOpenBtn");
        // The third argument of Assert.Equal is the number of decimal places compared, so the
        // slide only has to come within rounding of -130.
        Assert.Equal(-130, Find<RectTransform>("Setting").anchoredPosition.x, 1);
        Click("OpenAudio", "OpenThanksPanel");
        Assert.Contains("ThanksPanel: 谢谢游玩！\n", Screen);
        Click("CloseThanksPanel");
        Assert.DoesNotContain("ThanksPanel: ", Screen);
        Assert.Equal(0, Pref(Setting.IfAudio));
        Click("SettingCloseBtn");
        Assert.Equal(-50, Find<RectTransform>("Setting").anchoredPosition.x, 1);

        Play();

        // The switch is read back from the save on the next start, so sound stays off and only the
        // button that turns it back on is shown.
        Assert.False(Setting.ifAudio);
        Assert.Contains("CloseAudio", Buttons);
        Assert.DoesNotContain("OpenAudio", Buttons);
    }

    [Fact]
    public void RestartingAsksFirstThenWipesTheSaveAndReloadsHome()
    {
        Play((MoneyProperty.Money, 50), (NewPlayer.IfNewPlayer, 1));
        Click("ShowRestartImage");
        // Dragging does not move the camera while the restart dialog is open.
        Host.Do("drag 10 0");
        Assert.Contains("camera (0.0, 40.0, -40.0)", Screen);
        Click("CloseRestartImage");
        Host.Do("drag 10 0");
        // Once the dialog is closed, a drag of 10 moves the camera x from 0 to -10.
        Assert.Contains("camera (-10.0, 40.0, -40.0)", Screen);

        Click("ShowRestartImage", "RestartGame");

        Assert.StartsWith("[Home]\n", Screen);
        Assert.Equal((800, 0), (Pref(MoneyProperty.Money), Pref(NewPlayer.IfNewPlayer)));
        PlayerPrefs.SetInt(GameOver.GameOverKey, 1);
        Host.Do("wait 0.1");
        Click("RestartBtn");
        Assert.Equal(0, Pref(GameOver.GameOverKey));
    }

    [Fact]
    public void EachAdReachesTheAdSdksStandIn()
    {
        // The line the ad code writes to the player log when a video ad is shown.
        const string shown = "AndroidJavaObject com.mobgi.MobgiVideoAd show(com.unity3d.player.UnityPlayer.currentActivity, YOUR_VIDEO_BLOCK_ID)";
        Play();
        Click("ShowNormalAD1", "Button");
        Assert.Equal(2, Regex.Matches(PlayerLog, Regex.Escape(shown)).Count);

        Click("Home");
        Button sleep = Find<Button>("Sleep");
        // Invoke is called directly instead of through Click, because Click asserts that each step
        // returns null; the loop stops at the third ad line, and 1000 tries keep it from running
        // forever.
        for (int i = 0; i < 1000 && Regex.Matches(PlayerLog, Regex.Escape(shown)).Count == 2; i++)
            sleep.onClick.Invoke();

        Assert.Equal(3, Regex.Matches(PlayerLog, Regex.Escape(shown)).Count);
    }

    [Fact]
    public void TheWorldFollowsTheClockAndTheDayAndTheCameraStaysInItsBounds()
    {
        // Evening with the cat at home sets up the lit lamp, the house cat and the dimmed sun.
        Play((DayTimeWeek.Time_H, 20), (DayTimeWeek.Day, 90), (Feeling.CatInHouse, 1));
        Host.Do("wait 3");
        string world = Screen.Split('\n').Last();
        Assert.Contains("Lamp1", world);
        Assert.Contains("HouseCat", world);
        Assert.Contains("sun RGBA(0.314, 0.314, 0.314, 1.000)", world);
        Assert.Equal(0.314f, RenderSettings.ambientLight.r, 3);
        Assert.Contains("Version: 1.0.0\n", Screen);
        Click("Map", "GoCityMap");
        world = Screen.Split('\n').Last();
        Assert.Contains("Painter", world);
        Assert.DoesNotContain("Carrot", world);
        Assert.DoesNotContain("StreetCat", world);

        Click("Map", "GoWineBar");
        Assert.Contains("AMei", Screen.Split('\n').Last());
        Click("WineBar", "OpenRollDiceInput");
        Host.Do("type RollDiceInput 123456");
        // The input field keeps only the first four characters, matching the 1~9999 range shown.
        Assert.Equal("1234", Find<InputField>("RollDiceInput").text);
        Assert.Contains("RollDiceInputText: 范围1~9999\n", Screen);

        Host.Do("drag 1000 0");
        // A drag far past the edge stops the camera at x = -105.
        Assert.Contains("camera (-105.0, 40.0, -40.0)", Screen);
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 11);
        Host.Do("wait 0.1");
        Click("Map", "GoNetBar");
        world = Screen.Split('\n').Last();
        Assert.DoesNotContain("Lamp1", world);
        Assert.Contains("ASong", world);
    }
}
