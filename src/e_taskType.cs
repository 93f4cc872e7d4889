/// <summary>
/// 每日任务类型
/// </summary>
public enum e_taskType
{
    /// <summary>
    /// Values run 0 to 8; saved table rows store the number, not the name.
    /// </summary>
    LookAd,
    AllPlayGame,
    Perfact,
    UpDepth,
    UpNet,
    UpOffline,
    OpenGoldFish,
    CapthSpecailFish,
    OpenBox
}
