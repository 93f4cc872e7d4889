/*
 * A serializable element row: its price, how it is got, the depth, fish-count and coin-percentage
 * bonuses it adds, its sprite and prefab, and its type.
 */
using Mr.AR;
using System;
using UnityEngine;

/// <summary>
/// 元素表的一行：鱼竿 1-14，渔夫 50-52
/// </summary>
[Serializable]
public class GameElementDataTableInfo
{
    public int Id;
    public string Name;
    public string Driction;                 //说明
    public int Price;
    public ElementCondition getCondition;   //获得方式
    public int AddLength;                   //加深度 (米)
    public int AddStrength;                 //加鱼数
    public int AddCoinRate;                 //加金币比例 (%)
    public Sprite m_RodSprite;
    public GameObject ElementPrefab;
    public GameElementType elementType;
}
