/*
 * Controls who appears in a scene. Each passerby tagged Passerby is hidden with a 1 in 3 chance at
 * start, and the roll is repeated whenever DayTimeWeek reports an hour change, if ifUsePeopleShow
 * is set. Every frame, each named character is shown or hidden from the game hour, the weekday or
 * flags read through Feeling. Any unassigned reference is skipped.
 */
using UnityEngine;

public class PeopleShow : MonoBehaviour
{
    public GameObject ASong;
    public GameObject AMei;
    public GameObject Na;
    public GameObject ReadChooseBtn;
    public GameObject ChatChooseBtn;
    public GameObject SeeMovieChooseBtn;
    public GameObject Cat;
    public GameObject DaShuInWineBar;
    public GameObject AnotherManager;
    
    /// <summary>
    /// When false, passersby keep the layout rolled in Start for the rest of the scene.
    /// </summary>
    public bool ifUsePeopleShow = true;

    // Use this for initialization
    void Start ()
    {
        GameObject[] GOList = GameObject.FindGameObjectsWithTag("Passerby");
        for (int a = 0; a < GOList.Length; a++)
        {
            // Hiding by zero scale rather than SetActive keeps passersby active, so later tag
            // searches still find them for rerolls.
            if (Random.Range(1,4) == 1)
            {
                GOList[a].transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                GOList[a].transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (ifUsePeopleShow && DayTimeWeek.TimeChangedForHour())
        {
            GameObject[] GOList = GameObject.FindGameObjectsWithTag("Passerby");
            for (int a = 0; a < GOList.Length; a++)
            {
                if (Random.Range(1, 4) == 1)
                {
                    GOList[a].transform.localScale = new Vector3(0, 0, 0);
                }
                else
                {
                    GOList[a].transform.localScale = new Vector3(1, 1, 1);
                }
            }
        }

        AsongShow();

        AMeiShow();

        CatShow();

        NaShow();

        DaShuInWineBarShow();

		AnotherLibraryManager();
	}

    void AsongShow()
    {
        if (ASong != null)
        {
            // Visible from hour 11 through the 12 o'clock hour, since 13 is excluded.
            if (DayTimeWeek.GetTime_H() >= 11 && DayTimeWeek.GetTime_H() < 13)
            {
                ASong.SetActive(true);
            }
            else
            {
                ASong.SetActive(false);
            }
        }
    }

    void AMeiShow()
    {
        if (AMei != null)
        {
            // AMei appears from hour 18 to 20 only while both of her house flags are 0. If either
            // flag is nonzero, she is hidden at all hours.
            if (Feeling.Get("AMeiInHouse") == 0 && Feeling.Get("AMeiLeaveHouse") == 0)
            {
                if (DayTimeWeek.GetTime_H() >= 18 && DayTimeWeek.GetTime_H() < 21)
                {
                    AMei.SetActive(true);
                }
                else
                {
                    AMei.SetActive(false);
                }
            }
            else
            {
                AMei.SetActive(false);
            }
        }
    }

    void NaShow()
    {
        if (Na != null)
        {
            // There is no else branch, so the choose buttons keep their state when NaInHouse is
            // not 1. The buttons are touched only when Na is assigned.
            if (Feeling.Get("NaInHouse") == 1)
            {
                ReadChooseBtn.SetActive(true);
                ChatChooseBtn.SetActive(false);
                SeeMovieChooseBtn.SetActive(true);
            }

            if (Feeling.Get("NaLeaveHouse") == 1)
            {
                Na.SetActive(false);
            }
        }
    }

    void CatShow()
    {
        if (Cat != null)
        {
            // Same pattern as AMei, with hours 19 to 21.
            if (Feeling.Get("CatInHouse") == 0 && Feeling.Get("CatLeaveHouse") == 0)
            {
                if (DayTimeWeek.GetTime_H() >= 19 && DayTimeWeek.GetTime_H() < 22)
                {
                    Cat.SetActive(true);
                }
                else
                {
                    Cat.SetActive(false);
                }
            }
            else
            {
                Cat.SetActive(false);
            }
        }
    }

    void DaShuInWineBarShow()
    {
        if (DaShuInWineBar != null)
        {
            // Needs the weekday to equal Weeks[6] and the day count to be 10 or later.
            if (DayTimeWeek.GetWeek() == DayTimeWeek.Weeks[6] && DayTimeWeek.GetDay() >= 10)
            {
                DaShuInWineBar.SetActive(true);
            }
            else
            {
                DaShuInWineBar.SetActive(false);
            }
        }
    }

	void AnotherLibraryManager()
	{
		if(AnotherManager != null)
		{
			// The second manager appears once NaLeaveHouse is 1 and hides otherwise.
			if(Feeling.Get("NaLeaveHouse") == 1)
			{
				AnotherManager.SetActive(true);
			}
			else
			{
				AnotherManager.SetActive(false);
			}
		}
	}
}
