/*
 * Holds the task counters as static properties over PlayerPrefs int keys. Every getter re-reads
 * its key, so the static fields only mirror the last read or write. SetDowmPathCount,
 * SetDowmSuZiCount and SetRankList overwrite their stored value. The other setters add v to the
 * current stored value and save the sum, so calling them with 1 counts one more event.
 */
using UnityEngine;


public class TaskFinishDB
{
    //任务-完成上路的倍数
    private static int m_DownPath = 0;

    public static int GetDownPath
    {
        get
        {
            m_DownPath = PlayerPrefs.GetInt("DownPath", 0);
            return m_DownPath;
        }
    }

    public static void SetDowmPathCount(int v)
    {
        // Overwrites rather than adds, so SetDowmPathCount(2) stores 2 whatever was saved before.
        m_DownPath = v;
        PlayerPrefs.SetInt("DownPath", v);
    }


    //任务 - 减速角色速度
    private static int m_DownSuZi = 0;

    public static int GetDownSuZi
    {
        get
        {
            m_DownPath = PlayerPrefs.GetInt("DownSuZi", 0);
            return m_DownPath;
        }
    }

    public static void SetDowmSuZiCount(int v)
    {
        m_DownPath = v;
        PlayerPrefs.SetInt("DownSuZi", v);
    }


    //任务 - 游戏通行评分
    private static int m_RankList;

    public static int GetRankList
    {
        get
        {
            // An unset rank reads as 9999, while the other counters here read as 0.
            m_RankList = PlayerPrefs.GetInt("RankList", 9999);
            return m_RankList;
        }
    }

    public static void SetRankList(int v)
    {
        m_RankList = v;
        PlayerPrefs.SetInt("RankList", v);
    }


    //任务 - 游戏升达到的额时间

    private static int m_AllLongTime = 0;

    public static int GetAllLongTime
    {
        get
        {
            m_AllLongTime = PlayerPrefs.GetInt("AllLongTime", 0);
            return m_AllLongTime;
        }
    }

    /// <summary>
    /// Adds v to the saved total and saves the sum. Example: a saved 200 plus 1000 stores 1200.
    /// </summary>
    public static void SetAllLongTime(int v)
    {
        m_AllLongTime = GetAllLongTime + v;
        PlayerPrefs.SetInt("AllLongTime", m_AllLongTime);
    }


    //获取任务完成的次数
    private static int m_TaskFinishCount = 0;
    public static int GetTaskFinishCount
    {
        get
        {
            m_TaskFinishCount = PlayerPrefs.GetInt("TaskFinishCount", 0);
            return m_TaskFinishCount;
        }
    }

    public static void SetTaskFinishCount(int v)
    {
        // The sum is plain int arithmetic, so adding past int.MaxValue wraps to a negative number
        // before it is stored.
        m_TaskFinishCount = GetTaskFinishCount + v;
        PlayerPrefs.SetInt("TaskFinishCount", m_TaskFinishCount);
    }


    //声明观看10次广告


    private static int m_LookAdCount = 0;

    public static int GetLookAdCount
    {
        get
        {
            m_LookAdCount = PlayerPrefs.GetInt("LookAdCount", 0);
            return m_LookAdCount;
        }
    }

    public static void SetLookAdCount(int v)
    {
        m_LookAdCount = GetLookAdCount + v;
        // SetLookAdCount(5) on a saved 3 stores 8. A negative v lowers the count, since nothing
        // limits it.
        PlayerPrefs.SetInt("LookAdCount", m_LookAdCount);
    }

    //成功脱离玛丽亚沟渠的次数
    private static int m_Escape = 0;

    public static int GetEscape
    {
        get
        {
            m_Escape = PlayerPrefs.GetInt("Escape", 0);
            return m_Escape;
        }
    }

    public static void SetEscape(int v)
    {
        // Escape, ShareGame and CommentOurGame follow the same read-add-save pattern; for example,
        // SetEscape(1) turns a saved 2 into 3.
        m_Escape = GetEscape + v;
        PlayerPrefs.SetInt("Escape", m_Escape);
    }


    //分享一次游戏
    private static int m_ShareGame = 0;

    public static int GetShareGame
    {
        get
        {
            m_ShareGame = PlayerPrefs.GetInt("ShareGame", 0);
            return m_ShareGame;
        }
    }

    public static void SetShareGame(int v)
    {
        m_ShareGame = GetShareGame + v;
        PlayerPrefs.SetInt("ShareGame", m_ShareGame);
    }

    //评论我们的游戏
    private static int m_CommentOurGame = 0;

    public static int GetCommentOurGame
    {
        get
        {
            m_CommentOurGame = PlayerPrefs.GetInt("CommentOurGame", 0);
            return m_CommentOurGame;
        }
    }

    public static void SetCommentOurGame(int v)
    {
        m_CommentOurGame = GetCommentOurGame + v;
        PlayerPrefs.SetInt("CommentOurGame", m_CommentOurGame);
    }
}
