/*
 * A ScriptableObject asset whose one serialized list holds the multi-language text rows.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言文本表 (Resources/GameTextDataTable)
/// </summary>
public class GameTextDataTable : ScriptableObject
{
    public List<GameTextDataTableInfo> TextDataTable = new List<GameTextDataTableInfo>();
}
