/*
 * Keeps PlayerPrefs durability counters for household items. Each component instance shows one
 * counter, chosen by durableKey, after a label. Static helpers let other scripts lower, raise or
 * check any counter by its key.
 */
using UnityEngine;
using UnityEngine.UI;
public class Durable : MonoBehaviour
{
    public Text DurableText;
    public string durableText;
    /// <summary>
    /// PlayerPrefs key whose value this instance shows; durableText is the label placed before the
    /// number.
    /// </summary>
    public string durableKey;

    public const string FoodDurable = "FoodDurable";
    public const string BedDurable = "BedDurable";
    public const string MobileDurable = "MobileDurable";
    public const string ComputerDurable = "ComputerDurable";
    public const string CatFoodDurable = "CatFoodDurable";
    public const string WineDurable = "WineDurable";
    public const string GuitarDurable = "GuitarDurable";
    public const string ShowerDurable = "ShowerDurable";
    public const string ToothPasteDurable = "ToothPasteDurable";
    public const string DumbbellDurable = "DumbbellDurable";
    public const string TreadmillDurable = "TreadmillDurable";
    public const string ComicBookDurable = "ComicBookDurable";
    public const string MusicBookDurable = "MusicBookDurable";
    public const string CodingBookDurable = "CodingBookDurable";
    public const string BasketBallDurable = "BasketBallDurable";
    public const string ClothDurable = "ClothDurable";
    public const string WomenBagDurable = "WomenBagDurable";

    void Start()
    {
        InitialKey();
    }

    //初始化键
    void InitialKey()
    {
        // Gives fifteen counters their starting values, only for keys not yet saved. ClothDurable
        // and WomenBagDurable get no default here, so they read as 0 until something writes them.
        if (!PlayerPrefs.HasKey(FoodDurable))
        {
            PlayerPrefs.SetInt(FoodDurable, 1);
        }
        if (!PlayerPrefs.HasKey(BedDurable))
        {
            PlayerPrefs.SetInt(BedDurable, 110);
        }
        if (!PlayerPrefs.HasKey(MobileDurable))
        {
            PlayerPrefs.SetInt(MobileDurable, 60);
        }
        if (!PlayerPrefs.HasKey(ComputerDurable))
        {
            PlayerPrefs.SetInt(ComputerDurable, 110);
        }
        if (!PlayerPrefs.HasKey(CatFoodDurable))
        {
            PlayerPrefs.SetInt(CatFoodDurable, 0);
        }
        if (!PlayerPrefs.HasKey(WineDurable))
        {
            PlayerPrefs.SetInt(WineDurable, 3);
        }
        if (!PlayerPrefs.HasKey(GuitarDurable))
        {
            PlayerPrefs.SetInt(GuitarDurable, 60);
        }
        if (!PlayerPrefs.HasKey(ShowerDurable))
        {
            PlayerPrefs.SetInt(ShowerDurable, 20);
        }
        if (!PlayerPrefs.HasKey(ToothPasteDurable))
        {
            PlayerPrefs.SetInt(ToothPasteDurable, 20);
        }
        if (!PlayerPrefs.HasKey(DumbbellDurable))
        {
            PlayerPrefs.SetInt(DumbbellDurable, 90);
        }
        if (!PlayerPrefs.HasKey(TreadmillDurable))
        {
            PlayerPrefs.SetInt(TreadmillDurable, 90);
        }
        if (!PlayerPrefs.HasKey(ComicBookDurable))
        {
            PlayerPrefs.SetInt(ComicBookDurable, 20);
        }
        if (!PlayerPrefs.HasKey(MusicBookDurable))
        {
            PlayerPrefs.SetInt(MusicBookDurable, 25);
        }
        if (!PlayerPrefs.HasKey(CodingBookDurable))
        {
            PlayerPrefs.SetInt(CodingBookDurable, 25);
        }
        if (!PlayerPrefs.HasKey(BasketBallDurable))
        {
            PlayerPrefs.SetInt(BasketBallDurable, 40);
        }
    }


    void Update()
    {
        // Runs every frame, so changes made through the static helpers show up without this
        // component being told.
        DurableText.text = durableText + PlayerPrefs.GetInt(durableKey).ToString();
    }

    public static void SetDurableReduce(string key)
    {
        // Lowers the value by one with no lower limit, so callers that need to stop at 0 check the
        // value first.
        int getValue = PlayerPrefs.GetInt(key);
        PlayerPrefs.SetInt(key, getValue - 1);
    }
    public static void SetDurableAdd(string key, int value_after)
    {
        // value_after is added to the current value, so a negative value subtracts.
        int getValue = PlayerPrefs.GetInt(key);
        PlayerPrefs.SetInt(key, getValue + value_after);
    }

    //适用于耐久体系
    public static bool IfHaveDurable(string key, GameObject Caution)
    {
        // Returns true, and shows the restock warning, when the item is used up (0 or below);
        // false means some durability is left.
        if (PlayerPrefs.GetInt(key) <= 0)
        {
            CautionCanvas.ShowCaution(Caution, "耐久不足！请去超市购买！");
            return true;
        }
        else
        {
            return false;
        }
    }
}
