/*
 * Shows or hides the game-over panel by scaling it to 1 or 0 according to the "GameOver"
 * PlayerPrefs flag, which MoneyProperty.SetMoney raises when money goes negative, and writes the
 * cause of death and the elapsed days.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public const string GameOverKey = "GameOver";
    public Text Reason;
    public Text Time;

    // Start is called before the first frame update
    void Start(){
        if(!PlayerPrefs.HasKey(GameOverKey)){
            PlayerPrefs.SetInt(GameOverKey, 0);

        }
    }

    // Update is called once per frame
    void Update(){
        if (PlayerPrefs.GetInt(GameOverKey) == 1){
            transform.localScale = new Vector3(1, 1, 1);
        }
        else{
            transform.localScale = new Vector3(0,0,0);
        }

        ShowText();
    }

    private void ShowText(){
        if (MoneyProperty.GetMoney() < 0){
            Reason.text = "死亡原因：穷死";

        }
        // This check runs after the money check, so zero health overrides the poverty message. If
        // neither holds, the previous text stays.
        if (Property.Get("Healthy") == 0){
            Reason.text = "死亡原因：病死";
        }

        Time.text = "游戏时间：" + DayTimeWeek.GetDay() + "天";
        

    }

    public void RestartBtn(){
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Home");
    }
}
