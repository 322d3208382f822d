/*
 * Stores a single loan's state in PlayerPrefs: principal, days left, daily interest percent and a
 * loaning flag. Each frame Update shows the loan text and swaps the open and loaning buttons. On
 * each new day reported by DayTimeWeek.TimeChangedForDay_LoanDay it compounds interest and counts
 * the days down, and it finally adjusts the interest from the "Feeling_DaSao" feeling. SetNoLoan
 * clears a loan.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loan : MonoBehaviour
{
    public const string LoanValue = "LoanValue"; // 贷款金额
    public const string LoanTime = "LoanTime"; // 可使用贷款日期
    public const string IfLoaning = "IfLoaning"; // 是否正在贷款
    public const string LoanInterest = "LoanInterest"; // 贷款利息
    public const string CanLoanOrNot = "CanLoanOrNot";

    public const int maxLoanTime = 30;
    public const int maxLoanInterest = 4;
    public const int isLoaning = 1;
    public const int notLoaning = 0;

    public Text LoanValueText;
    public Text LoanInterestText;
    public Text LoanTimeText;
    public Text LoanInterestTextInOpenBtn;
    public GameObject LoanBG;
    public Text LoanBGText;
    public GameObject OpenLoanBtn;
    public GameObject LoaningBtn;

    public Transform NotRepayEvent;
    // Start is called before the first frame update
    void Start()
    {
        InitialPlayerPrefs();
    }

    private void InitialPlayerPrefs()
    {
        if(!PlayerPrefs.HasKey(LoanValue))
        {
            PlayerPrefs.SetInt(LoanValue, 0);
        }
        if(!PlayerPrefs.HasKey(LoanTime))
        {
            PlayerPrefs.SetInt(LoanTime, maxLoanTime);
        }
        if(!PlayerPrefs.HasKey(IfLoaning))
        {
            PlayerPrefs.SetInt(IfLoaning, notLoaning);
        }
        if(!PlayerPrefs.HasKey(LoanInterest))
        {
            PlayerPrefs.SetInt(LoanInterest, maxLoanInterest);
        }
        if(!PlayerPrefs.HasKey(CanLoanOrNot))
        {
            PlayerPrefs.SetInt(CanLoanOrNot, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        ShowText();
        ShowBtn();
        LoanTimeRemaining();
        DaSaoForInterest();
    }

    public static int Get(string Key)
    {
        return PlayerPrefs.GetInt(Key);
    }

    /// <summary>
    /// LoanTime, LoanValue and LoanInterest change by adding value, so Set(LoanTime, -1) counts
    /// down. IfLoaning is replaced outright, and any other key, CanLoanOrNot included, is written
    /// as 0.
    /// </summary>
    public static void Set(string Key, int value)
    {
        int temp = Get(Key);
        int newValue = 0;

        if(Key == LoanTime || Key == LoanValue || Key == LoanInterest)
        {
            newValue = temp + value;
        }
        else if(Key == IfLoaning)
        {
            newValue = value;
        }

        PlayerPrefs.SetInt(Key, newValue);
    }

    public static void SetNoLoan()
    {
        // LoanInterest is left as it is, so a rate lowered by DaSaoForInterest carries into the
        // next loan.
        PlayerPrefs.SetInt(IfLoaning, notLoaning);
        PlayerPrefs.SetInt(LoanValue, 0);
        PlayerPrefs.SetInt(LoanTime, maxLoanTime);
    }

    private void ShowText()
    {
        if (Get(IfLoaning) == isLoaning)
        {
            if(LoanValueText != null)
            {
                LoanValueText.text = "￥" + Get(LoanValue).ToString();
            }
            if (LoanInterestText != null)
            {
                LoanInterestText.text ="当前日息：" + Get(LoanInterest).ToString()+ "%"; 
            }
            if(LoanTimeText != null)
            {
                LoanTimeText.text = "倒计时："+Get(LoanTime).ToString()+"天";
            }
            // LoanBG is used without a null check in both branches and LoanBGText in this one, so
            // both must be assigned.
            LoanBG.SetActive(true);
            LoanBGText.text = "贷款金额：<color=#EC5E5EFF>￥" + Get(LoanValue).ToString()+ "</color>\n剩余：<color=#ECC253FF>" + Get(LoanTime).ToString()+ "天</color>";
        }
        else
        {
            if (LoanInterestTextInOpenBtn != null)
            {
                LoanInterestTextInOpenBtn.text = "当前日息：" + Get(LoanInterest).ToString() + "%";
            }
            LoanBG.SetActive(false);
        }
        
    }

    private void ShowBtn()
    {
        if(Get(IfLoaning) == isLoaning)
        {
            if(LoaningBtn != null)
            {
                LoaningBtn.SetActive(true);
            }
            if(OpenLoanBtn != null)
            {
                OpenLoanBtn.SetActive(false);
            }
        }
        else
        {
            if(LoaningBtn != null)
            {
                LoaningBtn.SetActive(false);
            }
            if(OpenLoanBtn != null)
            {
                OpenLoanBtn.SetActive(true);
            }
        }
    }
    
    private void LoanTimeRemaining()
    {
        if (Get(IfLoaning) == isLoaning)
        {
            if (DayTimeWeek.TimeChangedForDay_LoanDay())
            {
                //利息
                int loanT = Get(LoanValue);
                // Interest compounds daily and is truncated. For example, 1000 at 4% adds 40,
                // giving 1040, and the next day adds 41.6, truncated to 41, giving 1081.
                float interestT = (float)Get(LoanInterest) / 100 * loanT;
                Set(LoanValue, (int) interestT);
                
                //剩余时间
                if (Get(LoanTime) <= 1)
                {
                    ShowNotRepayEvent();
                }
                else
                {
                    Set(LoanTime, -1);
                }
            }
        }
    }

    private void ShowNotRepayEvent()
    {
        if(NotRepayEvent)
        {
            NotRepayEvent.gameObject.SetActive(true);
            // NotRepayEvent must carry an EventPanel component, otherwise GetComponent returns
            // null and this assignment throws.
            NotRepayEvent.GetComponent<EventPanel>().ifSpread = true;
        }
    }

    private void DaSaoForInterest()
    {
        // This runs every frame, so the rate follows the feeling: 50–99 gives 3% and exactly 100
        // gives 2%. Below 50 the stored rate is left unchanged.
        int daSao = Feeling.Get("Feeling_DaSao");
        if(daSao >= 50 && daSao < 100)
        {
            PlayerPrefs.SetInt(LoanInterest, 3);
        }
        if(daSao == 100)
        {
            PlayerPrefs.SetInt(LoanInterest, 2);
        }
    }

}
