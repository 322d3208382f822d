/*
 * Pops a vertical layout open or closed by scaling it, and keeps one or two price labels up to
 * date. Other code sets ifSpread to open it; a tap or click outside every UI element clears it.
 * Once collapsed, a timer turns the object off after five seconds. Prices come each frame from
 * ActionData.ChangePriceByDay using the base and added amounts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowVerticalLayOut : MonoBehaviour
{
    public bool ifSpread = false;
    /// <summary>
    /// Counts seconds spent fully collapsed; it is reset while spread and after the object is
    /// turned off.
    /// </summary>
    private float timer;
    #region 单个通讯
    public bool ifChangedMoney;
    public string otherPropertyStr;
    public int baseMoney;
    public int addBaseMoney;
    public Text ConsumeText;
    #endregion

    #region 两个道具
    public bool ifChangedMoney2;
    public string otherPropertyStr2;
    public int baseMoney2;
    public int addBaseMoney2;
    public Text ConsumeText2;
    #endregion

    void Start()
    {
    }

    /// <summary>
    /// Each label is written only when its own flag is set. The first uses the prefix passed in,
    /// the second uses the otherPropertyStr2 field.
    /// </summary>
    void ShowPriceText(string otherPropertyStr, int money,int money2)
    {
        if(ifChangedMoney)
        {
            ConsumeText.text = otherPropertyStr + money;
        }

        if(ifChangedMoney2)
        {
            ConsumeText2.text = otherPropertyStr2 + money2;
        }
    }

    void Update()
    {
        if (ifSpread)
        {
            timer = 0;
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1, 1, 1), Time.deltaTime * 8);

        }
        else
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0, 0, 0), Time.deltaTime * 8);

            // Below 0.05 the scale is snapped to zero, because the lerp only approaches zero and
            // would never reach it.
            if (transform.localScale.x <= 0.05f)
            {
                transform.localScale = new Vector3(0, 0, 0);

                timer += Time.deltaTime;
                // After five seconds collapsed, the object turns off only if the child AudioSource
                // is enabled and not playing, so a sound that is still playing is not cut off.
                if (timer >= 5)
                {
                    if(GetComponentInChildren<AudioSource>().enabled)
                    {
                        if (!GetComponentInChildren<AudioSource>().isPlaying)
                        {
                            timer = 0;
                            gameObject.SetActive(false);
                        }      
                    }
                }

                
            }

        }

        IfPointerOnVerticalLayout();
        ShowPriceText(otherPropertyStr,ActionData.ChangePriceByDay(baseMoney,addBaseMoney),ActionData.ChangePriceByDay(baseMoney2,addBaseMoney2));
    }

    /// <summary>
    /// 判断鼠标或手指是否在垂直布局上面，在就不关闭布局
    /// </summary>
    private void IfPointerOnVerticalLayout()
    {
        // IsPointerOverGameObject is true over any UI element, not only this layout. On iOS and
        // Android only a touch that just began outside the UI closes the layout; elsewhere,
        // holding the left mouse button outside the UI closes it.
        if (Application.platform == RuntimePlatform.IPhonePlayer
             || Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        ifSpread = false;
                    }
                }
            }
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    ifSpread = false;
                }
            }
        }
    }
}
