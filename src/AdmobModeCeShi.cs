using UnityEngine;

/// <summary>
/// 广告入口：Jone 播放激励视频，Cone 播放插屏广告，都经 SimpletonDemo 交给广告 SDK。
/// </summary>
public class AdmobModeCeShi : MonoBehaviour
{
    public static AdmobModeCeShi Instence = null;

    void Awake()
    {
        Instence = this;
    }

    //激励视频
    public void Jone()
    {
        SimpletonDemo.Instance.rewardShow();
    }

    //插屏广告
    public void Cone()
    {
        SimpletonDemo.Instance.interstitialShow();
    }
}
