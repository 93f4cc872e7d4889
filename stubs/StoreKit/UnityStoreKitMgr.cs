// Stands in for the store-rating plugin (App Store review on iOS, a rating alert elsewhere): the store is outside code this machine lacks; each request is only logged.
using UnityEngine;

/// <summary>
/// 商店评分：iOS 上请求 App Store 评分，其他平台弹出评分提示。商店不在本机，不会回答“已评分”。
/// </summary>
public class UnityStoreKitMgr : MonoBehaviour
{
    public static UnityStoreKitMgr Instance = null;

    void Awake()
    {
        Instance = this;
    }

    //是否 iOS 系统（可直接请求商店评分）
    public bool IOSSystemVersion()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    //请求商店评分
    public void GoToCommnet()
    {
        Debug.Log("UnityStoreKitMgr: store review requested");
    }

    //弹出评分提示
    public void ShowFreeAlert()
    {
        Debug.Log("UnityStoreKitMgr: rating alert shown");
    }
}
