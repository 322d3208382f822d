/*
 * Holds the player's money and rent in PlayerPrefs, seeding defaults on first start: 800 money,
 * 3000 rent and a 20% rent rise. Every money change goes through SetMoney, which stores the new
 * total, raises the game-over flag below zero, checks money achievements and starts a count
 * animation that ShowText plays through MoneyScroll. Each frame Update also charges rent on every
 * 30th day, raises it by the stored rate and warns five days ahead. Warnings appear on the Caution
 * object after a delay, through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoneyProperty : MonoBehaviour
{
    public const string Money = "Money";
    public const string Rent = "Rent";
    public const string ifPayRent = "ifPayRent";
    public const string ifPayCaution = "ifPayCaution";
    public const string RentIncreaseRate = "RentIncreaseRate";
    public const string ShortSavingMoney = "ShortSavingMoney";
    public const string ShortSavingDay = "ShortSavingDay";
    public const string LongSavingMoney = "LongSavingMoney";
    public const string LongSavingDay = "LongSavingDay";
    public static double ShortSavingRate = 0.06;
    public static double LongSavingRate = 0.2;
    public static int shortSavingDay = 20;
    public static int longSavingDay = 60;


    public Text MoneyText;
    public Text RentText;
    public Text RentRateText;
    /// <summary>
    /// Animation state: while ifChange is true, MoneyBefore is the displayed amount moving toward
    /// MoneyAfter.
    /// </summary>
    float MoneyBefore;
    float MoneyAfter;
    bool ifChange;
    
    
    public GameObject Caution;


    // Start is called before the first frame update
    void Start()
    {
        InitialMoney();
        MoneyBefore = GetMoney();
        MoneyAfter = MoneyBefore;
    }

    // Update is called once per frame
    void Update()
    {
        ShowText();
        PayAndChangeRent();
        PayCaution();
    }
    
    private void InitialMoney(){
        if (!PlayerPrefs.HasKey(Money))
        {
            PlayerPrefs.SetInt(Money, 800);
        }
        if (!PlayerPrefs.HasKey(Rent))
        {
            PlayerPrefs.SetInt(Rent, 3000);
        }
        if (!PlayerPrefs.HasKey(ifPayRent))
        {
            PlayerPrefs.SetInt(ifPayRent, 1);
        }
        if (!PlayerPrefs.HasKey(ifPayCaution))
        {
            PlayerPrefs.SetInt(ifPayCaution, 1);
        }
        if (!PlayerPrefs.HasKey(RentIncreaseRate))
        {
            PlayerPrefs.SetInt(RentIncreaseRate, 20);
        }
    }

    private void ShowText()
    {
        string MoneyStr = "￥" + GetMoney().ToString();
        string RentStr = "房租" + GetRent();
        string RentRateStr = "+" + GetRentIncreaseRate() + "%";
        
        // While the animation runs, MoneyScroll owns MoneyText, so the stored total is not written
        // to it directly.
        if(ifChange){
            MoneyScroll();
        }else{
            MoneyText.text = MoneyStr;
        }
        RentText.text = RentStr;
        RentRateText.text = RentRateStr;
    }

    
    
    //get，set
    public static int GetMoney()
    {
        return PlayerPrefs.GetInt(Money);
    }
    
    public static int GetRentIncreaseRate()
    {
        return PlayerPrefs.GetInt(RentIncreaseRate);
    }

    public static void SetRentIncreaseRate(int value){
        PlayerPrefs.SetInt(RentIncreaseRate, value);
    }
    
    public static int GetRent()
    {
        return PlayerPrefs.GetInt(Rent);
    }

    public static void SetRent(int value)
    {
        PlayerPrefs.SetInt(Rent, value);
        
        RentAchievement(value);

    }

    public static int GetifPayRent()
    {
        return PlayerPrefs.GetInt(ifPayRent);
    }

    public static void SetifPayRent(int value)
    {
        PlayerPrefs.SetInt(ifPayRent, value);
    }

    public static int GetifPayCaution()
    {
        return PlayerPrefs.GetInt(ifPayCaution);
    }

    public static void SetifPayCaution(int value)
    {
        PlayerPrefs.SetInt(ifPayCaution, value);
    }
    
    //为什么保持获得money瞬时量，不直接getSet集中处理？ 因为未来可能需要写一些让money突然增加，减少的功能。

    public void SetMoney(int money){ //进出钱需要用setmoney，不能直接PlayerPrefs.
        int moneyBeforeTemp = GetMoney();
        // money is a signed delta. With 800 stored, SetMoney(-3000) stores -2200, sets the
        // "GameOver" flag to 1 and animates the display from 800 to -2200.
        int moneyAfterTemp = moneyBeforeTemp + money;
        MoneyBefore = moneyBeforeTemp;
        MoneyAfter = moneyAfterTemp;
        ifChange = true;


        if(moneyAfterTemp < 0){
            print("GameOver");
            PlayerPrefs.SetInt(GameOver.GameOverKey, 1);
        }
        PlayerPrefs.SetInt(Money, moneyAfterTemp);
        print("MoneyAfter" + MoneyAfter);
        MoneyAchievement();
    }
    

    private void MoneyScroll(){
        // Each frame moves deltaTime × 2 of the remaining gap and snaps once within 0.5, so the
        // counter settles on the exact value and the animation ends.
        MoneyBefore = Mathf.Lerp(MoneyBefore, MoneyAfter , Time.deltaTime * 2);
        if(System.Math.Abs(MoneyBefore - MoneyAfter) < 0.5f){
            MoneyBefore = MoneyAfter;
            ifChange = false;
        }
        MoneyText.text = "￥" + ((int)MoneyBefore).ToString();
    }

    private void PayAndChangeRent(){
        int days = DayTimeWeek.GetDay();
        int RentTemp = GetRent();
        int rateTemp = GetRentIncreaseRate();
        float rate = rateTemp / 100f;
        print("上涨了" + rate);
        // This runs every frame. Setting ifPayRent to 0 afterwards stops the charge repeating on
        // later frames of the same day, and it fires again only once something sets the flag back
        // to 1. For example, 3000 rent at 20% is charged, then becomes 3600.
        if (days%30 == 0 && days >0 && GetifPayRent() == 1){
            SetMoney(-RentTemp);
            StartCoroutine(WaitCaution(2, "房租上涨了" + rateTemp + "%!"));
            RentTemp =(int)(RentTemp*(1+rate));
            print(RentTemp);
            SetRent(RentTemp);
            SetifPayRent(0);
        }
    }

    private void PayCaution(){
        int days = DayTimeWeek.GetDay();
        // Fires on day 25, 55, 85 and so on, five days before rent falls due. ifPayCaution
        // likewise limits it to once until it is reset.
        if (days%30 == 25 && GetifPayCaution() == 1){
            StartCoroutine(WaitCaution(3, "马上要付房租了！"));
            SetifPayCaution(0);
        }
    }

    private IEnumerator WaitCaution(int wait, string cautionText){
        // WaitForSeconds uses scaled time, so the warning waits longer, or never appears, while
        // Time.timeScale is reduced or zero.
        yield return new WaitForSeconds(wait);
        CautionCanvas.ShowCaution(Caution, cautionText);
    }

    private void Test(){
        PlayerPrefs.SetString("Week", DayTimeWeek.Weeks[6]);
        PlayerPrefs.SetInt("Time_H", 20);
        PlayerPrefs.SetInt("Day", 20);
        PlayerPrefs.SetInt("Alone", 12);
        PlayerPrefs.SetInt("Action", 100);
    }

    private void MoneyAchievement()
    {
        int money = GetMoney();
        // The thresholds are cumulative, so at 150000 both "Money1" and "Money2" are marked. Each
        // call while above a threshold rewrites the achievement file again.
        if (money >= 10000)
        {
            FileOperate.ChangeAchievementKey("Money1");
        }
        if (money >= 100000)
        {
            FileOperate.ChangeAchievementKey("Money2");
        }
        if(money >= 1000000)
        {
            FileOperate.ChangeAchievementKey("Money3");
        }
    }

    private static void RentAchievement(int rent){
        // This is called from SetRent, so rent reaching 50000 through the repeated 20% increases
        // marks "Rent1".
        if (rent >= 50000){
            FileOperate.ChangeAchievementKey("Rent1");
        }
    }
}
