/*
 * Fills the achievement panel when it opens. Each child of AllAchieveParent is one achievement,
 * and FileOperate supplies its stored unlock value; unlocked entries get their name and intro text
 * recolored. The unlocked share is written to Rate as a whole percent, and five counters read by
 * key from a second storage file are shown in brackets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementOpenBtn : MonoBehaviour {
    public GameObject AchievementPanel;
    public Transform AllAchieveParent;

    public Text Rate;
    public Text WinMoneyText;
    public Text BadCookText;
    public Text GetMotherMoneyText;
    public Text JokeText;

    public Text WorkTimeText;
    

   
    public void OpenPanel()
    {
        AchievementPanel.SetActive(true);
        ShowText();
        ShowAchievementTime();
    }

    void ShowText()
    {
        int achieveNumber = AllAchieveParent.childCount;
        print(achieveNumber);
        int unLockNumber = 0;


        List<Transform> achievementList = GetAllAchieve();
        Dictionary<Transform, int> achievementValueDic = FileOperate.ReadAllAchievementValue(FileOperate.AchievementStorageTxtPersistPath(), FileOperate.AchievementStorageTxtStreamPath(), achievementList);

        foreach (Transform achieve in achievementValueDic.Keys)
        {
            // Only a stored value of exactly 1 counts as unlocked; the entry needs AchieveName and
            // Intro children, or Find returns null and GetComponent fails.
            if (achievementValueDic[achieve] == 1)
            {
                unLockNumber++;
                 Transform AchievementName = achieve.Find("AchieveName");
                 Transform Intro = achieve.Find("Intro");
                 AchievementName.GetComponent<Text>().color = new Color(132f / 255f, 211 / 255f, 227f / 255f);
                 Intro.GetComponent<Text>().color = new Color(132f / 255f, 211 / 255f, 227f / 255f);
            }
        }

        print(unLockNumber);
        
        // Example: 3 unlocked out of 8 children gives 3.0 / 8 * 100 = 37.5, which the int cast
        // truncates to 37 and shows as "37%".
        Rate.text = (int)((double)unLockNumber / achieveNumber * 100) + "%";



    }

    /// <summary>
    /// Returns only the direct children, in hierarchy order; nested descendants are not included.
    /// </summary>
    List<Transform> GetAllAchieve()
    {
        List < Transform > achieveList = new List<Transform>();
        foreach (Transform achieve in AllAchieveParent)
        {
            achieveList.Add(achieve);
        }

        return achieveList;
    }


    void ShowAchievementTime()
    {
        string persistPath = FileOperate.AchievementTimeTxtPersistPath();
        string streamPath = FileOperate.AchievementTimeTxtStreamPath();

        // Every ReadValue call gets both paths, and each counter is found by its string key.
        int winMoney = FileOperate.ReadValue(persistPath, streamPath, "WinMoney");
        int badCook = FileOperate.ReadValue(persistPath, streamPath,  "BadCookTime");
        int getMotherMoney = FileOperate.ReadValue(persistPath, streamPath,  "GetMotherMoneyTime");
        int joke = FileOperate.ReadValue(persistPath, streamPath,  "JokeTime");
        int work = FileOperate.ReadValue(persistPath, streamPath,  "WorkTime");

        WinMoneyText.text = "(" + winMoney + ")";
        BadCookText.text = "(" + badCook + ")";
        GetMotherMoneyText.text = "(" + getMotherMoney + ")";
        JokeText.text = "(" + joke + ")";
        WorkTimeText.text = "(" + work + ")";
    }





}
