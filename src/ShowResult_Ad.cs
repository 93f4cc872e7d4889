/// <summary>
/// 广告播放结果
/// </summary>
public enum ShowResult_Ad
{
    Finished,
    Skipped,
    Failed
}
