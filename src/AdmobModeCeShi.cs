using UnityEngine;

/// <summary>
/// 广告入口：ShowRewardedAd 播放激励视频，ShowInterstitialAd 播放插屏广告，都经 SimpletonDemo 交给广告 SDK。
/// </summary>
public class AdmobModeCeShi : MonoBehaviour
{
    public static AdmobModeCeShi Instence = null;

    void Awake()
    {
        Instence = this;
    }

    //激励视频
    public void ShowRewardedAd()
    {
        SimpletonDemo.Instance.rewardShow();
    }

    //插屏广告
    public void ShowInterstitialAd()
    {
        SimpletonDemo.Instance.interstitialShow();
    }
}
