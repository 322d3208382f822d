/*
 * Holds constant names for the topic chat buttons and greys out a button when its topic is already
 * used. Start looks up a PlayerPrefs int under the GameObject's own name. If it is 1, the Button
 * is disabled and its Image turns grey.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopicChatBtn : MonoBehaviour
{

    #region 话题聊天小灰色名字界面调用

    //天气
    public const string WheaterIconBtn = "WheaterIconBtn";

    //音乐
    public const string MusicIconBtn = "MusicIconBtn";

    //电影
    public const string MovieIconBtn = "MovieIconBtn";

    //美食
    public const string FoodIconBtn = "FoodIconBtn";

    //游戏
    public const string GameIconBtn = "GameIconBtn";

    //酒
    public const string WineIconBtn = "WineIconBtn";

    //运动
    public const string SportIconBtn = "SportIconBtn";

    //旅行
    public const string TravelIconBtn = "TravelIconBtn";

    //工作
    public const string JobIconBtn = "JobIconBtn";

    //家庭
    public const string FamilyIconBtn = "FamilyIconBtn";

    //宠物
    public const string PetIconBtn = "PetIconBtn";


    //功能性闲谈

    //求爱
    public const string ChatIconBtn = "ChatIconBtn";


    #endregion
    void Start()
    {
        var name = gameObject.name;
        // GetInt returns 0 for a missing key, so a button with no saved entry stays enabled and
        // keeps its colour.
        if (PlayerPrefs.GetInt(name) == 1)
        {
            GetComponent<Button>().enabled = false;
            GetComponent<Image>().color = Color.gray;
        }

    }


}
