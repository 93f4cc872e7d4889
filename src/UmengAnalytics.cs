using UnityEngine;

/// <summary>
/// 统计：没有接统计 SDK，事件只写日志；CoinRate 把金币数变成显示的文字。
/// </summary>
public class UmengAnalytics : MonoBehaviour
{
    public static UmengAnalytics Instence = null;

    static readonly string[] Units = { "K", "M", "B", "T" };

    void Awake()
    {
        Instence = this;
    }

    /// <summary>
    /// Below 1000 the amount is shown in full; above, in K / M / B / T with up to two decimals,
    /// cut rather than rounded: 999 → "999", 1500 → "1.5K", 2781 → "2.78K", 1000000 → "1M".
    /// </summary>
    public string CoinRate(long num)
    {
        if (num < 1000)
        {
            return num.ToString();
        }
        long unit = 1000;
        int index = 0;
        while (index < Units.Length - 1 && num / unit >= 1000)
        {
            unit *= 1000;
            index++;
        }
        long fraction = num % unit * 100 / unit;//两位小数
        string text = (num / unit).ToString();
        if (fraction > 0)
        {
            text += "." + fraction.ToString("00").TrimEnd('0');
        }
        return text + Units[index];
    }

    public void AnalyticsEvent(string eventId)
    {
        Debug.Log("Umeng event: " + eventId);
    }

    public void SetLevel(int level)
    {
        Debug.Log("Umeng level: " + level);
    }

    public void Open_Shop()
    {
        AnalyticsEvent("Open_Shop");
    }

    public void Open_FishHome()
    {
        AnalyticsEvent("Open_FishHome");
    }

    public void Collect_OfflineX2()
    {
        AnalyticsEvent("Collect_OfflineX2");
    }

    public void Collect_OverX2()
    {
        AnalyticsEvent("Collect_OverX2");
    }

    public void Click_Share()
    {
        AnalyticsEvent("Click_Share");
    }
}
