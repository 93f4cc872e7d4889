/*
 * A ScriptableObject asset of UI settings: a pressed-button colour, the shop lock mask colour,
 * shop roles, themes and the settings prefab.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI 配置：颜色、商城角色、主题、设置界面预制体 (Resources/GameUIDataTable)
/// </summary>
public class GameUIDataTable : ScriptableObject
{
    public Color ButtonOnDown;
    public Color ShopLockMaskColor;
    public List<ShopBuyRoleInfo> ShopRoleList = new List<ShopBuyRoleInfo>();
    public List<ThemeInfo> ThemeList = new List<ThemeInfo>();
    public GameObject UISetting_Prefab;
}
