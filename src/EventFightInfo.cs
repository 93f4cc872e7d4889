/*
 * Fight event payload: a command, which defaults to the egg animation, and an egg id.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏对战事件信息
/// </summary>
public class EventFightInfo
{
    public EnumFightCMD CMD = EnumFightCMD.PlayEggAnimation;
    public Int32 EggID;
}
