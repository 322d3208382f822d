using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Its static fields and empty methods are not read by the other shown classes, which keep day,
/// time and money in PlayerPrefs.
/// </summary>
public class GameController : MonoBehaviour
{
    public static double RentRate = 0.05;

    public Text DayText;
    public Text TimeText;
    public Text WeekText;

    public static int Day;
    public static int Time_H;
    public static int Time_M;
    public static int Week;
    
    public static int Money;  
    public static int Rent; 


    // Start is called before the first frame update
    void Start(){
       
    }

    // Update is called once per frame
    void Update(){
        
    }
    
    public void ChangeRent(){
        
    }
    
    public void ShowTimeText(){
      
    }
    private void OnApplicationQuit() {
       
    }
}
