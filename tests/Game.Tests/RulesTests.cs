/*
 * Checks the game's rules in two ways, both through the GameTest base. Some facts call the rule
 * classes directly (Feeling, Property, Loan, FileOperate and ActionData) and read the stored
 * values or achievement files back. Other facts start a session with Play and seeded PlayerPrefs
 * pairs, then drive it with Click and Host.Do. Those facts assert on the Screen text, the Buttons
 * list, PlayerLog and Pref values. Several facts change prefs with PlayerPrefs.SetInt between
 * clicks, so the next action reads the changed values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RulesTests : GameTest
{
    [Fact]
    public void FeelingIsFlooredAndCappedButThePetsAndPartnersGrowOnAndTheLandlordSetsTheRentRate()
    {
        // Ordinary feelings are clamped to 0..100: -5 reads back as 0 and 150 as 100.
        Feeling.Set(Feeling.Feeling_Mother, -5);
        Assert.Equal(0, Feeling.Get(Feeling.Feeling_Mother));
        Feeling.Set(Feeling.Feeling_Mother, 150);
        Assert.Equal(100, Feeling.Get(Feeling.Feeling_Mother));
        // The cat, AMei and Na feelings are not capped, so 150 stays 150.
        foreach (string exempt in new[] { Feeling.Feeling_Cat, Feeling.Feeling_AMei, Feeling.Feeling_Na })
        {
            Feeling.Set(exempt, 150);
            Assert.Equal(150, Feeling.Get(exempt));
        }

        // Only two points of the rent rate are pinned: a Renter feeling of 50 gives 13 and 45
        // gives 5.
        Feeling.Set(Feeling.Feeling_Renter, 50);
        Assert.Equal(13, MoneyProperty.GetRentIncreaseRate());
        Feeling.Set(Feeling.Feeling_Renter, 45);
        Assert.Equal(5, MoneyProperty.GetRentIncreaseRate());

        // Mother was already clamped to 100 above, so once these four reach 100 the storage file
        // gains AllFeeling100=1.
        foreach (string other in new[] { Feeling.Feeling_Publisher, Feeling.Feeling_ASong, Feeling.Feeling_DaSao, Feeling.Feeling_Renter })
            Feeling.Set(other, 100);
        Assert.Contains("AllFeeling100=1", File.ReadAllLines(FileOperate.AchievementStorageTxtPersistPath()));
    }

    [Fact]
    public void PropertySetCapsTheBodyStatsDerivesChamAndFloatsTheChange()
    {
        Play();
        // Set is an instance method while Get is static, so the Property object is taken from the
        // played scene.
        Property property = Find<Property>("Property");
        Assert.Equal(100, Property.Get(Property.Healthy));

        // Set adds a delta. Healthy starts at 100, so +20 stays at the cap of 100 and -130 floors
        // at 0.
        property.Set(Property.Healthy, 20);
        Assert.Equal(100, Property.Get(Property.Healthy));
        property.Set(Property.Healthy, -130);
        Assert.Equal(0, Property.Get(Property.Healthy));
        // Clean has no floor: 100 - 130 reads back as -30.
        property.Set(Property.Clean, -130);
        Assert.Equal(-30, Property.Get(Property.Clean));
        // Action is capped by MaxAction, so adding 30 stops at 110. MaxAction is capped too, so
        // adding 11 to 110 leaves 110.
        PlayerPrefs.SetInt(Property.MaxAction, 110);
        property.Set(Property.Action, 30);
        Assert.Equal(110, Property.Get(Property.Action));
        property.Set(Property.MaxAction, 11);
        Assert.Equal(110, Property.Get(Property.MaxAction));

        // Cham = (Strength + Intelligence - Home) times Clean / 10 clamped to -1..1.
        property.Set(Property.Clean, 130);
        // Clean is now -30 + 130 = 100, so the factor clamps to 1 and 10 + 20 gives Cham 30, which
        // means Home contributes 0 here.
        property.Set(Property.Strength, 10);
        property.Set(Property.Intelligence, 20);
        Assert.Equal(30, Property.Get(Property.Cham));
        property.Set(Property.Clean, -95);
        Assert.Equal(0, Property.Get(Property.Cham));
        property.Set(Property.Clean, -20);
        Assert.Equal(-30, Property.Get(Property.Cham));

        // Each Set shows a floating Text named PropertyScrollText with the label and signed delta.
        // A Clean loss is drawn green. The texts are gone after 2.1 seconds.
        Text[] floating = UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.name == Tag.PropertyScrollText).ToArray();
        Assert.Contains(floating, t => t.text == "力量+10");
        Assert.Contains(floating, t => t.text == "干净-20" && t.color.Equals(Color.green));
        Engine.Run(2.1f);
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.name == Tag.PropertyScrollText);
    }

    [Fact]
    public void LoanSetAddsToTheAmountsSetsTheFlagAndZeroesAnyOtherKey()
    {
        PlayerPrefs.SetInt(Loan.LoanValue, 1000);
        PlayerPrefs.SetInt(Loan.LoanTime, 30);
        PlayerPrefs.SetInt(Loan.LoanInterest, 4);
        PlayerPrefs.SetInt(Loan.CanLoanOrNot, 1);

        // Value, time and interest add their deltas: 1000+40, 30-1 and 4-2.
        Loan.Set(Loan.LoanValue, 40);
        Loan.Set(Loan.LoanTime, -1);
        Loan.Set(Loan.LoanInterest, -2);
        // IfLoaning is set twice but reads 1, and CanLoanOrNot goes from 1 to 0, so these keys are
        // not summed.
        Loan.Set(Loan.IfLoaning, 1);
        Loan.Set(Loan.IfLoaning, 1);
        Loan.Set(Loan.CanLoanOrNot, 5);

        Assert.Equal(1040, Loan.Get(Loan.LoanValue));
        Assert.Equal(29, Loan.Get(Loan.LoanTime));
        Assert.Equal(2, Loan.Get(Loan.LoanInterest));
        Assert.Equal(1, Loan.Get(Loan.IfLoaning));
        Assert.Equal(0, Loan.Get(Loan.CanLoanOrNot));
    }

    [Fact]
    public void AchievementFilesAreSeededFromResourcesThenUnlockedAndCounted()
    {
        string storage = FileOperate.AchievementStorageTxtPersistPath();
        string time = FileOperate.AchievementTimeTxtPersistPath();
        // Before anything is written, JokeTime reads 0 while the storage file already exists.
        // ReadValue is given both the persisted and the streaming path.
        Assert.Equal(0, FileOperate.ReadValue(time, FileOperate.AchievementTimeTxtStreamPath(), "JokeTime"));
        Assert.True(File.Exists(storage));

        // The key change writes Virgin=1 and leaves Joke at 0. Times accumulate (3 + 4 = 7), and
        // the storage file holds 42 lines.
        FileOperate.ChangeAchievementKey("Virgin");
        FileOperate.AddAchievementTime("JokeTime", 3);
        FileOperate.AddAchievementTime("JokeTime", 4);

        string[] lines = File.ReadAllLines(storage);
        Assert.Equal(42, lines.Length);
        Assert.Contains("Virgin=1", lines);
        Assert.Contains("Joke=0", lines);
        Assert.Equal(7, FileOperate.ReadValue(time, FileOperate.AchievementTimeTxtStreamPath(), "JokeTime"));
        Assert.Equal(0, FileOperate.ReadValue(time, FileOperate.AchievementTimeTxtStreamPath(), "WorkTime"));

        // Zeroing a time leaves unlocked keys in the storage file untouched.
        FileOperate.ChangeAchievementTimeToZero("JokeTime");
        Assert.Equal(0, FileOperate.ReadValue(time, FileOperate.AchievementTimeTxtStreamPath(), "JokeTime"));
        Assert.Contains("Virgin=1", File.ReadAllLines(storage));
    }

    [Fact]
    public void PricesRiseEveryTenDaysAndACureCostsMoreTheWeakerThePlayer()
    {
        // At day 25, lower health costs more to cure: Healthy 95 costs 124, 75 costs 184 and 29
        // costs 4216.
        PlayerPrefs.SetInt(DayTimeWeek.Day, 25);
        PlayerPrefs.SetInt(Property.Healthy, 95);
        Assert.Equal(124, ActionData.CureMoney());
        PlayerPrefs.SetInt(Property.Healthy, 75);
        Assert.Equal(184, ActionData.CureMoney());
        PlayerPrefs.SetInt(Property.Healthy, 29);
        Assert.Equal(4216, ActionData.CureMoney());

        Assert.Equal(200, ActionData.SingMoney());
        Assert.Equal(166, ActionData.NetBarJobMoney());
        PlayerPrefs.SetInt(DayTimeWeek.Day, 34);
        // The price rises 5 per full ten days: day 34 gives three steps, 100 + 15 = 115, and day 9
        // gives none.
        Assert.Equal(115, ActionData.ChangePriceByDay(100, 5));
        PlayerPrefs.SetInt(DayTimeWeek.Day, 9);
        Assert.Equal(100, ActionData.ChangePriceByDay(100, 5));
    }

    [Fact]
    public void PartnersLikeTheirTopicsAskForFeelingAndStrengthAndLeaveWhenUnhappy()
    {
        // At noon Na can be met in the library, where she offers SeeMovie but not ChatWithNa.
        Play((Feeling.NaInHouse, 1), (Feeling.Feeling_Na, 100), (Durable.ClothDurable, 5), (Durable.WomenBagDurable, 5), (DayTimeWeek.Time_H, 12));
        Click("Map", "GoLibrary", "Na");
        Assert.Contains("SeeMovie", Buttons);
        Assert.DoesNotContain("ChatWithNa", Buttons);
        Click("Map", "GoHome");
        // The movie topic raises Na from 100 to 102 and marks MovieIconBtn as used, so reopening
        // Topics no longer lists it. Music drops her to 99.
        Click("Topics", TopicChatBtn.MovieIconBtn);
        Assert.Equal((102, 1), (Pref(Feeling.Feeling_Na), Pref(TopicChatBtn.MovieIconBtn)));
        Click("Topics", TopicChatBtn.MusicIconBtn);
        Assert.Equal(99, Pref(Feeling.Feeling_Na));
        Click("Topics");
        Assert.DoesNotContain(TopicChatBtn.MovieIconBtn, Buttons);

        // MakeLove is refused below 300 feeling and costs 20 when allowed: 300 becomes 280.
        Click("Partner", "MakeLove");
        Assert.Contains("CautionText: 需要好感度300\n", Screen);
        PlayerPrefs.SetInt(Feeling.Feeling_Na, 300);
        Click("Partner", "MakeLove");
        Assert.Equal(280, Pref(Feeling.Feeling_Na));
        Assert.Contains("ChatName: 娜\n", Screen);

        PlayerPrefs.SetInt(Feeling.Feeling_Na, 0);
        // At feeling 0, sleeping raises the leave event. Confirming it clears NaInHouse, sets
        // NaLeaveHouse, and removes Na from home and the library, where AnotherManager appears
        // instead.
        Click("Home", "SmallSleep", "NaLeaveHomeEventConfirm");
        Assert.Equal((0, 1), (Pref(Feeling.NaInHouse), Pref(Feeling.NaLeaveHouse)));
        Assert.DoesNotContain("NaAtHome", Screen.Split('\n').Last());
        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 12);
        Click("Map", "GoLibrary");
        string[] world = Screen.Split('\n').Last().Split(", ");
        Assert.Contains("AnotherManager", world);
        Assert.DoesNotContain("Na", world);
        // Host.Do returns a message naming a button that does not exist.
        Assert.Equal("no such button: Na", Host.Do("Na"));
    }

    [Fact]
    public void AnUnpaidLoanIsCollectedByForceOrFoughtOffAndBlacklistsThePlayer()
    {
        Play((Loan.IfLoaning, 1), (Loan.LoanValue, 1000), (Loan.LoanTime, 1), (Feeling.Feeling_DaSao, 60),
            (DayTimeWeek.Time_H, 23), (MoneyProperty.Money, 300));
        // With one day left on the loan, sleeping at 23:00 grows it by 30, from 1000 to 1030.
        Click("Home", "Sleep");
        Assert.Equal(1030, Pref(Loan.LoanValue));

        // Confirming forced collection takes money from 300 to 100, sets health to 15 and action
        // to 0, ends the loan and blacklists the player.
        Click("NotRepayEventConfirm");

        Assert.Equal((100, 15, 1, 0, 0), (Pref(MoneyProperty.Money), Pref(Property.Healthy), Pref(Loan.CanLoanOrNot), Pref(Loan.IfLoaning), Pref(Property.Action)));
        Click("Map", "GoLoan");
        Assert.Contains("CautionText: 你已是黑名单！\n", Screen);

        // Cancelling with Strength 400 fights the collectors off. Money stays 100, Strength gains
        // 2 and the loan is cleared, but the blacklist stays.
        foreach ((string key, int value) in new[] { (Loan.IfLoaning, 1), (Loan.LoanValue, 500), (Loan.LoanTime, 1), (Property.Strength, 400), (DayTimeWeek.Time_H, 23) })
            PlayerPrefs.SetInt(key, value);
        Click("Home", "Sleep", "NotRepayEventCancel");
        Assert.Equal((100, 402, 0, 1), (Pref(MoneyProperty.Money), Pref(Property.Strength), Pref(Loan.LoanValue), Pref(Loan.CanLoanOrNot)));
    }

    [Fact]
    public void TheHoursCostAWeakSleeplessPlayerHealthStarveTheCatAndHealthZeroEndsTheGame()
    {
        Play((Property.Healthy, 15), (DayTimeWeek.NotSleepTime, 15), (Feeling.CatInHouse, 1), (Feeling.Feeling_Cat, 200), (DayTimeWeek.NotCatEatTime, 23));

        // CleanRoom passes hours, costing the weak, sleepless player 3 health (15 to 12) and the
        // hungry cat 3 feeling (200 to 197), each with a caution.
        Click("Home", "CleanRoom");

        Assert.Equal((12, 197), (Pref(Property.Healthy), Pref(Feeling.Feeling_Cat)));
        foreach (string caution in new[] { "你太不健康了！小心身体！", "你应该很困啦！小心身体！", "小黑要饿死了！" })
            Assert.Contains("CautionText: " + caution + "\n", Screen);
        Assert.DoesNotContain("RestartBtn", Buttons);
        PlayerPrefs.SetInt(DayTimeWeek.Day, 2);
        // With Healthy 1, the next action ends the game with a cause of death and offers
        // RestartBtn.
        PlayerPrefs.SetInt(Property.Healthy, 1);
        Click("Home", "Takeout");
        Assert.Contains("Reason: 死亡原因：病死\n", Screen);
        Assert.Contains("RestartBtn", Buttons);
    }

    [Fact]
    public void TheWineBarStaysOpenPastMidnightUntilTwo()
    {
        Play((DayTimeWeek.Time_H, 23));
        // Drinking at 23:00 moves the clock to 01:00 while the player stays in the bar. At hour 2,
        // a short wait sends the player home.
        Click("Map", "GoWineBar", "WineBar", "DrinkInWineBar");
        Assert.StartsWith("[WineBar]\n", Screen);
        Assert.Contains("TimeText: 01:00\n", Screen);

        PlayerPrefs.SetInt(DayTimeWeek.Time_H, 2);
        Host.Do("wait 0.1");

        Assert.StartsWith("[Home]\n", Screen);
    }

    [Fact]
    public void ABetThatIsNotANumberIsLoggedAndChangesNothing()
    {
        Play((DayTimeWeek.Time_H, 20));
        Click("Map", "GoWineBar", "WineBar", "OpenRollDiceInput");
        // A non-numeric bet throws a FormatException that is logged, and money stays at 800.
        Host.Do("type RollDiceInput abc");
        Click("RollDice");
        Assert.Equal(800, Pref(MoneyProperty.Money));
        Assert.Contains("System.FormatException", PlayerLog);
        // Host.Do returns null for a button that exists and a message for one that does not.
        Assert.Null(Host.Do("RollDice"));
        Assert.Equal("no such button: Nothing", Host.Do("Nothing"));
    }

    [Fact]
    public void EachSceneHoldsOnlyItsOwnPlacesAndPeopleSoTheHoursAndTheBlacklistHold()
    {
        Play((Loan.CanLoanOrNot, 1), (DayTimeWeek.Time_H, 12));
        // The opening scene holds none of the other places' buttons or people.
        foreach (string elsewhere in new[] { "FoodShelf", "LoanOffice", "StudentInLibraryChat", "NetBar", "Cat" })
            Assert.DoesNotContain(elsewhere, Buttons);

        // No place shows the loan office or savings to a blacklisted player. GoLoan leaves the
        // player in the supermarket with the blacklist caution.
        foreach (string place in new[] { "GoCityMap", "GoNetBar", "GoLibrary", "GoSuperMarket", "GoLoan" })
        {
            Click("Map", place);
            Assert.DoesNotContain("LoanOffice", Buttons);
            Assert.DoesNotContain("ShowSaving", Buttons);
        }
        Assert.StartsWith("[SuperMarket]\n", Screen);
        Assert.Contains("CautionText: 你已是黑名单！\n", Screen);
    }
}
