/*
 * Destroys this object at start once the day is past 20.
 */
using UnityEngine;
using UnityEngine.UI;

public class Carrot : MonoBehaviour
{
    void Start()
    {
        if (DayTimeWeek.GetDay() > 20)
        {
            Destroy(gameObject);
        }
    }
}
