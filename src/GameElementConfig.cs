using Mr.AR;
using System;
using UnityEngine;

/// <summary>
/// 游戏元素属性配置  动态赋值
/// 
/// </summary>
public class GameElementConfig
{
    /// <summary>
    /// 元素移动速度
    /// </summary>
    public Int32 Speed { get; set; }
    /// <summary>
    /// 元素大小
    /// </summary>
     
    public Int32 Scale { get; set; }
    /// <summary>
    /// 元素类型
    /// </summary>
    public GameElementType elementType { get; set; }
    /// <summary>
    /// 元素预制体
    /// </summary>
    public GameObject ElementPrefab { get; set; }
     
}
