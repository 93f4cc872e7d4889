using Mr.AR;
using System;
using UnityEngine;

/// <summary>
/// 游戏元素运行时信息
/// </summary>
public class GameElementInfo
{
    /// <summary>
    /// 游戏角色Id
    /// </summary>
    public Int32 GameRoleId { get; set; }

    /// <summary>
    /// 元素类型
    /// </summary>
    public GameElementType elementType { get; set; }
    /// <summary>
    /// 元素预制体
    /// </summary>
    public GameObject ElementPrefab { get; set; }
 
    /// <summary>
    /// 属性
    /// </summary>
    public GameElementConfig  PropertyInfo= new GameElementConfig();
 

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="configInfo"></param>
    /// <param name="gameElement"></param>
    public void SetPropertyInfo(GameElementDataTableInfo configInfo, GameElement gameElement)
    {
        // A missing config row leaves the element's Inspector values untouched.
        if (configInfo == null)
        {
            return;
        }
        // Only the GameElement is changed; this object's own fields and PropertyInfo are never
        // written here.
        gameElement.StartSetValueForProperty(configInfo);
    }

}
