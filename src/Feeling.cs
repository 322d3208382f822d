/*
 * Stores relationship values per character in PlayerPrefs and shows one of them. Set adds a delta
 * and clamps the result, then re-checks the all-feelings achievement and resets the rent increase
 * rate from the renter value. GameSoldMoneyRate turns the publisher value into a sales multiplier.
 * Each frame, the attached Text shows the value chosen by the tag of Feeling_Person.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Feeling : MonoBehaviour {

    public const string Feeling_Mother = "Feeling_Mother";
    public const string Feeling_Publisher = "Feeling_Publisher";
    public const string Feeling_Renter = "Feeling_Renter";
    public const string Feeling_Cat = "Feeling_Cat";
    public const string Feeling_ASong = "Feeling_ASong";
    public const string Feeling_AMei = "Feeling_AMei";
    public const string Feeling_Na = "Feeling_Na";
    public const string Feeling_DaSao = "Feeling_DaSao";

    /// <summary>
    /// These in-house flags hold 0 or 1 in the same PlayerPrefs store. Event writes the CatInHouse,
    /// AMeiInHouse and NaInHouse keys through PlayerPrefs directly.
    /// </summary>
    public const string CatInHouse = "CatInHouse";
    public const string AMeiInHouse = "AMeiInHouse";
    public const string NaInHouse = "NaInHouse";
    public const string CatLeaveHouse = "CatLeaveHouse";
    public const string AMeiLeaveHouse = "AMeiLeaveHouse";
    public const string NaLeaveHouse = "NaLeaveHouse";

    static Dictionary<string, int> bp;

    public GameObject Feeling_Person;


    // Update is called once per frame
    void Update()
    {
        ShowText();
    }

    /// <summary>
    /// Maps the tag of Feeling_Person to its feeling key; an unmatched tag shows 0. Needs a Text
    /// component on this GameObject.
    /// </summary>
    void ShowText()
    {
        int feeling_value = 0;
        switch (Feeling_Person.tag)
        {
            case "Mother":
                feeling_value = Get(Feeling_Mother);
                break;
            case "Publisher":
                feeling_value = Get(Feeling_Publisher);
                break;
            case "Renter":
                feeling_value = Get(Feeling_Renter);
                break;
            case "Cat":
                feeling_value = Get(Feeling_Cat);
                break;
            case "ASong":
                feeling_value = Get(Feeling_ASong);
                break;
            case "AMei":
                feeling_value = Get(Feeling_AMei);
                break;
            case "Na":
                feeling_value = Get(Feeling_Na);
                break;
            case "DaSao":
                feeling_value = Get(Feeling_DaSao);
                break;
            default:
                break;
        }
        GetComponent<Text>().text = feeling_value.ToString();
    }

    public static int Get(string feeling_key)
    {
        return PlayerPrefs.GetInt(feeling_key);
    }
    /// <summary>
    /// Adds feeling_value to the stored value, so a negative argument lowers it. Results below 0
    /// become 0. Results of 100 or more become 100, except for the cat, AMei and Na keys, which can
    /// grow past it. For example, 95 + 10 stores 100 for the mother but 105 for AMei. Every call,
    /// for any key, then runs the achievement check and the rent rate update.
    /// </summary>
    public static void Set(string feeling_key, int feeling_value)
    {
        int main_value = PlayerPrefs.GetInt(feeling_key);
        int total_value = main_value + feeling_value;
        if (total_value <= 0)
        {
            total_value = 0;
        }
        if(total_value >= 100)
        {
            if (feeling_key == Feeling_Cat || feeling_key == Feeling_AMei || feeling_key == Feeling_Na)
            {
            }
            else
            {
                total_value = 100;
            }
        }
        PlayerPrefs.SetInt(feeling_key, total_value);
        FeelingAchievement();
        RenterFeelingForRate();
    }

    /// <summary>
    /// Each tier's upper bound is inclusive, and 50 or less gives 1.0. For example, 60 gives 1.1
    /// and 75 gives 1.4; only exactly 100 gives 2.3.
    /// </summary>
    public static float GameSoldMoneyRate()
    {
        int feelingValue = Feeling.Get(Feeling_Publisher);
        float rate = 1.0f;
        if (feelingValue > 50 && feelingValue <= 60)
        {
            rate = 1.1f;
        }
        else if (feelingValue > 60 && feelingValue <= 70)
        {
            rate = 1.2f;
        }
        else if (feelingValue > 70 && feelingValue <= 80)
        {
            rate = 1.4f;
        }
        else if (feelingValue > 80 && feelingValue <= 90)
        {
            rate = 1.6f;
        }
        else if (feelingValue > 90 && feelingValue < 100)
        {
            rate = 1.9f;
        }
        else if (feelingValue == 100)
        {
            rate = 2.3f;
        }
        else
        {
            rate = 1.0f;
        }
        return rate;
    }

    /// <summary>
    /// Re-reads all eight stored values after every Set, so the achievement can unlock from a
    /// change to any of them.
    /// </summary>
    static void FeelingAchievement()
    {
        int Feeling_Mother = Feeling.Get("Feeling_Mother");
        int Feeling_Publisher = Feeling.Get("Feeling_Publisher");
        int Feeling_Renter = Feeling.Get("Feeling_Renter");
        int Feeling_Cat = Feeling.Get("Feeling_Cat");
        int Feeling_ASong = Feeling.Get("Feeling_ASong");
        int Feeling_AMei = Feeling.Get("Feeling_AMei");
        int Feeling_Na = Feeling.Get("Feeling_Na");
        int Feeling_DaSao = Feeling.Get("Feeling_DaSao");
        // The capped values need exactly 100; the uncapped cat, AMei and Na values need at least
        // 100.
        if (Feeling_Mother == 100 &&
            Feeling_Publisher == 100 &&
            Feeling_Renter == 100 &&
            Feeling_Cat >= 100 &&
            Feeling_ASong == 100 &&
            Feeling_AMei >= 100 &&
            Feeling_Na >= 100 &&
            Feeling_DaSao == 100)
        {
            FileOperate.ChangeAchievementKey("AllFeeling100");
        }
    }

    /// <summary>
    /// The ranges do not overlap, so any value of 0 or more triggers exactly one rate call: 20
    /// below 10, then 18, 16, 13 and 9, and 5 at 90 and above. For example, 45 gives 16.
    /// </summary>
    static void RenterFeelingForRate()
    {
        int feelingValue = Feeling.Get(Feeling_Renter);
        if (feelingValue >= 0 && feelingValue < 10)
        {
            MoneyProperty.SetRentIncreaseRate(20);
        }
        if (feelingValue >= 10 && feelingValue < 30)
        {
            MoneyProperty.SetRentIncreaseRate(18);
        }
        if (feelingValue >= 30 && feelingValue < 50)
        {
            MoneyProperty.SetRentIncreaseRate(16);
        }
        if (feelingValue >= 50 && feelingValue < 70)
        {
            MoneyProperty.SetRentIncreaseRate(13);
        }
        if (feelingValue >= 70 && feelingValue < 90)
        {
            MoneyProperty.SetRentIncreaseRate(9);
        }
        if (feelingValue >= 90)
        {
            MoneyProperty.SetRentIncreaseRate(5);
        }
    }
}
