/*
 * A serializable element description row keyed by Id, with a picture and an En and a Ch name and
 * description.
 */
using System;
using UnityEngine;

/// <summary>
/// 元素说明表的一行
/// </summary>
[Serializable]
public class GameElementDirctionDataTableInfo
{
    public int Id;
    public Sprite Picture;
    public string EnName;
    public string ChName;
    public string EnDirction;
    public string ChDirction;
}
