/*
 * Tracks the live-stream count and fan total in PlayerPrefs and derives stream income from fans
 * and the "Music" and "Cham" properties. Update refreshes the displayed price range and ranking,
 * then sets the static priceRate from the hour. Because priceRate is static, LivePrice uses
 * whatever rate the most recent Update stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiveAndFans : MonoBehaviour
{
    public const string LiveTimes = "LiveTimes";
    public const string FansAmount = "FansAmount";
    public Text FansAmountText;
    public Text PriceText;
    public Text RankingText;
    private static float minRate = 0.01f;
    private static float maxRate = 0.06f;
    private static float priceRate = 1;
    private static float liveTimeForFansRateReduce = 0.05f;
    private static float musicRate = 0.5f;


    // Start is called before the first frame update
    void Start()
    {
        Initial();
    }

    // Update is called once per frame
    void Update()
    {
        ShowText();
        PriceRateForTime();
    }

    private void Initial()
    {
        if(!PlayerPrefs.HasKey(LiveTimes))
        {
            PlayerPrefs.SetInt(LiveTimes, 0);
        }
        if(!PlayerPrefs.HasKey(FansAmount))
        {
            PlayerPrefs.SetInt(FansAmount, 0);
        }
    }

    public static int Get(string key)
    {

        return PlayerPrefs.GetInt(key);

    }

    public static void SetLiveTimes()
    {
        int LiveT = Get(LiveTimes);
        LiveT++;
        PlayerPrefs.SetInt(LiveTimes, LiveT);
    }

    public static void SetFansAmount()  //每次直播减少5%的涨幅，最多减少90%
    {
        // For example, after 4 streams the cut is 0.2, so gains are multiplied by 0.8. From 18
        // streams on, the cut is capped at 0.9 and gains keep 10%.
        float roomReduceRate = Get(LiveTimes) * liveTimeForFansRateReduce;
        if (roomReduceRate>=0.9f){
            roomReduceRate = 0.9f;
        }
        roomReduceRate = 1 - roomReduceRate;


        int oldFansAmount = Get(FansAmount);
        int fansAmountMusic = (int)(Property.Get("Music") * musicRate);
        int fansAmountCham = (int)(Property.Get("Cham") * 0.5f);
        // For example, Music 100 and Cham 60 give 50 + 30 = 80, and times 0.8 that is 64 new fans.
        // Negative properties can lower the total, which is floored at 0.
        int newFansAmount = oldFansAmount + (int)((fansAmountMusic + fansAmountCham) * roomReduceRate);
        if (newFansAmount < 0)
        {
            newFansAmount = 0;
        }
        PlayerPrefs.SetInt(FansAmount, newFansAmount);
        
        // Above 500000 fans counts as first place.
        if (newFansAmount > 500000){//达到人气排名第一
            FileOperate.ChangeAchievementKey("LiveRank0");
        }
    }

    private void ShowText()
    {
        int fansAmount = Get(FansAmount);
        FansAmountText.text = fansAmount.ToString();
        int musicProperty = Property.Get("Music");
        int chamProperty = Property.Get("Cham");
        // The bounds use LivePrice's formula with both random factors at their limits. With 1000
        // fans, Music 100, Cham 60 and priceRate 1, min is 10 + 110 × 0.03 = 13.3, giving 13, and
        // max is 60 + 110 × 0.18 = 79.8, giving 79.
        int priceMin = (int)(((fansAmount * minRate) + (musicProperty*musicRate + chamProperty) * minRate*3) * priceRate);
        int priceMax = (int)(((fansAmount * maxRate) + (musicProperty*musicRate + chamProperty) * maxRate*3) * priceRate);

        if (priceMin <= 0)
        {
            priceMin = 0;
        }
        if (priceMax <= 0)
        {
            priceMax = 0;
        }
        PriceText.text = priceMin.ToString() + "~" + priceMax.ToString();

        if (fansAmount > 0)
        {
            // Rank is 500000 divided by fans, at least 1, so 500 fans gives 1000 and fewer shows
            // "1000+".
            int rank = System.Math.Max(1, 500000 / fansAmount);
            if (rank > 1000)
            {
                RankingText.text = "排名：1000+";
            }
            else
            {
                RankingText.text = "排名：" + rank;
            }
        }
        else
        {
            RankingText.text = "排名：1000+";
        }
    }

    public static int LivePrice()
    {
        float rand1 = Random.Range(minRate, maxRate);
        // rand2 is scaled by 3 to match the minRate*3 and maxRate*3 factors used for the range
        // shown by ShowText.
        float rand2 = Random.Range(minRate, maxRate)*3;
        int fansAmount = Get(FansAmount);
        int musicProperty = Property.Get("Music");
        int chamProperty = Property.Get("Cham");
        int price = (int)(((fansAmount * rand1) + (musicProperty*musicRate + chamProperty) * rand2) * priceRate);
        if (price < 0)
        {
            price = 0;
        }
        return price;
    }

    private void PriceRateForTime(){
        int nowTime = DayTimeWeek.GetTime_H();
        // Hours outside 0–23 match no band and keep the previous rate.
        if (nowTime>=18 && nowTime <24){
            priceRate = 1;
        }else if (nowTime >= 12 && nowTime <18){
            priceRate = 0.8f;
        }else if (nowTime >= 6 && nowTime <12){
            priceRate = 0.5f;
        }else if (nowTime >= 0 && nowTime < 6){
            priceRate = 0.3f;
        }
        print(priceRate);
    }

}
