/*
 * Stores a time value for each of levels 1 to 40 in PlayerPrefs under levelTimeKey, as
 * comma-terminated text. Only the values are written, in the order the dictionary enumerates them.
 * GetDict gives the i-th value to level i+1 and fills levels without a stored value with 100000.
 * SaveTime writes and returns a fresh read, and ClearAll stores an empty string so the next read
 * gives all defaults.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// 每关失败了的时间
/// </summary>
public class PlayerLevelCurrentTimeDB
{

    public const string levelTimeKey = "LevelCurrentTimeDataTable";

    public static PlayerLevelCurrentTimeDB Instance = new PlayerLevelCurrentTimeDB();

    public Dictionary<int, int> SaveTime(Dictionary<int, int> currentDict)
    {
        string txt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, txt);

        return GetDict();
    }
    /// <summary>
    /// Keys are not written, so if a dictionary's values do not enumerate in level order 1, 2,
    /// 3..., they read back under different levels.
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
                // TryParse sets time to 0 when it fails, so an unreadable piece reads as 0, not
                // 10000.
                int time = 10000;
                int.TryParse(str,out time);
                times.Add(time);
            }

        }
        // Count-1 drops the 0 parsed from the empty piece after the trailing comma. Example:
        // "30,45," gives times [30, 45, 0], so level 1 gets 30, level 2 gets 45 and levels 3 to 40
        // keep 100000. Any value past the 40th is ignored.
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
    /// <summary>
    /// Builds the 40 default entries, keys 1 to 40, each set to 100000. GetDict overwrites only the
    /// levels that the saved text covers.
    /// </summary>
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
}
