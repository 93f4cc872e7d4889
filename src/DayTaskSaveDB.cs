/*
 * Keeps the daily-task progress counters, the three task-slot ids and their claimed flags in
 * PlayerPrefs, along with the daily reward amount and the last day seen. Every getter rereads
 * PlayerPrefs and caches the value in its static field, so the fields only mirror the last read or
 * write. Counter setters treat a negative argument as a reset to zero. Otherwise most of them add
 * one whatever the argument is, while the perfect and box counters add the argument itself.
 * GetChangeDayTask compares the saved day with today and reports whether a new day has begun.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 每日任务
/// </summary>
public class DayTaskSaveDB
{
    /// <summary>
    /// This field is only a cache; GetUpDepth overwrites it from PlayerPrefs on every read.
    /// </summary>
    private static int m_UpDepth;
    public static int GetUpDepth
    {
        get
        {
            m_UpDepth = PlayerPrefs.GetInt("UpDepth", 0);
            return m_UpDepth;
        }
    }
    /// <summary>
    /// v is only tested for its sign. SetUpDepth(5) adds one, and SetUpDepth(-1) stores 0.
    /// </summary>
    public static void SetUpDepth(int v)
    {
        if(v < 0)
        {
            m_UpDepth = 0;
        }
        else 
        {
            // Reread first so the increment starts from the saved value rather than from a stale
            // cache.
            m_UpDepth = GetUpDepth;
            m_UpDepth++;
        }
        PlayerPrefs.SetInt("UpDepth", m_UpDepth);
    }
    private static int m_UpNet;
    public static int GetUpNet
    {
        get
        {
            m_UpNet = PlayerPrefs.GetInt("UpNet", 0);
            return m_UpNet;
        }
    }
    public static void SetUpNet(int v)
    {
        if (v < 0)
        {
            m_UpNet = 0;
        }
        else
        {
            m_UpNet = GetUpNet;
            m_UpNet++;
        }
        PlayerPrefs.SetInt("UpNet", m_UpNet);
    }

    private static int m_UpOffLine;
    public static int GetUpOffLine
    {
        get
        {
            m_UpOffLine = PlayerPrefs.GetInt("UpOffLine", 0);
            return m_UpOffLine;
        }
    }
    public static void SetUpOffLine(int v)
    {
        if (v < 0)
        {
            m_UpOffLine = 0;
        }
        else
        {
            m_UpOffLine = GetUpOffLine;
            m_UpOffLine++;
        }
        PlayerPrefs.SetInt("UpOffLine", m_UpOffLine);
    }
    private static int m_AllSpecailFishCount;
    public static int GetAllSpecailFishCount
    {
        get
        {
            m_AllSpecailFishCount = PlayerPrefs.GetInt("AllSpecailFishCount", 0);
            return m_AllSpecailFishCount;
        }
    }
    public static void SetAllSpecailFishCount(int v)
    {
        if (v < 0) 
        {
            m_AllSpecailFishCount = 0;
        }
        else 
        {
            m_AllSpecailFishCount = GetAllSpecailFishCount;
            m_AllSpecailFishCount++;
        }
        PlayerPrefs.SetInt("AllSpecailFishCount", m_AllSpecailFishCount);
    }
    private static int m_AllPerfact;
    public static int GetAllPerfact
    {
        get
        {
            m_AllPerfact = PlayerPrefs.GetInt("AllPerfact", 0);
            return m_AllPerfact;
        }
    }
    /// <summary>
    /// Unlike most of the counters, this one adds v itself. A saved 2 with v of 3 becomes 5, and a
    /// v of 0 just rewrites the value.
    /// </summary>
    public static void SetAllPerfact(int v)
    {
        if (v < 0)
        {
            m_AllPerfact = 0;
        }
        else
        {
            m_AllPerfact = GetAllPerfact;
            m_AllPerfact += v;
        }
        PlayerPrefs.SetInt("AllPerfact", m_AllPerfact);
    }
    private static int m_AllOpenBox;
    public static int GetAllOpenBox
    {
        get
        {
            m_AllOpenBox = PlayerPrefs.GetInt("AllOpenBox", 0);
            return m_AllOpenBox;
        }
    }
    /// <summary>
    /// Adds v, in the same way as SetAllPerfact.
    /// </summary>
    public static void SetAllOpenBox(int v)
    {
        if (v < 0)
        {
            m_AllOpenBox = 0;
        }
        else
        {
            m_AllOpenBox = GetAllOpenBox;
            m_AllOpenBox += v;
        }
        PlayerPrefs.SetInt("AllOpenBox", m_AllOpenBox);
    }
    private static int m_AllPlayGame;
    public static int GetAllPlayGame
    {
        get
        {
            m_AllPlayGame = PlayerPrefs.GetInt("AllPlayGame", 0);
            return m_AllPlayGame;
        }
    }
    public static void SetAllPlayGame(int v)
    {
        if (v < 0)
        {
            m_AllPlayGame = 0;
        }
        else
        {
            m_AllPlayGame = GetAllPlayGame;
            m_AllPlayGame++;
        }
        PlayerPrefs.SetInt("AllPlayGame", m_AllPlayGame);
    }
    private static int m_AllLookAds;
    public static int GetAllLookAds
    {
        get
        {
            m_AllLookAds = PlayerPrefs.GetInt("AllLookAds", 0);
            return m_AllLookAds;
        }
    }
    public static void SetAllLookAds(int v)
    {
        if (v < 0)
        {
            m_AllLookAds = 0;
        }
        else
        {
            m_AllLookAds = GetAllLookAds;
            m_AllLookAds++;
        }
        PlayerPrefs.SetInt("AllLookAds", m_AllLookAds);
    }
    /// <summary>
    /// Task-slot ids default to 1 when nothing is saved.
    /// </summary>
    private static int m_FirstDayTaskId = 1;
    public static int GetFirstDayTaskId
    {
        get
        {
            m_FirstDayTaskId = PlayerPrefs.GetInt("FirstDayTaskId", 1);
            return m_FirstDayTaskId;
        }
    }
    /// <summary>
    /// Stores v as given, with no range check.
    /// </summary>
    public static void SetFirstDayTaskId(int v)
    {
        m_FirstDayTaskId = v;
        PlayerPrefs.SetInt("FirstDayTaskId",m_FirstDayTaskId);
    }
    private static int m_DaySecoedTaskId = 1;
    public static int GetDaySecoedTaskId
    {
        get
        {
            m_DaySecoedTaskId = PlayerPrefs.GetInt("DaySecoedTaskId", 1);
            return m_DaySecoedTaskId;
        }
    }
    public static void SetDaySecoedTaskId(int v)
    {
        m_DaySecoedTaskId = v;
        PlayerPrefs.SetInt("DaySecoedTaskId", m_DaySecoedTaskId);
    }
    private static int m_DayThreeTaskId = 1;
    public static int GetDayThreeTaskId
    {
        get
        {
            m_DayThreeTaskId = PlayerPrefs.GetInt("DayThreeTaskId", 1);
            return m_DayThreeTaskId;
        }
    }
    public static void SetDayThreeTaskId(int v)
    {
        m_DayThreeTaskId = v;
        PlayerPrefs.SetInt("DayThreeTaskId", m_DayThreeTaskId);
    }
    /// <summary>
    /// Claimed flags hold 1 once the task is claimed and 0 by default.
    /// </summary>
    private static int m_FirstDayTaskIdFinish;
    public static int GetFirstDayTaskIdFinish
    {
        get
        {
            m_FirstDayTaskIdFinish = PlayerPrefs.GetInt("FirstDayTaskIdFinish", 0);
            return m_FirstDayTaskIdFinish;
        }
    }
    public static void SetFirstDayTaskIdFinish(int v)
    {
        m_FirstDayTaskIdFinish = v;
        PlayerPrefs.SetInt("FirstDayTaskIdFinish", m_FirstDayTaskIdFinish);
    }
    private static int m_DaySecoedTaskIdFinish;
    public static int GetDaySecoedTaskIdFinish
    {
        get
        {
            m_DaySecoedTaskIdFinish = PlayerPrefs.GetInt("DaySecoedTaskIdFinish", 0);
            return m_DaySecoedTaskIdFinish;
        }
    }
    public static void SetDaySecoedTaskIdFinish(int v)
    {
        m_DaySecoedTaskIdFinish = v;
        PlayerPrefs.SetInt("DaySecoedTaskIdFinish", m_DaySecoedTaskIdFinish);
    }
    /// <summary>
    /// The initial 1 is replaced on the first read, because the getter returns 0 when nothing is
    /// saved.
    /// </summary>
    private static int m_DayThreeTaskIdFinish = 1;
    public static int GetDayThreeTaskIdFinish
    {
        get
        {
            // Saved under ThreeDayTaskIdFinish, with a different word order from the other two
            // flag keys, so any code that reads this flag by key must use this name.
            m_DayThreeTaskIdFinish = PlayerPrefs.GetInt("ThreeDayTaskIdFinish", 0);
            return m_DayThreeTaskIdFinish;
        }
    }
    public static void SetDayThreeTaskIdFinish(int v)
    {
        m_DayThreeTaskIdFinish = v;
        PlayerPrefs.SetInt("ThreeDayTaskIdFinish", m_DayThreeTaskIdFinish);
    }
    /// <summary>
    /// Held as a string in PlayerPrefs, which has no storage for long values.
    /// </summary>
    private static long m_DayTaskICoin;//任务全完成的奖励
    public static long GetDayTaskICoin
    {
        get
        {                                  
            // Defaults to 1000. A stored string that is not a whole number makes long.Parse throw.
            m_DayTaskICoin = long.Parse(PlayerPrefs.GetString("DayTaskICoin", "1000")); 
                                            
            return m_DayTaskICoin;                     
        }
    }
    public static void SetDayTaskICoin(long v)         
    {                                                  
        // Raised to at least 1000, so 200 is stored as 1000; this keeps each task's half share at
        // 500 or more.
        if (v < 1000)                                  
        {                                              
            v = 1000;                      
        }                                              
        m_DayTaskICoin = v;                            
        PlayerPrefs.SetString("DayTaskICoin", m_DayTaskICoin.ToString());                   
    }

    /// <summary>
    /// Stores the local time at the moment of the call.
    /// </summary>
    public static void SaveDate() 
    {
        DateTime m_dataTime = DateTime.Now;
        // Written in the invariant culture's format and parsed in it, so a change of the device's
        // regional format between sessions still reads it back.
        PlayerPrefs.SetString("Today",m_dataTime.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// Returns 1 when there is no saved day or the calendar day differs from the saved one, and 0
    /// otherwise; both cases that return 1 save the current time first. Only the calendar date
    /// counts. Saved at 23:50 and checked at 00:10 the next day, it returns 1 after just twenty
    /// minutes. A device clock moved back a day also counts as a new day.
    /// </summary>
    public static int GetChangeDayTask()
    {
        // The null default makes the first run take the IsNullOrEmpty branch.
        string m_today = PlayerPrefs.GetString("Today", null);
        Debug.Log(m_today);
        if (string.IsNullOrEmpty(m_today))
        {
            SaveDate();
            return 1;
        }
        else
        {
            DateTime m_yuandate = DateTime.Parse(m_today, CultureInfo.InvariantCulture);
            DateTime m_nowdate = DateTime.Now;

            Debug.Log(m_yuandate);
            Debug.Log(m_nowdate);
            // Compared by year, month and day, not by elapsed time.
            if (m_yuandate.Year != m_nowdate.Year || m_yuandate.Month != m_nowdate.Month || m_yuandate.Day != m_nowdate.Day)
            {
                SaveDate();
                // Negative arguments reset these two daily counters to 0. The task progress
                // counters are not reset here.
                SetTodayPlayTimer(-1);
                SetTodayPlayGameCount(-1);
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    private static int m_TodayPlayTimer;
    public static int GetTodayPlayTimer
    {
        get
        {
            m_TodayPlayTimer = PlayerPrefs.GetInt("TodayPlayTimer", 0);
            return m_TodayPlayTimer;
        }
    }
    /// <summary>
    /// A negative argument resets the counter to 0; any other value adds one per call.
    /// </summary>
    public static void SetTodayPlayTimer(int v)
    {
        if (v < 0)
        {
            m_TodayPlayTimer = 0;
        }
        else
        {
            m_TodayPlayTimer = GetTodayPlayTimer;
            m_TodayPlayTimer ++;
            Debug.Log(m_TodayPlayTimer);
        }
        PlayerPrefs.SetInt("TodayPlayTimer", m_TodayPlayTimer);
    }
    private static int m_TodayPlayGameCount;
    public static int GetTodayPlayGameCount
    {
        get
        {
            m_TodayPlayGameCount = PlayerPrefs.GetInt("TodayPlayGameCount", 0);
            return m_TodayPlayGameCount;
        }
    }
    public static void SetTodayPlayGameCount(int v)
    {
        if (v < 0)
        {
            m_TodayPlayGameCount = 0;
        }
        else
        {
            m_TodayPlayGameCount = GetTodayPlayGameCount;
            m_TodayPlayGameCount ++;
        }
        PlayerPrefs.SetInt("TodayPlayGameCount", m_TodayPlayGameCount);
    }
    /// <summary>
    /// Follows the same pattern as the other counters, but GetChangeDayTask never resets it.
    /// </summary>
    private static int m_AllPlayTimer;
    public static int GetAllPlayTimer
    {
        get
        {
            m_AllPlayTimer = PlayerPrefs.GetInt("AllPlayTimer", 0);
            return m_AllPlayTimer;
        }
    }
    public static void SetAllPlayTimer(int v)
    {
        if (v < 0)
        {
            m_AllPlayTimer = 0;
        }
        else
        {
            m_AllPlayTimer = GetAllPlayTimer;
            m_AllPlayTimer ++;
        }
        PlayerPrefs.SetInt("AllPlayTimer", m_AllPlayTimer);
    }

}
