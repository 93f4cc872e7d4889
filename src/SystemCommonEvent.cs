using Mr.AR;
using System;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 公共事件中心  注册全局事件，系统监听事件中心
/// </summary>
public class SystemCommonEvent
{
    /// <summary>
    /// Static hub that lives for the whole process; listeners added by scene objects stay
    /// registered until those objects remove them.
    /// </summary>
    public static SystemCommonEvent Instance = new SystemCommonEvent();
    /// <summary>
    /// 游戏日志
    /// </summary>
    public GameLog UEvent_GameLog = new GameLog();

    /// <summary>
    /// 开始游戏 游戏对战
    /// </summary>
    public GameFightEvent GameFightUnityEvent = new GameFightEvent();

    /// <summary>
    /// 抽奖事件
    /// </summary>
    public GameEggLottery GameEggLotteryEvent = new GameEggLottery();

    /// <summary>
    /// welcome展示广告Event
    /// </summary>
    public GameAD GameUnityADEvent = new GameAD();

    /// <summary>
    /// 游戏UI事件
    /// </summary>
    public GameUI GameUIEvent = new GameUI();
    /// <summary>
    /// 刷新UI语言
    /// </summary>
    public UpdateUILanguage UpdateUILanguageEvent = new UpdateUILanguage();
}


/// <summary>
/// Each UnityEvent subclass is concrete and [Serializable] so the generic event type can be stored
/// as a field and shown by Unity.
/// </summary>
[Serializable]
public class UpdateUILanguage : UnityEvent<OpenCloseSettign> { }
/// <summary>
/// 游戏UI事件
/// </summary>
[Serializable]
public class GameUI : UnityEvent<UIParameterInfo> { }
/// <summary>
/// 游戏日志
/// </summary>
[Serializable]
public class GameLog : UnityEvent<SystemCommonEventParameterInfo> { }
/// <summary>
/// 游戏对战
/// </summary>
[Serializable]
public class GameFightEvent : UnityEvent<EventFightInfo> { }
/// <summary>
/// 游戏抽奖事件
/// </summary>
[Serializable]
public class GameEggLottery : UnityEvent<Int32> { }

/// <summary>
/// AD结果回调
/// </summary>
[Serializable]
public class GameAD : UnityEvent<ShowResult_Ad> { } 
