using System;

/// <summary>
/// 每日任务表的一行
/// </summary>
[Serializable]
public class GameDayTaskDataTableInfo
{
    public int Id;
    public e_taskType e_TaskType;
    /// <summary>
    /// Renaming this field would drop the counts already saved in the table asset.
    /// </summary>
    public int FristNeedFinishTaskCount;    //需要完成次数
    public string EnDirection_1;            //任务说明
}
