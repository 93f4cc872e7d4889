/*
 * Offers one send method per hub event. Each one forwards its argument, or wraps it, and invokes
 * the matching UnityEvent on SystemCommonEvent.Instance, which calls every current listener
 * synchronously before returning. The shared static Instance holds no state.
 */
using Mr.AR;
using System;
using UnityEngine;

/// <summary>
/// 发送系统事件
/// </summary>
public class SendCommonEvent
{
    public static SendCommonEvent Instance = new SendCommonEvent();
    /// <summary>
    /// 游戏日志
    /// </summary>
    /// <param name="log"></param>
    public void SendEvent_GameLog(String log)
    {
        // Only GameLog is filled; CMD keeps its default of 0.
        SystemCommonEventParameterInfo info = new SystemCommonEventParameterInfo();
        info.GameLog = log;
        SystemCommonEvent.Instance.UEvent_GameLog.Invoke(info);
    }

    public void Send_UpdateUILanguageEvent(OpenCloseSettign cmd)
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.Invoke(cmd);
    }

    /// <summary>
    /// 发送游戏事件 
    /// </summary>
    public void SendEvent_GameFight(EventFightInfo info)
    {
        SystemCommonEvent.Instance.GameFightUnityEvent.Invoke(info);
    }

    public void SendEvent_AD(ShowResult_Ad show)
    {
        SystemCommonEvent.Instance.GameUnityADEvent.Invoke(show);
    }

    /// <summary>
    /// 发送UI事件
    /// </summary>
    public void Send_GameUIEvent(UIParameterInfo msg)
    {
        SystemCommonEvent.Instance.GameUIEvent.Invoke(msg);
    }
}
