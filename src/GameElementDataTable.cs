/*
 * A ScriptableObject asset whose one serialized list holds the element rows; the list starts
 * empty, not null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 元素表 (Resources/GameElementDataTable)
/// </summary>
public class GameElementDataTable : ScriptableObject
{
    public List<GameElementDataTableInfo> ElementDataTable = new List<GameElementDataTableInfo>();
}
