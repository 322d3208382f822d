/*
 * Sets up which home residents and their belongings are visible, then keeps the two women's
 * presence in step with the in-game clock. Start reads the "CatInHouse", "NaInHouse" and
 * "AMeiInHouse" flags from Feeling once and switches the cat set, the shared women's items, the
 * name canvases and each woman with her bag on or off. Update reads the hour and weekday from
 * DayTimeWeek every frame. It only toggles Na and Amei themselves, so bags and shared items keep
 * the state Start gave them.
 */
using UnityEngine;
using UnityEngine.UI;


public class RoleInHome : MonoBehaviour
{
    public GameObject Cat;
    public GameObject CatFood;
    public GameObject CatWater;
    public GameObject CatShit;

    public GameObject Na;
    public GameObject Amei;
    public GameObject WomenCup;
    public GameObject WomenTshirt;
    public GameObject WomenShoes1;
    public GameObject WomenShoes2;
    public GameObject WomenSlipper1;
    public GameObject WomenSlipper2;
    public GameObject NaBag;
    public GameObject AmeiBag;


    public  GameObject BagNameCanvas;
    public  GameObject WardrobeNameCanvas;

    // Start is called before the first frame update
    void Start()
    {
      if(Feeling.Get("CatInHouse") == 1)
      {
        Cat.SetActive(true);
        CatFood.SetActive(true);
        CatWater.SetActive(true);
        CatShit.SetActive(true);
      }
      else
      {
        Cat.SetActive(false);
        CatFood.SetActive(false);
        CatWater.SetActive(false);
        CatShit.SetActive(false);
      }

      // The cup, T-shirt, shoes, slippers and both name canvases are shared, so they appear when
      // either woman lives here; each woman's own figure and bag then follows her own flag.
      if(Feeling.Get("NaInHouse") == 1 || Feeling.Get("AMeiInHouse") == 1)
      {
        BagNameCanvas.SetActive(true);
        WardrobeNameCanvas.SetActive(true);

        WomenCup.SetActive(true);
        WomenTshirt.SetActive(true);
        WomenShoes1.SetActive(true);
        WomenShoes2.SetActive(true);
        WomenSlipper1.SetActive(true);
        WomenSlipper2.SetActive(true);

        if(Feeling.Get("NaInHouse") == 1)
        {
          Na.SetActive(true);
          NaBag.SetActive(true);
        }
        else
        {
          Na.SetActive(false);
          NaBag.SetActive(false);
        }

        if(Feeling.Get("AMeiInHouse") == 1)
        {
          Amei.SetActive(true);
          AmeiBag.SetActive(true);
        }
        else
        {
          Amei.SetActive(false);
          AmeiBag.SetActive(false);
        }

      }
      else
      {
        BagNameCanvas.SetActive(false);
        WardrobeNameCanvas.SetActive(false);

        WomenCup.SetActive(false);
        WomenTshirt.SetActive(false);
        WomenShoes1.SetActive(false);
        WomenShoes2.SetActive(false);
        WomenSlipper1.SetActive(false);
        WomenSlipper2.SetActive(false);

        NaBag.SetActive(false);
        AmeiBag.SetActive(false);

        Amei.SetActive(false);
        Na.SetActive(false);
      }
    }

    // Update is called once per frame
    void Update() 
    {
      int hourtime = DayTimeWeek.GetTime_H();
      string week = DayTimeWeek.GetWeek();

      // Na is hidden for hours 8 to 18 inclusive; for example at 18 she is hidden and at 19 she is
      // back. When her flag is not 1, this block leaves her as Start set her.
      if(Feeling.Get("NaInHouse") == 1)
      {
        if(hourtime <= 18 && hourtime >= 8)
        {
          Na.SetActive(false);
        }
        else
        {
          Na.SetActive(true);
        }
      }

      if(Feeling.Get("AMeiInHouse") == 1)
      {
        // Amei is away only when the hour is 9 to 19 inclusive and the weekday matches one of the
        // first five entries of DayTimeWeek.Weeks; on any other day, or outside those hours, she
        // is shown.
        if(hourtime <= 19 && hourtime >= 9)
        {
          if(week == DayTimeWeek.Weeks[0] ||week == DayTimeWeek.Weeks[1] ||week == DayTimeWeek.Weeks[2] ||week == DayTimeWeek.Weeks[3] ||week == DayTimeWeek.Weeks[4])
          {
            Amei.SetActive(false);
          }
          else
          {
            Amei.SetActive(true);
          }
          
        }
        else
        {
          Amei.SetActive(true);
        }
      }
    }
}
