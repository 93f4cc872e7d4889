/*
 * A ScriptableObject asset whose one serialized list holds the daily task rows, in list order.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每日任务表 (Resources/GameDayTaskDataTable)
/// </summary>
public class GameDayTaskDataTable : ScriptableObject
{
    public List<GameDayTaskDataTableInfo> DayTaskDataTable = new List<GameDayTaskDataTableInfo>();
}
