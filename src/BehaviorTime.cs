/*
 * Stores counters in PlayerPrefs under keys chosen by the caller; a key that was never set reads
 * as 0, so AddTime on a new key stores 1.
 */
using UnityEngine;

public class BehaviorTime : MonoBehaviour {
    public const string ShowerTimeForClean = "ShowerTimeForClean";


    public static int Get(string time_Key)
    {
        return PlayerPrefs.GetInt(time_Key);
    }
    public static void AddTime(string time_Key)
    {
        int count = PlayerPrefs.GetInt(time_Key);
        count++;
        PlayerPrefs.SetInt(time_Key, count);
    }
    public static void Set(string time_Key, int value)
    {
        PlayerPrefs.SetInt(time_Key, value);
    }
}
