using System;
using UnityEngine;

/// <summary>
/// Payload for the game log event; only GameLog is filled by SendEvent_GameLog.
/// </summary>
public class SystemCommonEventParameterInfo
{
    public SystemCommonEventParameterInfo()
    {

    }
    /// <summary>
    /// 命令 enum
    /// </summary>
    public Int32 CMD { get; set; }
    /// <summary>
    /// 游戏日志
    /// </summary>
    public String GameLog { get; set; }
}
