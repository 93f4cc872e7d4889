/// <summary>
/// 成就任务类型
/// </summary>
public enum e_AchivieTaskType
{
    /// <summary>
    /// Values run 0 to 11 in this order; moving a member renumbers those after it.
    /// </summary>
    AllEarnCoins,
    AllFishCount,
    CapthRubbish,
    CapthSpecailFish,
    GetOffLineEarnCount,
    FinishTask,
    Perfact,
    OpenBox,
    SingleEarnCoins,
    SingleDepth,
    HaveRoadCount,
    UnlockFish
}
