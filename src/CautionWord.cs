/*
 * Holds fixed Chinese message strings as compile-time constants, covering lack of stamina, money
 * or stats, closed places, wrong times, rent, health and pet warnings.
 */
using UnityEngine;

public class CautionWord
{
    public const string NotOpen = "未营业！";
    public const string NotEnoughAction = "没有力气做这个！";
    public const string NotEnoughMoney = "你太穷了！";
    /// <summary>
    /// The Need texts name the required stat but give no amount.
    /// </summary>
    public const string NeedIntelli = "需要智慧";
    public const string NeedStrengh = "需要力量";
    public const string NeedClean = "需要干净";
    public const string NeedHome = "需要宅";
    public const string NeedCham = "需要魅力";
    public const string NeedWine = "需要酒量";
    public const string NeedMusic = "需要音乐";
    public const string NotEnoughHealthy = "需要健康";
    public const string NotInTime = "时间未到！";

    public const string NeedFeeling = "需要好感度";
    public const string NeedGame = "需要完成一款游戏!";
    public const string RentIncrease = "房租上涨了";
    public const string NeedRent = "马上要付房租了！";
    /// <summary>
    /// LivePrice and SellAmount are unfinished phrases that read as prefixes for an amount appended
    /// after them.
    /// </summary>
    public const string LivePrice = "这次直播获得礼物";
    public const string LowClean = "你太脏辣！小心身体！";
    public const string LowHealthy = "你太不健康了！小心身体！";
    public const string LateSleep = "你应该很困啦！小心身体！";
    public const string RentRateDown = "房租上涨利率下降了！";
    public const string CannotGoLoan = "你已是黑名单！";
    public const string BodyGuardMoney = "老大奖赏了你";
    public const string NotEnoughDurable = "耐久不足！请去超市购买！";
    public const string SellAmount = "你今天卖出了";
    public const string CatWantEat = "小黑要饿死了！";
    public const string ShitCleanLow = "猫砂太臭了！小黑貌似不太乐意！";
    public const string NoCloth = "也许可以买几件新衣服给女友！";
    /// <summary>
    /// Because these are const, their values are copied into each using assembly at compile time.
    /// </summary>
    public const string NoBag = "也许可以买个新包给女友！";
}
