/// <summary>
/// 关卡任务类型
/// </summary>
public enum TaskEnum
{
    /// <summary>
    /// Unity stores enum fields by number, so add new members only at the end.
    /// </summary>
    SingleFishCount,        //单条鱼数量
    SingleFishAllCount,     //单条鱼累计数量
    DoubleFishAllCount,     //双条鱼累计数量
    FishTypeDifferentCount, //多种鱼数量
    RubbishCount,           //总垃圾数量
    SpecailFishCount,       //总特殊鱼数量
    xTimerNotFish,          //N秒无鱼
    AllDepthCount,          //累计深度
    AllEarnToFishMoney,     //钓够金币
    PowerSliderPerfact      //Perfect 抛竿
}
