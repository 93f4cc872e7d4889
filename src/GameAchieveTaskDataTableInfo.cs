using System;
using System.Collections.Generic;

/// <summary>
/// 成就表的一行：每一级需要完成的数量和奖励金币
/// </summary>
[Serializable]
public class GameAchieveTaskDataTableInfo
{
    public int Id;
    public e_AchivieTaskType achivieTaskType;
    /// <summary>
    /// Index i here pairs with index i of FinishTaskAwardCoinList, one pair per level.
    /// </summary>
    public List<long> NeedFinishTaskCountList = new List<long>();
    public List<long> FinishTaskAwardCoinList = new List<long>();
    public bool IsNeedAdd;          //显示超出目标的数量
    public string EnDirection_1;    //说明：EnDirection_1 + 数量 + EnDirection_2
    public string EnDirection_2;
}
