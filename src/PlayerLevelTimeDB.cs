/*
 * Keeps a per-level time table under levelTimeKey, using the same comma-terminated format and the
 * same 40 defaults of 100000 as PlayerLevelCurrentTimeDB. It also stores two timestamps as
 * invariant-culture text. "Today" marks when the comment prompt was reached, and GetCommentDate
 * compares it with the current calendar day. "CurrentTime" marks a moment from which GetAddEnegy
 * measures elapsed seconds. The "Today" key is shared with PlayerTimeCtrl, so saving through
 * either class changes what both report.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// 每关的时间
/// </summary>
public class PlayerLevelTimeDB
{
    public const string levelTimeKey = "LevelTimeDataTable";

    public static PlayerLevelTimeDB Instance = new PlayerLevelTimeDB();

    public Dictionary<int, int> SaveTime(Dictionary<int, int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, txt);

        return GetDict();
    }
    /// <summary>
    /// Only values go into the text, in enumeration order; GetDict assigns them back to levels 1,
    /// 2, 3... by position.
    /// </summary>
    public string GetTxtByList(Dictionary<int, int> dict)
    {
        StringBuilder stringBuilder = new StringBuilder();
        if (dict.Count > 0)
        {
            foreach (var item in dict)
            {
   
                stringBuilder.Append(item.Value);
                stringBuilder.Append(",");
            }
        }

        return stringBuilder.ToString();
    }
    public Dictionary<int, int> GetDict()
    {
        Dictionary<int, int> dict = GetEmptyDict();
        string txt = PlayerPrefs.GetString(levelTimeKey);

        if (string.IsNullOrEmpty(txt))
        {
            return dict;
        }
        List<int> times = new List<int>();
        string[] arry = txt.Split(',');
        if (arry.Length > 0)
        {
            for (int i = 0; i < arry.Length; i++)
            {
                string str = arry[i];
                // TryParse sets time to 0 when it fails, so an unreadable piece becomes 0, not
                // 10000.
                int time = 10000;
                int.TryParse(str,out time);
                times.Add(time);
            }

        }
        // Count-1 drops the entry that comes from the empty piece after the trailing comma. For
        // example, "12,7," gives levels 1 and 2 the values 12 and 7 and leaves the rest at 100000.
        // More than 40 values are ignored.
        for (int i = 0; i < times.Count-1; i++)
        {
            int time = times[i];
            if (i<40)
            {
                dict[i + 1] = time;
            }
        }
        return dict;
    }
    private Dictionary<int, int> GetEmptyDict()
    {
        Dictionary<int, int> dict = new Dictionary<int, int>();
        dict.Add(1, 100000);
        dict.Add(2, 100000);
        dict.Add(3, 100000);
        dict.Add(4, 100000);
        dict.Add(5, 100000);
        dict.Add(6, 100000);
        dict.Add(7, 100000);
        dict.Add(8, 100000);
        dict.Add(9, 100000);
        dict.Add(10, 100000);
        dict.Add(11, 100000);
        dict.Add(12, 100000);
        dict.Add(13, 100000);
        dict.Add(14, 100000);
        dict.Add(15, 100000);
        dict.Add(16, 100000);
        dict.Add(17, 100000);
        dict.Add(18, 100000);
        dict.Add(19, 100000);
        dict.Add(20, 100000);
        dict.Add(21, 100000);
        dict.Add(22, 100000);
        dict.Add(23, 100000);
        dict.Add(24, 100000);
        dict.Add(25, 100000);
        dict.Add(26, 100000);
        dict.Add(27, 100000);
        dict.Add(28, 100000);
        dict.Add(29, 100000);
        dict.Add(30, 100000);
        dict.Add(31, 100000);
        dict.Add(32, 100000);
        dict.Add(33, 100000);
        dict.Add(34, 100000);
        dict.Add(35, 100000);
        dict.Add(36, 100000);
        dict.Add(37, 100000);
        dict.Add(38, 100000);
        dict.Add(39, 100000);
        dict.Add(40, 100000);
        return dict;
    }

    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }

    /// <summary>
    /// 保存评论提示框页面过来的时间
    /// </summary>
    public void SaveConmentDate()
    {
        DateTime dateTime = DateTime.Now;
        // The invariant format keeps whole seconds only. The readers below parse with the same
        // culture, so the writer and the readers must change together.
        PlayerPrefs.SetString("Today", dateTime.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// 获取评论提示框页面过来的时间
    /// </summary>
    /// <returns></returns>
    public int GetCommentDate()
    {
        string conmentDate = PlayerPrefs.GetString("Today", null);
        if (string.IsNullOrEmpty(conmentDate))
        {
            return 1;
        }
        DateTime savedDate = DateTime.Parse(conmentDate, CultureInfo.InvariantCulture);
        Debug.Log(savedDate.Date);
        DateTime now = DateTime.Now;
        // Compares local calendar dates, not 24-hour spans: a save at 23:59 checked at 00:01 the
        // next day returns 1. DateTime.Parse throws if the stored text is not a date in this
        // format.
        if (savedDate.Year != now.Year || savedDate.Month != now.Month || savedDate.Day != now.Day)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// 保存弹出离开游戏页面的时间
    /// </summary>
    public void SaveUseEnegyDate()
    {
        DateTime currentTimes = DateTime.Now;
        PlayerPrefs.SetString("CurrentTime", currentTimes.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// 加体力
    /// </summary>
    /// <returns></returns>
    public int GetAddEnegy()
    {
        // Returns 0 when no time was saved; otherwise it returns the whole seconds since the saved
        // moment, cut toward zero. For example, saved 10:00:00 and now 10:02:30.7 gives 150. A
        // clock set back past the saved time gives a negative count.
        int add = 1;
        string currentTime = PlayerPrefs.GetString("CurrentTime");
        if (string.IsNullOrEmpty(currentTime))
        {
            add = 0;
        }
        else
        {
            DateTime currentTimes = DateTime.Parse(currentTime, CultureInfo.InvariantCulture).AddSeconds(1);
            DateTime time = DateTime.Now;
            add = (int)(time - DateTime.Parse(currentTime, CultureInfo.InvariantCulture)).TotalSeconds;
        }
        return add;
    }

    public void ClearAllTime()
    {
        // Clears levelTimeKey, the same key ClearAll clears; the "Today" and "CurrentTime" stamps
        // are left untouched.
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }

}
