using System;
using UnityEngine;

/// <summary>
/// 主题
/// </summary>
[Serializable]
public class ThemeInfo
{
    public int ID;
    /// <summary>
    /// Renaming these fields would drop the values already stored in UI table assets.
    /// </summary>
    public int UnlockLevel;     //通过该关卡解锁
    public Sprite BgImage;      //背景图
}
