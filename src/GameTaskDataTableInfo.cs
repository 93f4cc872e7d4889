/*
 * A serializable level task row: its kind, two fish ids with their target counts, the coin reward,
 * whether progress carries over between games, its text and the two fish sprites.
 */
using System;
using UnityEngine;

/// <summary>
/// 关卡任务表的一行
/// </summary>
[Serializable]
public class GameTaskDataTableInfo
{
    public int Id;
    public TaskEnum m_TaskEnum;
    public int FristNeedFinishTaskID;       //第一条鱼ID
    public int SecondNeedFinishTaskID;      //第二条鱼ID
    public int FristNeedFinishTaskCount;    //第一项需要完成的数量
    public int SecondNeedFinishTaskCount;   //第二项需要完成的数量
    public int AwardCoinCount;              //奖励金币
    public bool IsNeedSave;                 //进度是否跨局保存
    public string EnDirection;              //任务说明
    public Sprite m_FirstFishSprite;
    public Sprite m_SecondFishSprite;
}
