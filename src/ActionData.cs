/*
 * Computes money amounts for several actions from the current day given by DayTimeWeek. Every
 * formula uses integer division by 10, so an amount changes only when the day crosses a multiple
 * of ten. CureMoney also adds a surcharge chosen from the Healthy property. ChangePriceByDay is
 * the general form and takes the base and the increase per ten days as arguments.
 */
using UnityEngine;
//开始对话，起床什么的行为所得到的数据
public class ActionData
{
    public static int CureMoney()
    {
        //根据天数调整按摩钱
        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        // Division comes before multiplication, so day 25 gives 25 / 10 * 10 = 20 and a base of
        // 120, not 125.
        int day_Rate = day / day_Tick * 10;                                    //得到天数进度
        int baseMoney = 100 + day_Rate;                                            //得到倍率作为基础价格

        //根据当前健康值给出价格补正
        int Rate = 4;                                                            //健康每降低一档就多乘一次4
        int Healthy = Property.Get("Healthy");
        // Bands are checked from the top, and anything below 30, including negative values, falls
        // to the last branch. Example: Healthy 75 on day 25 returns 120 + 64 = 184.
        if (Healthy >= 90)
            return baseMoney + Rate;
        else if (Healthy >= 80 && Healthy < 90)
            return baseMoney + Rate * Rate;
        else if (Healthy >= 70 && Healthy < 80)
            return baseMoney + Rate * Rate * Rate;
        else if (Healthy >= 50 && Healthy < 70)
            return baseMoney + Rate * Rate * Rate * Rate;
        else if (Healthy >= 30 && Healthy < 50)
            return baseMoney + Rate * Rate * Rate * Rate * Rate;
        else
            return baseMoney + Rate * Rate * Rate * Rate * Rate * Rate;
    }
    public static int SingMoney()
    {
        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 10;                                    //得到天数进度
        // Adds 10 for each full ten days, so day 34 pays 180 + 30 = 210.
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 180;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    public static int NetBarJobMoney()
    {
        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 8;                                    //得到天数进度
        // Adds 8 for each full ten days: day 19 still pays 150, and day 20 pays 166.
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 150;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    public static int NetBarGameMoney50()
    {

        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 1;                                    //得到天数进度
        // The four game amounts share this shape, with the step scaled to the base at 1 per 50: 50
        // gets 1, 100 gets 2, 200 gets 4 and 500 gets 10.
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 50;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    public static int NetBarGameMoney100()
    {

        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 2;                                    //得到天数进度
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 100;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    public static int NetBarGameMoney200()
    {

        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 4;                                    //得到天数进度
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 200;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    public static int NetBarGameMoney500()
    {
        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_Rate = 10;                                    //得到天数进度
        // At day 50 this yields 500 + 50 = 550.
        int day_AddtitionMoney = day / day_Tick * day_Rate;                            //得到天数加成金钱

        int baseMoney = 500;                                                        //得到倍率作为基础价格

        return baseMoney + day_AddtitionMoney;
    }
    /// <summary>
    /// Generalizes the methods above; ChangePriceByDay(150, 8) matches NetBarJobMoney on any day.
    /// </summary>
    public static int ChangePriceByDay(int baseMoney, int addBaseMoney)
    {
        int day = DayTimeWeek.GetDay();                                                //得到天数
        int day_Tick = 10;                                                        //每隔10天的进度
        int day_AddtitionMoney = day / day_Tick * addBaseMoney;                            //得到天数加成金钱

        return baseMoney + day_AddtitionMoney;
    }
}
