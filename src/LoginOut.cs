using UnityEngine;

/// <summary>
/// Facebook 分享：把分享请求交给社交分享服务。
/// </summary>
public class LoginOut : MonoBehaviour
{
    public static LoginOut Instance = null;

    public string ShareText;//分享内容

    void Awake()
    {
        // The last copy to wake wins, so a second LoginOut in the scene replaces the first.
        Instance = this;
    }

    //Facebook 分享
    public void FacebookShare()
    {
        ShareService.Share("Facebook", ShareText);
    }
}
