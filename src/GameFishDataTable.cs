/*
 * A ScriptableObject asset whose one serialized list holds the fish rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 鱼表 (Resources/GameFishDataTable)
/// </summary>
public class GameFishDataTable : ScriptableObject
{
    public List<GameFishDataTableInfo> FishDataTable = new List<GameFishDataTableInfo>();
}
