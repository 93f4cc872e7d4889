/*
 * A scene singleton set in Awake, so callers before that see null; PlayZhiNanAnimator starts the
 * ZhiNanOut state on the guide animator.
 */
using UnityEngine;

/// <summary>
/// 游戏主页：指南页退出后回到这里。
/// </summary>
public class UI_GamePage : MonoBehaviour
{
    public static UI_GamePage Instence = null;

    public GameObject ShowPanel;//主页面板
    public Animator ZhiNanAnimator;//指南动画

    void Awake()
    {
        Instence = this;
    }

    //播放指南退出动画
    public void PlayZhiNanAnimator()
    {
        ZhiNanAnimator.Play("ZhiNanOut");
    }
}
