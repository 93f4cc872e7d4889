/*
 * Scrolls a background RectTransform down to a depth and back up on a 0.02 s InvokeRepeating tick
 * that ResetData starts. While the UI controller's isStart is set, Down raises the background's y
 * by BgSpeed each tick, and SetSpeed retunes that step from the metres reached. At canDepth the
 * tick schedules ComeBack, which sets isBack; later ticks then lower y until it clamps at 386 and
 * isStart is cleared. LoadAd derives canDepth and canNetFish from player levels and a table entry,
 * and places a bonus box below the bottom.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背景滚动控制
/// </summary>
public class BgMove : MonoBehaviour
{
    public static BgMove Instence = null;

    [Tooltip("背景")]
    public RectTransform m_bg;
    [Tooltip("移动速度")]
    public float moveSpeed = 1f;
    [Tooltip("开始的位置")]
    public Vector3 startPst = new Vector3(0.0f, 1846.0f, 0.0f);
    [Tooltip("可以下沉多少")]
    public int canDepth = 30;

    [Tooltip("可以网几条鱼")]
    public int canNetFish = 3;
    [Tooltip("深度文本")]
    public Text m_DepthTest;

    [Tooltip("回走")]
    public bool isBack = false;
    [Tooltip("当前距离")]
    public float dis = 0;

    public int BGAddSpeed = 20;
    public int BgSpeed = 20;
    public int StartSpeed = 50;
    /// <summary>
    /// Extra upward step that grows by 3 each tick while IsAddSpeed holds and IsStop is false, so
    /// steps run 17, 20, 23 and so on.
    /// </summary>
    private float GouHuiAddSpeed = 0;

    [Tooltip("UI")]
    public UI_GameController m_UI_GameController;
    public bool IsAddSpeed = false;

    public bool IsStop;
    public bool IsCanControllerDrag = false;
    public GameObject m_DepthTextObj;
    [Tooltip("到底后计时")]
    public float timer;

    public bool IsLengthAdd = false;
    public bool IsLengthDown = false;
    public bool IsReturnCenter = false;
    public float downTimer = 0.0f;

    public GameObject m_Box;
    public Vector3 m_BoxPst;
    public GameObject m_ShouZhiYinObj;
    public bool m_IsShowDragFinger = false;

    void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start()
    {
        m_UI_GameController = UI_GameController.Instence;
        ResetData();
    }

    public void ResetData()
    {
        isBack = false;
        dis = 0;
        IsLengthAdd = false;
        GouHuiAddSpeed = 0;
        IsAddSpeed = false;
        IsCanControllerDrag = false;
        IsLengthAdd = false;
        IsLengthDown = false;
        IsReturnCenter = false;
        m_IsShowDragFinger = false;
        startPst = new Vector3(0.0f, 1846.0f, 0.0f);
        m_DepthTextObj.SetActive(false);
        // Cancelling first keeps repeated ResetData calls from stacking a second tick.
        CancelInvoke("BackGroundMove");
        InvokeRepeating("BackGroundMove", 0, 0.02f);
    }

    void BackGroundMove()
    {
        if (m_UI_GameController.isStart)
        {
            // With canDepth 30, descent continues until y reaches 1100 + 3000 = 4100.
            if ((dis / 100) < canDepth)
            {
                downTimer++;
                Down();
            }
            else
            {
                if (isBack)
                {
                    m_DepthTextObj.SetActive(false);
                    timer += Time.deltaTime;

                    // The 1000 and 1540 thresholds match those Down crosses on the way down; here
                    // they fire on every tick once y falls back below them.
                    if (m_bg.transform.localPosition.y < 1000)
                    {
                        m_UI_GameController.ShowPlayer();
                        m_ShouZhiYinObj.SetActive(false);
                        IsReturnCenter = true;
                    }

                    if (m_bg.transform.localPosition.y <= 1540)
                    {
                        IsLengthDown = true;
                        UI_GameController.Instence.SetXianAndGouPansent(true);
                    }

                    // The background rises 14 units a tick until y would pass 386, where it is
                    // clamped and isStart is cleared. While IsAddSpeed and IsStop are both set, it
                    // holds still.
                    if ((m_bg.transform.localPosition.y) > 386)
                    {
                        if (IsAddSpeed)
                        {
                            m_ShouZhiYinObj.SetActive(false);
                            if (IsStop == false)
                            {
                                GouHuiAddSpeed += 3;
                                m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - 14 - GouHuiAddSpeed, 0);
                            }
                        }
                        else
                        {
                            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - 14, 0);
                        }
                    }
                    else
                    {
                        m_ShouZhiYinObj.SetActive(false);
                        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
                        m_UI_GameController.isStart = false;
                    }
                }
                else
                {
                    // This runs every tick until isBack is set, so several ComeBack calls may be
                    // queued; ComeBack cancels the rest.
                    Invoke("ComeBack", 0.2f);
                    m_IsShowDragFinger = true;
                }
            }
        }
        else
        {
            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
        }
    }

    void Down()
    {
        // The step comes from the SetSpeed call on the previous tick; BgSpeed keeps its last value
        // until dis exceeds 0.
        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y + BgSpeed, 0);
        if (m_bg.transform.localPosition.y >= 1000)
        {
            UI_GameController.Instence.SetXianAndGouPansent(false);
            IsLengthAdd = true;
        }
        if (m_bg.transform.localPosition.y >= 1540)
        {
            UI_GameController.Instence.SetCanvasParent();
        }
        dis = m_bg.localPosition.y - 1100.0f;
        SetSpeed();
    }

    /// <summary>
    /// Pauses the boosted rise for 0.6 s; SetNotStop then plays PlayJuanXian and clears IsStop.
    /// </summary>
    public void SetStopBgMove()
    {
        IsStop = true;
        IsReturnCenter = true;
        Invoke("SetNotStop", 0.6f);
    }

    void SetNotStop()
    {
        VoiceContorller.Instence.PlayJuanXian();
        IsStop = false;
    }

    /// <summary>
    /// Chooses an integer step per tick: 123 in the first 5 m and 40 within 5 m of canDepth.
    /// Otherwise it is derived from canDepth: 30 gives (30 - 10) * 100 / 20 = 100, and 60 uses
    /// divisor 40 to give 125.
    /// </summary>
    void SetSpeed()
    {
        if (dis > 0)
        {
            ShowDepth();
            if (canDepth <= 50)
            {
                if ((dis / 100) < 5)
                {
                    BgSpeed = 123;
                }
                else if ((canDepth - dis / 100) <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    BgSpeed = (canDepth - 10) * 100 / 20;
                }
            }
            else
            {
                if ((dis / 100) < 5)
                {
                    BgSpeed = 123;
                }
                else if ((canDepth - dis / 100) <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    BgSpeed = (canDepth - 10) * 100 / 40;
                }
            }
        }
    }

    /// <summary>
    /// Cancels ComeBack calls still queued and turns on Gou's box collider. After 1 s it shows the
    /// drag hint, unless ResetData has cleared m_IsShowDragFinger in the meantime.
    /// </summary>
    void ComeBack()
    {
        CancelInvoke("ComeBack");
        isBack = true;
        IsLengthAdd = false;
        m_DepthTextObj.SetActive(false);
        Gou.Instence.SetBoxCollider(true);
        m_UI_GameController.m_PerfactTx.SetActive(false);
        Invoke("ShowDragZhiYin", 1);
    }

    void ShowDragZhiYin()
    {
        if (m_IsShowDragFinger)
        {
            m_ShouZhiYinObj.SetActive(true);
        }
    }

    void ShowDepth()
    {
        IsCanControllerDrag = true;
        m_DepthTest.gameObject.SetActive(true);
        // Metres are truncated; for example, dis 2350 shows as -23M.
        m_DepthTest.text = "-" + (int)(dis / 100) + "M";
    }

    /// <summary>
    /// 加载广告鱼
    /// </summary>
    /// <param name="depth"></param>
    public void LoadAd(int depth)
    {
        GameElementDataTableInfo info = new GameElementDataTableInfo();
        // Player id 52 reads element 9 instead of the current rod's entry.
        if (PlayerAccountDB.GetCurrentPlayerId == 52)
        {
            info = LoadGameConfigDB.Instance.GetElementInfo(9);
        }
        else
        {
            info = LoadGameConfigDB.Instance.GetElementInfo(PlayerAccountDB.GetCurrentFishRodId);
        }
        // For example, depth level 2, depth 5 and AddLength 0 give 30 + 10 + 5 + 0 = 45 m.
        canDepth = 30 + (PlayerAccountDB.GetDepthLevel - 1) * 10 + depth + info.AddLength;
        AchiveTaskSaveDB.SetCanDepth(canDepth);
        canNetFish = 3 + PlayerAccountDB.GetNetLevel - 1 + info.AddStrength;
        m_UI_GameController.FishRodAddCoin = info.AddCoinRate;

        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllDepthCount)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += canDepth;
            GameConTask.Instence.CheckTaskRate();
        }
        // Integer Random.Range excludes its maximum, so x falls in -260 to 259. y sits 500 below
        // -canDepth * 100, for example -3500 for 30 m.
        int pstx = UnityEngine.Random.Range(-260, 260);
        m_BoxPst = new Vector3(pstx, -canDepth * 100 - 500, 0);

        if (LimitActivitySaveDB.GetHaveDay() > 0 && !OwnPlayerDB.Instance.GetDict().Contains(52))//邀请活动
        {
            LimitActivity.Instence.ShowFish(canDepth);
        }
        CheckBoxShow();
    }

    public void CheckBoxShow()
    {
        // Rolls 0 to 99, so the box shows on about 5 in 100 calls, and only after more than 20
        // games.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < 5 && PlayerAccountDB.GetPlayGameCount > 20)
        {
            m_Box.SetActive(true);
            m_Box.transform.localPosition = m_BoxPst;
        }
        else
        {
            m_Box.SetActive(false);
        }
    }
}
