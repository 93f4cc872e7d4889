/*
 * Keeps the achievement counters and per-row achievement levels in PlayerPrefs. Each getter
 * re-reads its key into a static field and returns it, so the fields only cache the last read and
 * storage holds the real value. Most setters reset to zero on a negative argument. Otherwise they
 * add one, add the argument, or store it outright, then write back and make ControllerDayTask
 * reload. SetTaskLevel and LoadTaskLevel store the twelve achievement levels and copy them into
 * ControllerAchiveTask's level list, which AchiveTaskItem reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchiveTaskSaveDB  {
  

    private static int m_AchieveAllFishCount ;
    private static int m_AchieveAllSpecailFishCount;
    private static int m_AchieveAllPerfact;
    private static long m_AchieveAllCoin;
    private static int m_AllRubbish;
    private static int m_AllFinishTaskCount;
    private static int m_AllGetOffLineCount;
    private static int m_AllUnlockFish;
    private static int m_AllHaveRoadCount;
    private static int m_AllOpenBox;
    private static int m_CanDepth;
    private static long m_SigleEarnCoin;
    //获得历史数据
    public static int GetAchieveAllFishCount
    {

        get
        {
            m_AchieveAllFishCount = PlayerPrefs.GetInt("AchieveAllFishCount", 0);
            return m_AchieveAllFishCount;
        }
  
    }
    //  每当钓到一只鱼都 增加一次
    public static void SetAchieveAllFishCount(int v)
    {
        // v only chooses between reset and increment: any v of zero or more adds exactly one,
        // whatever its value.
        if (v < 0)
        {
            m_AchieveAllFishCount = 0;
        }
        else {
            m_AchieveAllFishCount = GetAchieveAllFishCount;
            m_AchieveAllFishCount++;
        }
      
    
        PlayerPrefs.SetInt("AchieveAllFishCount", m_AchieveAllFishCount);
        // After each write the day-task controller reloads its data, so every setter in this class
        // triggers that reload.
        ControllerDayTask.Instence.LoadDayTaskDB();
    
    
    }

    public static int GetAchieveAllSpecailFishCount
    {

        get
        {
            m_AchieveAllSpecailFishCount = PlayerPrefs.GetInt("AchieveAllSpecailFishCount", 0);
            return m_AchieveAllSpecailFishCount;
        }
  
    }
    //  每当钓到一只鱼都 增加一次
    public static void SetAchieveAllSpecailFishCount(int v)
    {
        if (v < 0)
        {
            m_AchieveAllSpecailFishCount = 0;
        }
        else
        {
            m_AchieveAllSpecailFishCount = GetAchieveAllSpecailFishCount;
            m_AchieveAllSpecailFishCount++;
        }

        PlayerPrefs.SetInt("AchieveAllSpecailFishCount", m_AchieveAllSpecailFishCount);
        ControllerDayTask.Instence.LoadDayTaskDB();

    }

    public static int GetAchieveAllPerfact
    {

        get
        {
            // The key ends in a space in both this getter and the setter; the two strings have to
            // stay identical or reads and writes go to different keys.
            m_AchieveAllPerfact = PlayerPrefs.GetInt("AchieveAllPerfact ", 0);
            return m_AchieveAllPerfact;
        }
      
    }
    public static void SetAchieveAllPerfact(int v)
    {
        if (v < 0)
        {
            m_AchieveAllPerfact = 0;
        }
        else
        {
            m_AchieveAllPerfact = GetAchieveAllPerfact;
            m_AchieveAllPerfact++;
        }
 
        PlayerPrefs.SetInt("AchieveAllPerfact ", m_AchieveAllPerfact);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static long GetAchieveAllCoin
    {
        get
        {
            // Coin totals are kept as strings and parsed with long.Parse because PlayerPrefs has
            // no 64-bit integer type; a stored string that isn't an integer makes the parse throw.
            m_AchieveAllCoin = long.Parse( PlayerPrefs.GetString("AchieveAllCoin", "0"));
            return m_AchieveAllCoin;
        }
     
    }

    public static void SetAchieveAllCoin(long v)
    {
        if (v < 0)
        {
            m_AchieveAllCoin = 0;
        }
        else
        {
            m_AchieveAllCoin = GetAchieveAllCoin;
            // Unlike the counters, this adds v itself: 300 on a stored 1200 writes 1500.
            m_AchieveAllCoin += v;
        }
       
        PlayerPrefs.SetString("AchieveAllCoin", m_AchieveAllCoin.ToString ());
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static int GetAllRubbish
    {

        get
        {
            m_AllRubbish = PlayerPrefs.GetInt("AllRubbish", 0);
            return m_AllRubbish;
        }
       
    }
    //  每当钓到一废物
    public static void SetAllRubbish(int v)
    {
        if (v < 0)
        {
            m_AllRubbish = 0;
        }
        else
        {
            m_AllRubbish = GetAllRubbish;
            m_AllRubbish++;
        }
       
        PlayerPrefs.SetInt("AllRubbish", m_AllRubbish);
        ControllerDayTask.Instence.LoadDayTaskDB();

    }

    public static int GetAllFinishTaskCount
    {

        get
        {
            m_AllFinishTaskCount = PlayerPrefs.GetInt("AllFinishTaskCount", 0);
            return m_AllFinishTaskCount;
        }

    }
    //  每完成一次任务
    public static void SetAllFinishTaskCount(int v)
    {
        if (v < 0)
        {
            m_AllFinishTaskCount = 0;
        }
        else
        {
            m_AllFinishTaskCount = GetAllFinishTaskCount;
            m_AllFinishTaskCount++;
        }
      
        PlayerPrefs.SetInt("AllFinishTaskCount", m_AllFinishTaskCount);
        ControllerDayTask.Instence.LoadDayTaskDB();

    }

    public static int GetAllGetOffLineCount
    {

        get
        {
            m_AllGetOffLineCount = PlayerPrefs.GetInt("AllGetOffLineCount", 0);
            return m_AllGetOffLineCount;
        }
       
    }
    public static void SetAllGetOffLineCount(int v)
    {
        if (v < 0)
        {
            m_AllGetOffLineCount = 0;
        }
        else
        {
            m_AllGetOffLineCount = GetAllGetOffLineCount;
            m_AllGetOffLineCount++;
        }
     
        PlayerPrefs.SetInt("AllGetOffLineCount", m_AllGetOffLineCount);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static int GetAllUnlockFish
    {

        get
        {
            m_AllUnlockFish = PlayerPrefs.GetInt("AllUnlockFish", 0);
            return m_AllUnlockFish;
        }
       
    }
    /// <summary>
    /// Takes no argument and has no reset path; each call adds one.
    /// </summary>
    public static void SetAllUnlockFish()
    {
        m_AllUnlockFish = GetAllUnlockFish;
        m_AllUnlockFish++;
        PlayerPrefs.SetInt("AllUnlockFish", m_AllUnlockFish);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static int GetAllHaveRoadCount
    {

        get
        {
            m_AllHaveRoadCount = PlayerPrefs.GetInt("AllHaveRoadCount", 0);
            return m_AllHaveRoadCount;
        }
        
    }
    public static void SetAllHaveRoadCount()
    {
        m_AllHaveRoadCount = GetAllHaveRoadCount;
        m_AllHaveRoadCount++;
        PlayerPrefs.SetInt("AllHaveRoadCount", m_AllHaveRoadCount);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static int GetAllOpenBox
    {

        get
        {
            m_AllOpenBox = PlayerPrefs.GetInt("AllOpenBox", 0);
            return m_AllOpenBox;
        }
       
    }
    public static void SetAllOpenBox(int v)
    {
        if (v < 0)
        {
            m_AllOpenBox = 0;
        }
        else
        {
            m_AllOpenBox = GetAllOpenBox;
            m_AllOpenBox++;
        }
      
        PlayerPrefs.SetInt("AllOpenBox", m_AllOpenBox);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static int GetCanDepth
    {

        get
        {
            m_CanDepth = PlayerPrefs.GetInt("CanDepth", 0);
            return m_CanDepth;
        }
      

    }
    public static void SetCanDepth(int v)
    {
        if (v < 0)
        {
            m_CanDepth = 0;
        }
        else
        {
            // Overwrites with v rather than adding, so the stored depth is the last value passed,
            // not a maximum.
            m_CanDepth = v;

        }
     
        PlayerPrefs.SetInt("CanDepth", m_CanDepth);
        ControllerDayTask.Instence.LoadDayTaskDB();
    }

    public static long GetSigleEarnCoin
    {
        get
        {
            m_SigleEarnCoin = long.Parse ( PlayerPrefs.GetString("SigleEarnCoin", "0"));
            return m_SigleEarnCoin;
        }
     
    }
    public static void SetSigleEarnCoin(long v)
    {
        if (v < 0)
        {
            m_SigleEarnCoin = 0;
        }
        else
        {
            // Also overwrites: the stored value is the last v passed.
            m_SigleEarnCoin = v;

        }
      
        PlayerPrefs.SetString("SigleEarnCoin", m_SigleEarnCoin.ToString());
        ControllerDayTask.Instence.LoadDayTaskDB();
    }


    //  读取升级信息任务
    public static List<string> AchieveAllTaskLevelKey = new List<string>(12) { "AchieveTask_1",
        "AchieveTask_2",
        "AchieveTask_3",
        "AchieveTask_4",
        "AchieveTask_5",
        "AchieveTask_6",
        "AchieveTask_7",
        "AchieveTask_8",
        "AchieveTask_9",
        "AchieveTask_10",
        "AchieveTask_11",
        "AchieveTask_12"
    };
    /// <summary>
    /// index is SelfId - 1 from AchiveTaskItem; a missing key reads as 0, so the first call stores
    /// 1. After writing, all twelve levels are reloaded into the controller list.
    /// </summary>
    public static void SetTaskLevel(int index)
    {
        int value = PlayerPrefs.GetInt(AchieveAllTaskLevelKey[index], 0);
        PlayerPrefs.SetInt(AchieveAllTaskLevelKey[index], value + 1);
       LoadTaskLevel ();
    }
    public static void LoadTaskLevel()
    {
        // The fixed bound of 12 requires both AchieveAllTaskLevelKey and AllAchiveLevelList to
        // hold at least twelve entries.
        for (int i = 0; i < 12; i++)
        {
            int value = PlayerPrefs.GetInt(AchieveAllTaskLevelKey[i], 0);
            ControllerAchiveTask.Instence.AllAchiveLevelList[i] = value;
        }
    }


}
