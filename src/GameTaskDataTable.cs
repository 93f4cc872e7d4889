/*
 * A ScriptableObject asset whose one serialized list holds the level task rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡任务表 (Resources/GameTaskDataTable)
/// </summary>
public class GameTaskDataTable : ScriptableObject
{
    public List<GameTaskDataTableInfo> TaskDataTable = new List<GameTaskDataTableInfo>();
}
