/*
 * Keeps one timestamp under SaveKey and measures a cooldown of AppConfig.TaskFlashTotalSeconds
 * from it. GetTaskFlashdown reports the seconds left. IsCanOpenAD_OneHour reports 1 once the
 * period has passed or when nothing is saved. SavaEmpty clears the stamp, which makes the
 * countdown 0 and the check 1. The class also writes and reads the "Today" key that
 * PlayerLevelTimeDB uses, so both classes share that date.
 */
using System;
using System.Globalization;
using UnityEngine;


public class PlayerTimeCtrl 
{
    public const string SaveKey = "TimeCtrlOneHour";
    public static PlayerTimeCtrl Instace = new PlayerTimeCtrl();

    /// <summary>
    /// 保存任务完成的时间
    /// </summary>

    public void SaveTaskFinishTime()
    {
        DateTime time = DateTime.Now;
        // Saved in the invariant culture's DateTime text format and read back with DateTime.Parse
        // in it, so the writer and both readers must keep using the same format.
        PlayerPrefs.SetString(SaveKey,time.ToString(CultureInfo.InvariantCulture));

    }

    public void SavaEmpty()
    {
        PlayerPrefs.SetString(SaveKey, string.Empty);
    }
    /// <summary>
    /// 获得任务闪烁倒计时
    /// </summary>
    /// <returns></returns>
    public int GetTaskFlashdown()
    {
        int secondsLeft = AppConfig.TaskFlashTotalSeconds;
        string taskTime = PlayerPrefs.GetString(SaveKey);
        if (string.IsNullOrEmpty(taskTime)) //如果没有保存记录
        {
          
            secondsLeft = 0;
        }
        else
        {//如果有记录
            // The deadline is the saved moment plus the full period. For example, with a
            // 3600-second period, saved 10:00:00 and now 10:20:00 gives 2400 seconds left; at or
            // after 11:00:00 it gives 0.
            DateTime lastTime = DateTime.Parse(taskTime, CultureInfo.InvariantCulture).AddSeconds(AppConfig.TaskFlashTotalSeconds);
            DateTime currentTime = DateTime.Now;
            //如果当前时间大于最后的时间
            if (currentTime >= lastTime)
            {
                
                secondsLeft = 0;

            }
            else
            {
                secondsLeft = (int)(lastTime - currentTime).TotalSeconds;
               
            }

        }

        return secondsLeft;
    }
    /// <summary>
    /// 判断是否能有免费次数
    /// </summary>
    /// <returns></returns>
    public int IsCanOpenAD_OneHour()
    {
        int falg = 1;
        // 获取上次记录的时间
        string taskTime = PlayerPrefs.GetString(SaveKey);
        if (string.IsNullOrEmpty(taskTime)) //如果没有保存记录
        {
            falg = 1;
        }
        else
        {//如果有记录
            DateTime lastTime = DateTime.Parse(taskTime, CultureInfo.InvariantCulture);
            DateTime currentTime = DateTime.Now;
            //时间计算
            if ((currentTime - lastTime).TotalSeconds > AppConfig.TaskFlashTotalSeconds) //如果超出了一小时
            {
                falg = 1;
            }
            else
            {
                falg = 0;
            }

        }
        return falg;
    }
    /// <summary>
    /// 保存弹出看视屏窗口过来的时间
    /// </summary>
    public void SaveConmentDate()
    {
        DateTime dateTime = DateTime.Now;
        PlayerPrefs.SetString("Today", dateTime.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// 获取弹出页面过来的时间
    /// </summary>
    /// <returns></returns>
    public int GetCommentDate()
    {
        string conmentDate = PlayerPrefs.GetString("Today", null);
        Debug.Log(conmentDate);
        if (string.IsNullOrEmpty(conmentDate))
        {
            return 1; 
        }
        DateTime savedDate = DateTime.Parse(conmentDate, CultureInfo.InvariantCulture);
        DateTime now = DateTime.Now;
        // Returns 1 on any change of local calendar day since the save, even a few minutes across
        // midnight, and also when nothing is saved.
        if (savedDate.Year != now.Year || savedDate.Month != now.Month ||savedDate.Day != now.Day)
        {
            return 1;
        }
        return 0;
    }
}
