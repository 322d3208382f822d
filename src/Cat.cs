/*
 * Moves the cat to a random entry of Postions and turns its first child to a random yaw whenever
 * the in-game hour or minute changes.
 */
using UnityEngine;
using System;

public class Cat : MonoBehaviour {
    public Transform[] Postions;
    int time_HBefore;
    int time_MBefore;

    int time_HAfter;
    int time_MAfter;

    // Use this for initialization
    void Start () {
        // Both start at 0, so unless the clock reads 0:00 the first Update already moves the cat.
        time_HAfter = 0;
        time_MAfter = 0;

    }
	
	// Update is called once per frame
	void Update () {
        time_HBefore = DayTimeWeek.GetTime_H();
        time_MBefore = DayTimeWeek.GetTime_M();
        if(time_HBefore != time_HAfter || time_MBefore != time_MAfter)
        {
            transform.position = Postions[UnityEngine.Random.Range(0, Postions.Length)].position;
            transform.GetChild(0).Rotate(new Vector3(0f,UnityEngine.Random.Range(0,360),0f));
            time_HAfter = time_HBefore;
            time_MAfter = time_MBefore;
        }



    }

  
}
