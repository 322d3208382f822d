/*
 * Rewrites four price labels every frame from ActionData, so the shown amounts follow the current
 * day and health without any refresh call; each label is optional and is skipped when unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionDataText : MonoBehaviour
{

    public Text CureText;
    public Text SingText;
    public Text NetBarJobText;
    public Text NetBarGameText;

    // Update is called once per frame
    void Update()
    {
        CureTextShow();
        SingTextShow();
        NetBarJobTextShow();
        NetBarGameTextShow();
    }

    void CureTextShow()
    {
        if (CureText)
            CureText.text = "消耗3h/50体/￥" + ActionData.CureMoney();
    }
    void SingTextShow()
    {
        if (SingText)
            SingText.text = "消耗4h/80体力 增加￥" + ActionData.SingMoney();
    }
    void NetBarJobTextShow()
    {
        if (NetBarJobText)
            NetBarJobText.text = "消耗6h/90体力 增加￥" + ActionData.NetBarJobMoney();
    }
    void NetBarGameTextShow()
    {

        if (NetBarGameText)
        {
            // Rich-text color tags give each of the four game tiers its own color, listed from the
            // 500 tier down to the 50 tier on separate lines.
            NetBarGameText.text =


            //show the info

           "<color=#db2323>1.￥" + ActionData.NetBarGameMoney500() + "</color>\n" +
           "<color=#ffed39>2.￥" + ActionData.NetBarGameMoney200() + "</color>\n" +
           "<color=#99ff4a>3.￥" + ActionData.NetBarGameMoney100() + "</color>\n" +
           "<color=white>4.￥" + ActionData.NetBarGameMoney50() + "</color>"
           ;
        }
    }




}
