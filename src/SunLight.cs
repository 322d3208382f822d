/*
 * Moves the sun, its colour and the scene's ambient light along the in-game clock, and turns the
 * lamps on at night. The hour and minute are joined into a fraction, e.g. 6:30 becomes 6.5. The
 * sun's x angle is 15 * time + 270, so noon gives 450, the same as 90 degrees.
 */
using UnityEngine;

public class SunLight : MonoBehaviour
{
    public GameObject[] Lamplights;
    private Light sunlight;

    // Start is called before the first frame update
    void Start()
    {
        sunlight = GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {
        float currenttime = DayTimeWeek.GetTime_H() + DayTimeWeek.GetTime_M() / 60f;
        Vector3 sunAngles = new Vector3(15 * currenttime + 270, 90, 90);
        float sunBrightness = 0;
        float ambientBrightness = 0;
        // Brightness rises in the morning and falls in the afternoon, meeting at noon: the sun
        // reaches 240/255 and the ambient light 0.642 at 12. At 24 the sun is 0 and the ambient
        // light is back to 0.15.
        if (currenttime >= 0 && currenttime < 12)
        {
            sunBrightness = (20 * currenttime) / 255;
            ambientBrightness = 0.041f * currenttime + 0.15f;
            // Lamps are on from 0 to 6 and from 18 to 24, and off in between.
            if (currenttime >= 0 && currenttime <= 6)
            {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }
        else if (currenttime >= 12 && currenttime < 24)
        {
            sunBrightness = (240 - (20 * (currenttime - 12))) / 255;
            ambientBrightness = 0.642f - 0.041f * (currenttime - 12);
            if (currenttime >= 18 && currenttime < 24)
            {
                AllLampLight(true);
            }
            else
            {
                AllLampLight(false);
            }
        }


        // Lerping with deltaTime * 5 eases each value toward its target instead of snapping, so a
        // jump in the clock fades in over several frames.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(sunAngles), Time.deltaTime * 5);
        sunlight.color = Color.Lerp(sunlight.color, new Color(sunBrightness, sunBrightness, sunBrightness), Time.deltaTime * 5);
        RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, new Color(ambientBrightness, ambientBrightness, ambientBrightness), Time.deltaTime * 5);

    }

    private void AllLampLight(bool ifActive)
    {
        for (int i = 0; i < Lamplights.Length; i++)
        {
            Lamplights[i].SetActive(ifActive);
        }
    }
}
