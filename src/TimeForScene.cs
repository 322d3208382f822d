/*
 * Sends the player back to the Home scene when the hour falls outside the active scene's opening
 * hours. Library is open 9 to 17, Loan 10 to 21 and SuperMarket 8 to 21. The check runs every
 * frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimeForScene : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        int hourtime = DayTimeWeek.GetTime_H();
       if(SceneManager.GetActiveScene().name == "Library")
       {
           if(hourtime < 9 || hourtime >= 18)
           {
               SceneManager.LoadScene("Home");
           }
       }   

      if(SceneManager.GetActiveScene().name == "WineBar")
       {
           // For hours 0 to 23 this reduces to hours 2 to 17; for example at 1 the bar stays open,
           // and at 2 the player is sent home.
           if((hourtime < 18 || hourtime >= 24) && (hourtime <0 || hourtime >= 2))
           {
               SceneManager.LoadScene("Home");
           }
       }  

       if(SceneManager.GetActiveScene().name == "Loan")
       {
           if(hourtime < 10 || hourtime >= 22)
           {
               SceneManager.LoadScene("Home");
           }
       }

      if(SceneManager.GetActiveScene().name == "SuperMarket")
       {
           if(hourtime < 8 || hourtime >= 22)
           {
               SceneManager.LoadScene("Home");
           }
       }
    }
}
