using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Christmas event store: the event lasts ActivityDayCount days from the first day the game asked
/// for it, and the collected Christmas fish are kept as indexes (fish id - 501).
/// </summary>
public class LimitActivitySaveDB
{
    public const int ActivityDayCount = 15;//活动天数
    public const string StartDayKey = "LimitActivityStartDay";
    public const string FishListKey = "LimitActivityFishList";

    static int Today
    {
        get { return (int)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay); }
    }
    /// <summary>
    /// Days left, counting today: ActivityDayCount on the first day, 1 on the last, then 0 and
    /// below once the event is over.
    /// </summary>
    public static int GetHaveDay()
    {
        int startDay = PlayerPrefs.GetInt(StartDayKey, 0);
        if (startDay == 0)
        {
            startDay = Today;
            PlayerPrefs.SetInt(StartDayKey, startDay);
        }
        return ActivityDayCount - (Today - startDay);
    }
    /// <summary>
    /// 获取已收集的圣诞鱼下标
    /// </summary>
    public static List<int> GetList()
    {
        List<int> list = new List<int>();
        string text = PlayerPrefs.GetString(FishListKey);
        if (string.IsNullOrEmpty(text))
        {
            return list;
        }
        string[] listTxt = text.Split(',');
        for (int i = 0; i < listTxt.Length - 1; i++)
        {
            list.Add(int.Parse(listTxt[i]));
        }
        return list;
    }
    /// <summary>
    /// 收集一条圣诞鱼，已有的不重复保存
    /// </summary>
    public static void SetListCount(int index)
    {
        List<int> list = GetList();
        if (list.Contains(index))
        {
            return;
        }
        list.Add(index);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            sb.Append(list[i]);
            sb.Append(",");
        }
        PlayerPrefs.SetString(FishListKey, sb.ToString());
    }
}
