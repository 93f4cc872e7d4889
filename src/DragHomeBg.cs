/*
 * Drives the fish-selection screen: it holds the panels and texts for the buy dialog, picks scroll
 * bounds for the background from the screen's aspect ratio, and eases the background's vertical
 * position every frame. Each button handler plays a click sound first. Depending on the button, it
 * then closes a panel, hides this screen and reactivates an object on UI_GameController, or saves
 * the chosen fish as the selected role and loads MainScene. Instence is assigned in Awake so other
 * scripts can reach this object.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// 滑动背景获取鱼信息
/// </summary>
public class DragHomeBg : MonoBehaviour
{
    public static DragHomeBg Instence = null;
    [Tooltip("鱼购买框")]
    public GameObject ShowKuang;//购买鱼的弈购买角色框

    [Tooltip("当前主角名字文本")]
    public Text FishNameText;//当前主角名字文本

    [Tooltip("不能买遮罩")]
    public GameObject BugFishZheZhao;//不能买遮罩

    [Tooltip("不能买需要跳转的遮罩")]
    public GameObject NeedUrlZheZhao;//不能买需要跳转的遮罩

    [Tooltip("开始游戏遮罩")]
    public GameObject StartGameBtn;//开始游戏遮罩
    [Tooltip("开始游戏")]
    public GameObject StartGame;//开始游戏遮罩

    [Tooltip("购买角色位置")]
    public Transform ShowFishTransfrom;//购买角色位置
    [Tooltip("购买角色")]
    public GameObject ShowFish;//购买角色

    [Tooltip("金币购买角色")]
    public GameObject CoinBg;//金币购买角色
    [Tooltip("需要金币文本")]
    public Text NeedCoinText;//需要金币文本

    [Tooltip("特殊金币购买角色")]
    public GameObject SpecailCoinBg;//特殊金币购买角色
    [Tooltip("需要特殊金币数量文本")]
    public Text NeedSpecailCoinText;//需要特殊金币数量文本

    [Tooltip("其他条件获得角色")]
    public GameObject OtherBg;//其他条件获得角色
    [Tooltip("获取角色条件描述")]
    public Text FishNeedText;//获取角色条件描述
    [Tooltip("获取角色条件进展文本")]
    public Text CurrentFinishText;//获取角色条件进展文本

    public float LeftMax;//左边最大
    public float RightMax;//右边最大
    public float TopMax;//最上边最大
    public float BottemMax;//最下边最大

    float Width;//屏幕宽度
    float Height;//屏幕高度

    private Vector3 MouseStartPst;
    private float Dis;
    public Transform BgMove;//移动背景

    public GameObject m_FishDataPanel;
    private void Awake()
    {
        Instence = this;
    }
    // Use this for initialization
    void Start()
    {
        GetScreenSize();
    }

    /// <summary>
    /// Reparents ShowFish under ShowFishTransfrom and resets its local transform, so it sits
    /// exactly on that anchor with no rotation and unit scale, whatever its old parent was.
    /// </summary>
    public void SetShowFishPst()
    {
        ShowFish.transform.SetParent(ShowFishTransfrom);
        ShowFish.transform.localPosition = Vector3.zero;
        ShowFish.transform.localEulerAngles = Vector3.zero;
        ShowFish.transform.localScale = Vector3.one;
    }

    public void GetScreenSize()
    {
        Width = Screen.width;
        Height = Screen.height;
        // Height over width, rounded to one decimal, picks the bounds. 1080x2160 gives 2.0,
        // 1080x1920 gives 1.78 and then 1.8, and 1536x2048 gives 1.3, which falls to the last
        // branch. Rounding first is what lets the float equality checks below match.
        float ratio = (float)Math.Round(Height / Width, 1);
        Debug.Log(ratio);
        if (ratio == 2f)
        {
            TopMax = 0;
            BottemMax = 2415f;
            LeftMax = 547f;
            RightMax = -600;
        }
        else if (ratio == 1.8f)
        {
            TopMax = 0;
            BottemMax = 2465f;
            LeftMax = 547f;
            RightMax = -600;
        }
        else
        {
            TopMax = 0;
            BottemMax = 2465f;
            LeftMax = 435f;
            RightMax = -480;
        }
    }

    public void ReturnBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        // The offline-coin flag only goes from 0 to 1 here; a value that is already set is left as
        // it is.
        if (PlayerAccountDB.GetYetAddOffLineCoin == 0)
        {
            PlayerAccountDB.SetYetAddOffLineCoin(1);
        }
        UI_GameController.Instence.m_TXYuPiao.SetActive(true);
        UI_GameController.Instence.CheckHaveNew();
        gameObject.SetActive(false);
    }
    public void ClickClose()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        m_FishDataPanel.SetActive(false);
    }
    public void TuichuKuang()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        ShowKuang.SetActive(false);

    }
    public void ClickStartBtn()
    {
        VoiceContorller.Instence.PlayDiJi();
        // Reads BugFishId from BugFishAndShow.Instence, so that component must exist in the scene
        // when this is clicked.
        PlayerAccountDB.SetCurrentSelectRoleGUID(BugFishAndShow.Instence.BugFishId);
        SceneManager.LoadScene("MainScene");
    }

    public void ClickZheZhao()
    {
        //去购买按钮
    }
    float PointY;

    private void Update()
    {
        // Eases BgMove's y toward PointY and snaps to it once within 0.3 units. x and z are left
        // unchanged.
        if (Vector3.Distance(BgMove.localPosition, new Vector3(BgMove.localPosition.x, PointY, BgMove.localPosition.z))>=0.3f)
        {
            // Lerp clamps its factor at 1, so at 30 fps or slower 30 * deltaTime reaches 1 and y
            // jumps straight to PointY. At 60 fps, about half the remaining gap closes each frame.
            BgMove.localPosition = Vector3.Lerp(BgMove.localPosition, new Vector3(BgMove.localPosition.x, PointY, BgMove.localPosition.z),30f * Time.deltaTime);
        }
        else
        {
            BgMove.localPosition = new Vector3(BgMove.localPosition.x, PointY, BgMove.localPosition.z);
        }
    }
}
