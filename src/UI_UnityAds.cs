/*
 * Shows a tip for ad and network failures in Chinese or English by the language setting, then
 * hides it after m_TipTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 广告提示：没有广告、没有网络、离线没有网络时给玩家的消息，显示一会儿后自动隐藏。
/// </summary>
public class UI_UnityAds : MonoBehaviour
{
    public static UI_UnityAds Instance = null;

    public AdEnum CurrentAdEnum = AdEnum.None;//当前观看的广告

    public GameObject m_TipObj;//提示面板
    public Text m_TipText;//提示文字
    public float m_TipTime = 2f;//显示时间

    void Awake()
    {
        Instance = this;
    }

    //没有广告填充
    public void ADSFailed()
    {
        ShowTip("暂时没有广告，请稍后再试", "No ads available right now, please try again later");
    }

    //没有网络
    public void ADSNoNetWork()
    {
        ShowTip("当前没有网络，请检查网络连接", "No network connection, please check your network");
    }

    //离线没有网络
    public void OfflineSNoNetWork()
    {
        ShowTip("当前没有网络，连接网络后才能领取离线收益", "No network connection, connect to collect your offline earnings");
    }

    void ShowTip(string chinese, string english)
    {
        // Only setting 1 gives Chinese; any other value gives English.
        m_TipText.text = PlayerAccountDB.SettingLaunguage == 1 ? chinese : english;
        m_TipObj.SetActive(true);
        // Cancelling first restarts the timer, so a second tip shown within the time stays up its
        // full m_TipTime instead of being hidden by the earlier Invoke.
        CancelInvoke("HideTip");
        Invoke("HideTip", m_TipTime);
    }

    void HideTip()
    {
        m_TipObj.SetActive(false);
    }
}
