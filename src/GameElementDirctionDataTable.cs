/*
 * A ScriptableObject asset whose single serialized list holds the element description rows, each
 * with a picture, names and texts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 元素说明表 (Resources/GameElementDirctionDataTable)
/// </summary>
public class GameElementDirctionDataTable : ScriptableObject
{
    public List<GameElementDirctionDataTableInfo> ElementDirctionDataTable = new List<GameElementDirctionDataTableInfo>();
}
