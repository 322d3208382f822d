/*
 * Keeps the player's stats as PlayerPrefs integers under the key constants below. Start seeds
 * Action, MaxAction, Healthy, Clean and ShitClean with 100 when missing, draws the labels, and
 * copies stored GameComment entries into a shared dictionary. Get is a static read. Set is the
 * write path: it clamps the new value by key, flags game over, spawns a floating change label,
 * recomputes Cham from other stats, checks achievements and redraws the labels, in that order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Property : MonoBehaviour
{    
    //总属性
    public const string Strength = "Strength";// 力量
    /// <summary>
    /// The stored key string differs from the constant's name. Saved data uses the string, and
    /// every access goes through this constant.
    /// </summary>
    public const string Intelligence = "Itelligence";// 智慧
    public const string Cham = "Cham";// 魅力
    public const string Wine = "Wine";// 酒量
    // 个人属性
    public const string Home = "Home"; //宅
    public const string Music = "Music";// 音乐
    public const string Alone = "Alone"; //孤独感
    public const string Action = "Action"; //行动力
    public const string MaxAction = "MaxAction";
    public const string Healthy = "Healthy"; //健康
    public const string Clean = "Clean"; //干净程度
    public const string ShitClean = "ShitClean"; //猫砂干净程度
    
    public const string GoodBodyAchievement = "GoodBodyAchievement";
    public Text StrengthText;
    public Text IntelligenceText;
    public Text ChamText;
    public Text WineText;
    public Text HomeText;
    public Text MusicText;
    public Text AloneText;
    public Text ActionText;
    public Text HealthyText;
    public Text CleanText;
    public Text ShitCleanText;

    public GameObject PropertyScrollText;
    public GameObject Canvas;

    public GameObject CautionCanvas_Go;

    /// <summary>
    /// Upper limit for MaxAction, enforced in Set.
    /// </summary>
    private int maxAction = 120;

	// Use this for initialization
	void Start ()
    {
        InitialProperty();
        ShowText();
        InitialDic();
	}

    void InitialDic()
    {
        // Reads GameComment0, GameComment1 and so on, stopping at the first missing index, so any
        // entry after a gap is not loaded. Keys already in the dictionary keep their existing
        // value.
        int index = 0;
        while (true)
        {
            string key = "GameComment" + index.ToString();
            if(PlayerPrefs.HasKey(key))
            {
                int value = PlayerPrefs.GetInt(key);
                if(GameComment.CommentIndexForHomeProp.ContainsKey(key))
                {
                    //Nothing.
                }
                else
                {
                    GameComment.CommentIndexForHomeProp.Add(key, value);
                }

                index++;
            }
            else
            {
                break;
            }
        }        
    }

    void InitialProperty()
    {
        if (!PlayerPrefs.HasKey(Action))
        {
            PlayerPrefs.SetInt(Action, 100);
        }
        if (!PlayerPrefs.HasKey(MaxAction))
        {
            PlayerPrefs.SetInt(MaxAction, 100);
        }
        if (!PlayerPrefs.HasKey(Healthy))
        {
            PlayerPrefs.SetInt(Healthy, 100);
        }
        if (!PlayerPrefs.HasKey(Clean))
        {
            PlayerPrefs.SetInt(Clean, 100);
        }
        if (!PlayerPrefs.HasKey(ShitClean))
        {
            PlayerPrefs.SetInt(ShitClean, 100);
        }
    }
    void ShowText()
    {
		int healthy = PlayerPrefs.GetInt(Healthy);
		int clean = PlayerPrefs.GetInt(Clean);
		int shitClean = PlayerPrefs.GetInt(ShitClean);

        StrengthText.text = PlayerPrefs.GetInt(Strength).ToString();
        IntelligenceText.text = PlayerPrefs.GetInt(Intelligence).ToString();
        ChamText.text = PlayerPrefs.GetInt(Cham).ToString();
        WineText.text = PlayerPrefs.GetInt(Wine).ToString();
        HomeText.text = PlayerPrefs.GetInt(Home).ToString();
        MusicText.text = PlayerPrefs.GetInt(Music).ToString();
        AloneText.text = PlayerPrefs.GetInt(Alone).ToString();
        ActionText.text = PlayerPrefs.GetInt(Action).ToString();
		HealthyText.text = healthy.ToString();

        // ShitCleanText is optional here, while the other labels are used without a check.
        if(ShitCleanText)
        {
            ShitCleanText.text = "猫砂干净值:" + shitClean.ToString();
            if(shitClean>0)
            {
                // Dark gray for a positive litter value, red at 0 or below.
                ShitCleanText.color = new Color32(33,33,33,255);
            }
            else
            {
                ShitCleanText.color = Color.red;
            }
        }

		// Health above 50 is white, 20 to 50 is yellow, and below 20 is red.
		if(healthy > 50)
		{
			HealthyText.color = Color.white;
		}
		else if(healthy >= 20 && healthy <= 50)
		{
			HealthyText.color = Color.yellow;
		}
		else if(healthy < 20)
		{
			HealthyText.color = Color.red;
		}

		CleanText.text = clean.ToString ();

		if(clean > 0)
		{
			CleanText.color = Color.white;
		}
		else if(clean <= 0)
		{
			CleanText.color = Color.red;
		}
    }
    public static int Get(string property)
    {
        return PlayerPrefs.GetInt(property);
    }
    /// <summary>
    /// Adds value to the stored stat rather than replacing it.
    /// </summary>
    public void Set(string property,int value)
    {
        int propertyValue = Get(property);

        // Healthy, Clean and ShitClean stop at 100 when a sum would pass 100. Action instead
        // clamps to MaxAction: with MaxAction 110 and Action 95, adding 10 stores 105 and adding
        // 20 stores 110.
        if(property == Action || property == Healthy || property == Clean || property == ShitClean)
        {
            if(propertyValue + value > 100)
            {
                if(property == Action)
                {
                    int max = Get(MaxAction);
                    if(propertyValue + value >= max)
                    {
                        PlayerPrefs.SetInt(property, max);
                    }
                    else
                    {
                        PlayerPrefs.SetInt(property, propertyValue + value);
                    }
                }
                else
                {
                    PlayerPrefs.SetInt(property, 100);
                }
            }
            else if(propertyValue + value <0)
            {
                // Clean and ShitClean may go negative, while Action and Healthy stop at 0.
                if(property == Clean || property == ShitClean)
                {
                    PlayerPrefs.SetInt(property, propertyValue + value);
                }
                else
                {
                    PlayerPrefs.SetInt(property, 0);
                }                
            }
            else
            {
                PlayerPrefs.SetInt(property, propertyValue + value);
            }
        }

        // These stats floor at 0 with no upper limit, except MaxAction. A change that would take
        // MaxAction past 120 is dropped whole, so 115 plus 10 leaves 115.
        if(property == Strength || property == Intelligence || property == Cham || property == Wine || 
            property == Home || property == Music || property == MaxAction || property == Alone)
        {
            if(propertyValue + value <0)
            {
                PlayerPrefs.SetInt(property, 0);
            }
            else
            {
                if(property == MaxAction && propertyValue + value > maxAction)
                {
                    //Nothing
                }
                else
                {
                    PlayerPrefs.SetInt(property, propertyValue + value);
                }                  
            }
        }
        

        // These steps run for every key, including one in neither list, which is not written and
        // gets a floating label with an empty name. The label shows the requested change, not the
        // stored one: Healthy at 95 plus 10 shows +10 though the value rose by 5.
        NoHealthy();
        PropertyScroll(property, value);
        ChamRelation();
        
        PropertyAchievement();
        HealthyAchievement();

        ShowText();  
    }

    void PropertyScroll(string property,int value)
    {
        string propertyName = string.Empty ;

        switch(property)
        {
            case Strength:
                propertyName = "力量";
                break;
            case Intelligence:
                propertyName = "智慧";
                break;
            case Cham:
                propertyName = "魅力";
                break;
            case Wine:
                propertyName = "酒量";
                break;
            case Home:
                propertyName = "宅";
                break;
            case Music:
                propertyName = "音乐";
                break;
            case Alone:
                propertyName = "孤独";
                break;
            case Action:
                propertyName = "体力";
                break;
            case Healthy:
                propertyName = "健康";
                break;
            case Clean:
                propertyName = "干净";
                break;
            case ShitClean:
                propertyName = "猫砂干净";
                break;
            case MaxAction:
                propertyName = "最大体力";
                break;
        }

        // Each new label is placed 25 units lower for every label currently active with the tag,
        // so with two on screen it sits at y -50.
        int index = GameObject.FindGameObjectsWithTag("PropertyScrollText").Length;
        GameObject go = Instantiate(PropertyScrollText, Canvas.transform);
        go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -25 * index);

        print(propertyName + "+" + value);
        if(value >= 0 )
        {
            go.GetComponent<Text>().text = propertyName + "+" + value;
        }
        else
        {
            // Losses are shown in green and use the number's own minus sign, so the text is the
            // name followed by, for example, -5.
            go.GetComponent<Text>().color = Color.green;
            go.GetComponent<Text>().text = propertyName + value;
        }
    }

    /// <summary>
    /// Cham is overwritten here on every Set, so any change made to Cham directly is replaced.
    /// </summary>
    void ChamRelation()
    {
        int strength = Get(Strength);
        int intelligence = Get(Intelligence);
        int home = Get(Home);
        int clean = Get(Clean);

        // ex is strength plus intelligence minus home. The clean factor is clean divided by 10,
        // truncated toward zero, then limited to -1 to 1. For example, strength 50, intelligence
        // 40 and home 20 give ex 70; clean 100 gives Cham 70, clean 9 gives 0, and clean -15 gives
        // -70.
        int ex = strength + intelligence - home;

        int dirty = clean / 10;
        // When both ex and clean are negative, the factor becomes 1, so Cham keeps ex's negative
        // sign instead of flipping it: ex -20 with clean -15 gives -20.
        if(ex<0 && clean<0)
        {
            dirty = 1;
        }
        if(dirty >1)
        {
            dirty = 1;
        }else if(dirty <-1)
        {
            dirty = -1;
        }

        PlayerPrefs.SetInt(Cham, ex * dirty);
    }

    void PropertyAchievement()
    {
        int strength = Get(Strength);
        int intelligence = Get(Intelligence);
        int cham = Get(Cham);
        int wine = Get(Wine);
        int home = Get(Home);
        int music = Get(Music);
        int clean = Get(Clean);
        
        // Each check runs on every Set while its threshold holds, so the key is set again on each
        // call.
        if(strength >= 500)
        {
            FileOperate.ChangeAchievementKey("Strength1");
        }

        if(intelligence >= 500)
        {
            FileOperate.ChangeAchievementKey("Intell1");
        }

        if(cham <= -500)
        {
            FileOperate.ChangeAchievementKey("Cham1");
        }

        if(cham >= 500)
        {
            FileOperate.ChangeAchievementKey("Cham2");
        }

        if(wine >= 300)
        {
            FileOperate.ChangeAchievementKey("Wine1");
        }

        if(home >= 500)
        {
            FileOperate.ChangeAchievementKey("Home1");
        }

        if(music >= 500)
        {
            FileOperate.ChangeAchievementKey("Music1");
        }

        if(strength >= 1000 && intelligence >= 1000 && cham >= 1000 && wine >= 1000 && home >= 1000 && music >= 1000)
        {
            FileOperate.ChangeAchievementKey("Property1");
        }

        if (strength >= 2000 && intelligence >= 2000 && cham >= 2000 && wine >= 2000 && home >= 2000 && music >= 2000)
        {
            FileOperate.ChangeAchievementKey("Property2");
        }
        
        if(clean <= -1000)
        {
            FileOperate.ChangeAchievementKey("Clean1");
        }
    }

    /// <summary>
    /// GoodBodyAchievement works as a failure marker: 1 means health dropped below 75 before day
    /// 61, and from then on this check returns at once. Otherwise the GoodBody key is set on any
    /// Set from day 61 on.
    /// </summary>
    void HealthyAchievement()
    {
        int gdachievement = Get(GoodBodyAchievement);
        if(gdachievement == 1)
        {
            return;
        }

        int healthy = Get(Healthy);
        int day = DayTimeWeek.GetDay();
        if(healthy < 75 && day < 61)
        {
            PlayerPrefs.SetInt(GoodBodyAchievement, 1);
        }
        if(day >= 61)
        {
            FileOperate.ChangeAchievementKey("GoodBody");
        }
    }

    void NoHealthy()
    {
        // Game over needs health at or below 0 and a day past the first. Set never stores Healthy
        // below 0.
        if(Get(Healthy) <= 0 && DayTimeWeek.GetDay() > 1)
        {
            PlayerPrefs.SetInt("GameOver", 1);
        }
    }
}
