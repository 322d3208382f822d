/*
 * Tracks game development as PlayerPrefs values. Every frame it recomputes development ability
 * from intelligence and one character's feeling, shows ability and progress, and swaps the develop
 * button for the publish button once progress reaches 100. Static helpers let other scripts add
 * ability to progress, reset it, count finished games and work out sale money. Sale money uses an
 * intelligence value saved when progress first reached 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class Develop : MonoBehaviour
{
    public const string DevelopAbility = "DevelopAbility";
    public const string SoldMoney = "SoldMoney";
    public const string DevelopProGress = "DevelopProGress";
    public const string DevelopedGameAmount = "DevelopedGameAmount";
    public const string IntelligenceForPublish = "IntelligenceForPublish";
    public const string IfRecordIntelligence = "IfRecordIntelligence";

    public Text DevelopAbilityText, DevelopProGressText;
    public GameObject DevelopBtn, PublishBtn;

    // Start is called before the first frame update
    void Start()
    {
        Initial();
    }

    // Update is called once per frame
    void Update()
    {
        ShowText();
        Progress();
        SetAbility();
    }

    void Initial()
    {
        // A new save starts at ability 5, base sale money 800, zero progress, and the
        // save-intelligence switch set to 1.
        if (!PlayerPrefs.HasKey(DevelopAbility))
        {
            PlayerPrefs.SetInt(DevelopAbility, 5);
        }
        if (!PlayerPrefs.HasKey(SoldMoney))
        {
            PlayerPrefs.SetInt(SoldMoney, 800);
        }
        if (!PlayerPrefs.HasKey(DevelopProGress))
        {
            PlayerPrefs.SetInt(DevelopProGress, 0);
        }
        if (!PlayerPrefs.HasKey(DevelopedGameAmount))
        {
            PlayerPrefs.SetInt(DevelopedGameAmount, 0);
        }
        if (!PlayerPrefs.HasKey(IntelligenceForPublish))
        {
            PlayerPrefs.SetInt(IntelligenceForPublish, 0);
        }
        if (!PlayerPrefs.HasKey(IfRecordIntelligence))
        {
            PlayerPrefs.SetInt(IfRecordIntelligence, 1);
        }
    }

    public static void SetGameAmount()
    {
        int temp_Amount = Get(DevelopedGameAmount);
        temp_Amount += 1;
        PlayerPrefs.SetInt(DevelopedGameAmount, temp_Amount);
    }

    void SetAbility()
    {
        // Ability is 5 plus two tiers of 0 to 5 each, so it ranges from 5 to 15. Intelligence 180
        // (tier 3) and feeling 65 (tier 2) give 10. Update rewrites it every frame, so any value
        // set elsewhere is replaced.
        int intelligenceForDevelop = IntelligenceForDevelop();
        int aSongForDevelop = ASongForDevelop();
        PlayerPrefs.SetInt(DevelopAbility, 5 + intelligenceForDevelop + aSongForDevelop);
    }
    public static void SetProgress()
    {
        // Each call adds the current ability, so at ability 10 it takes ten calls to reach 100.
        int ability = Get(DevelopAbility);
        int progress = Get(DevelopProGress);
        PlayerPrefs.SetInt(DevelopProGress, ability + progress);
    }
    public static void SetProgressToZero()
    {
        PlayerPrefs.SetInt(DevelopProGress, 0);
    }
    public static int Get(string key)
    {
        return PlayerPrefs.GetInt(key);
    }
    public static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    int IntelligenceForDevelop()
    {
        // Any value below 50, negatives included, falls through to 0.
        int itelligence = Property.Get("Itelligence");
        if (itelligence >= 50 && itelligence < 100)
        {
            return 1;
        }
        if (itelligence >= 100 && itelligence < 175)
        {
            return 2;
        }
        if (itelligence >= 175 && itelligence < 250)
        {
            return 3;
        }
        if (itelligence >= 250 && itelligence < 350)
        {
            return 4;
        }
        if (itelligence >= 350)
        {
            return 5;
        }
        return 0;
    }
    int ASongForDevelop()
    {
        int feelingASong = Feeling.Get("Feeling_ASong");
        if (feelingASong >= 50 && feelingASong < 60)
        {
            return 1;
        }
        if (feelingASong >= 60 && feelingASong < 70)
        {
            return 2;
        }
        if (feelingASong >= 70 && feelingASong < 80)
        {
            return 3;
        }
        if (feelingASong >= 80 && feelingASong < 90)
        {
            return 4;
        }
        if (feelingASong >= 90)
        {
            return 5;
        }
        return 0;
    }

    void ShowText()
    {
        int ability = Get(DevelopAbility);
        int progress = Get(DevelopProGress);
        DevelopAbilityText.text = "+" + ability + "%";
        DevelopProGressText.text = progress + "%";
    }
    void Progress()
    {
        // Intelligence is saved once each time progress reaches 100. At 100 or more the code
        // copies the "Itelligence" PlayerPrefs value and sets the switch to 0; any frame below 100
        // sets it back to 1 for the next game.
        if (Get(DevelopProGress) >= 100)
        {
            DevelopBtn.SetActive(false);
            PublishBtn.SetActive(true);

            if (Get(IfRecordIntelligence) == 1)
            {
                Set(IntelligenceForPublish, Get("Itelligence"));
                Set(IfRecordIntelligence, 0);
            }
        }
        else
        {
            DevelopBtn.SetActive(true);
            PublishBtn.SetActive(false);
            Set(IfRecordIntelligence, 1);
        }
    }

    public static int SoldMoneyAll()
    {
        int intelligenceForPublish = Get(IntelligenceForPublish);
        print(intelligenceForPublish);
        float temp_soldRate = Feeling.GameSoldMoneyRate();
        int soldMoney = Get(SoldMoney);
        float temp_ran = UnityEngine.Random.Range(0.8f, 1.2f);

        // Sale money is (base + saved intelligence) × GameSoldMoneyRate × a random factor from 0.8
        // to 1.2, cut down to a whole number: (800 + 120) × 1.0 × 1.1 gives 1012.
        return (int)((soldMoney + intelligenceForPublish) * temp_soldRate * temp_ran);
    }
}
