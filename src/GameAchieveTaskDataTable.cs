using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成就表 (Resources/GameAchieveTaskDataTable)
/// </summary>
public class GameAchieveTaskDataTable : ScriptableObject
{
    /// <summary>
    /// A new asset starts with an empty list rather than null.
    /// </summary>
    public List<GameAchieveTaskDataTableInfo> AchieveTaskDataTable = new List<GameAchieveTaskDataTableInfo>();
}
