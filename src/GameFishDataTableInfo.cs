using System;
using UnityEngine;

/// <summary>
/// 鱼表的一行
/// </summary>
[Serializable]
public class GameFishDataTableInfo
{
    public int Id;
    public string ChFishName;       //鱼名
    public FishEnum m_FishEnum;     //鱼的种类
    public int Valuable;            //价值多少钱
    public int AdditionProp;        //总金币加成比例
    public int GridNum;             //占几个格子
    public float MoveSpeed;         //游动速度
    /// <summary>
    /// AreaMin and AreaMax bound the depth range in meters; keep AreaMin no greater than AreaMax.
    /// </summary>
    public int AreaMin;             //出现区域下限 (米)
    public int AreaMax;             //出现区域上限 (米)
    public GameObject Fishprefab;       //钓到后挂在线上的图片预制体
    public GameObject SceneFishprefab;  //水里游的鱼预制体
    public Sprite m_Sprite;         //鱼的贴图
    public Sprite m_NewFishSprite;  //结算与新鱼图
}
