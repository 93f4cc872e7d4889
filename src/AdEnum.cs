/// <summary>
/// 当前观看的广告是为了什么奖励
/// </summary>
public enum AdEnum
{
    /// <summary>
    /// This is value 0, so an unset AdEnum reads as None. Later entries are numbered by position.
    /// </summary>
    None,
    AddCoin,
    AddLength,       //加深度
    AddStrength,     //加鱼网
    AddOffline,      //加离线收益
    CollectX2_Offline,
    CollectX2_Over,
    CollectX3_Over,
    OpenBox,
    FinishTaskAward,
    OneKeyGotAwardTask_X2,
    OneMore
}
