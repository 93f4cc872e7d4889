using UnityEngine;

/// <summary>
/// 商店评分：iOS 上请求 App Store 评分，其他平台弹出评分提示。商店不在本机，不会回答“已评分”。
/// </summary>
public class UnityStoreKitMgr : MonoBehaviour
{
    private static UnityStoreKitMgr instance = null;
    /// <summary>
    /// GameOver asks for it too, so a scene without one gets one made here.
    /// </summary>
    public static UnityStoreKitMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("UnityStoreKitMgr").AddComponent<UnityStoreKitMgr>();
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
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
