/*
 * Widens the dice input as the game day grows: days 90 to 179 allow four characters and later days
 * five, with a matching hint text. Before day 90 the scene's own text and limit are kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class RollDiceInput : MonoBehaviour
{
    public Text RollDiceInputText;
    public InputField RollDiceInputField;

    // Start is called before the first frame update
    void Start()
    {
        int day = DayTimeWeek.GetDay(); 
        if(day >= 90 && day < 180)
        {
            RollDiceInputText.text ="范围1~9999";
            RollDiceInputField.characterLimit = 4;
        }
    
        if(day >= 180)
        {
            RollDiceInputText.text ="范围1~99999";
            RollDiceInputField.characterLimit = 5;
        }
        
    }
}
