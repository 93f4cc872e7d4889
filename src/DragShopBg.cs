/*
 * Drives the shop screen where a role is shown for purchase. It has button handlers for leaving
 * the shop, closing the purchase box and starting the game with the chosen role, plus the
 * tilt-and-follow logic for a dragged background panel. Start measures the UI panel once, and the
 * drag routines read those half sizes. Each drag routine first checks the BgMove singleton. While
 * its drag flag is off, the panel is put upright at a fixed spot. While dragging, the panel is
 * tilted by at most 15 degrees, and two of the routines also ease it sideways and clamp it within
 * the panel's half width.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DragShopBg : MonoBehaviour
{
    bool isDrag = false;
    public static DragShopBg Instence = null;
    [Tooltip("鱼购买框")]
    public GameObject ShowKuang;
    [Tooltip("当前主角名字文本")]
    public Text FishNameText;
    [Tooltip("不能买遮罩")]
    public GameObject BugFishZheZhao;
    [Tooltip("不能买需要跳转的遮罩")]
    public GameObject NeedUrlZheZhao;
    [Tooltip("开始游戏遮罩")]
    public GameObject StartGameBtn;
    [Tooltip("开始游戏")]
    public GameObject StartGame;
    [Tooltip("购买角色位置")]
    public Transform ShowFishTransfrom;
    [Tooltip("购买角色")]
    public GameObject ShowFish;
    [Tooltip("金币购买角色")]
    public GameObject CoinBg;
    [Tooltip("需要金币文本")]
    public Text NeedCoinText;
    [Tooltip("特殊金币购买角色")]
    public GameObject SpecailCoinBg;
    [Tooltip("需要特殊金币数量文本")]
    public Text NeedSpecailCoinText;
    [Tooltip("其他条件获得角色")]
    public GameObject OtherBg;
    [Tooltip("获取角色条件描述")]
    public Text FishNeedText;
    [Tooltip("获取角色条件进展文本")]
    public Text CurrentFinishText;

    public Vector3 PlayerMoveDiec;  //平滑移动的方向向量

    public float LeftMax;
    public float RightMax;
    public float TopMax;
    public float BottemMax;

    /// <summary>
    /// Half of the UI panel width, set in GetScreenSize; the drag routines clamp BgPanel's local x
    /// into the range -Width to Width.
    /// </summary>
    public float Width;
    float Height;

    Vector3 MouseStartPst;
    float Dis;
    public RectTransform BgPanel;
    public Transform gouAndXian;

    public Vector3 playerPst;//判断方向的点位参考位置
    Vector3 targetDir;//方向向量
    float angle;//目标方向与x轴的夹角
    public RectTransform m_UIPanelTra;
    float whithPro;   //图片实际像素在UI坐标系中的比例
    float heightPro;   //图片实际像素在UI坐标系中的比例
    public Vector3 ScreenPst;
    Vector3 TargetPst;
    float angleCallCount;
    public Transform m_target;

    void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start()
    {
        GetScreenSize();
    }

    public void SetShowFishPst()
    {
        // Reparenting, then zeroing local position and rotation and resetting scale, places the
        // preview exactly on the anchor whatever transform it had under its old parent.
        ShowFish.transform.SetParent(ShowFishTransfrom);
        ShowFish.transform.localPosition = Vector3.zero;
        ShowFish.transform.localEulerAngles = Vector3.zero;
        ShowFish.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Takes half the panel's size, the ratio of UI units to screen pixels on each axis and the
    /// screen centre. It then picks edge limits from the panel's aspect ratio.
    /// </summary>
    public void GetScreenSize()
    {
        //获取屏幕大小
        Width = m_UIPanelTra.rect.width / 2f;
        Height = m_UIPanelTra.rect.height / 2f;

        // UI units per screen pixel; for example, a panel 1920 units wide on a 960-pixel-wide
        // screen gives 2.
        whithPro = (m_UIPanelTra.rect.width / Screen.width);   //图片实际像素在UI坐标系中的比例
        heightPro = (m_UIPanelTra.rect.height / Screen.height);   //图片实际像素在UI坐标系中的比例

        //获取屏幕中点位置
        ScreenPst = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // Half height over half width equals the full aspect ratio, rounded to one decimal, for
        // example 540 / 960 = 0.5625 gives 0.6. Round returns a double already snapped to one
        // decimal, which is cast to float before being compared with 0.5f and 0.6f.
        float Rate = (float)System.Math.Round(Height / Width, 1);
        // The 0.5 branch sets TopMax and LeftMax, and the others set RightMax and LeftMax; any
        // limit a branch does not set keeps its inspector value.
        if (Rate == 0.5f)    //0.5
        {
            TopMax = -1100f;
            LeftMax = -121f;
        }
        else if (Rate == 0.6f)   //0.6
        {
            RightMax = 350f;
            LeftMax = 17f;
        }
        else
        {
            RightMax = 460f;
            LeftMax = 22f;

        }

    }

    public void ReturnBtn()
    {
       
        SceneManager.LoadScene("Level_Shop");
    }

    public void TuichuKuang()
    {
        ShowKuang.SetActive(false);
    }

    public void ClickStartBtn()
    {
        VoiceContorller.Instence.PlayDiJi();
        // The role id held by BugFishAndShow is saved as the selected role before LoadScene,
        // because a single-mode load tears down this scene.
        PlayerAccountDB.SetCurrentSelectRoleGUID(BugFishAndShow.Instence.BugFishId);

        SceneManager.LoadScene("MainScene");
    }

    public void ClickZheZhao()
    {
    }


    public void SetPst()
    {
        playerPst = new Vector3(BgPanel.localPosition.x, 18, 0);
    }

    /// <summary>
    /// Moves the panel toward TargetPst by 30% of the remaining gap per call, for example x 0
    /// toward 100 gives 30 then 51. It snaps once within 0.2 to end the tail of ever-smaller steps,
    /// clamps x to ±Width, then tilts toward TargetPst.
    /// </summary>
    void PstLateUpdate()
    {
        if (BgMove.Instence == null)
        {
            return;
        }
        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {
                BgPanel.localPosition = Vector3.Lerp(BgPanel.localPosition, TargetPst, 0.3f);
                //如果差值很小了的话，直接使得两点相等了，防止抖动
                if (Vector3.Distance(BgPanel.localPosition, TargetPst) < 0.2f)
                {
                    BgPanel.localPosition = TargetPst;
                }

                // The reference point takes the eased x before the clamp below, so it can lie
                // outside ±Width on a frame where the panel itself is pulled back.
                playerPst = new Vector3(BgPanel.localPosition.x, 100, 0);
                if (BgPanel.localPosition.x > Width)
                {
                    BgPanel.localPosition = new Vector3(Width, BgPanel.localPosition.y, 0);
                }
                else if (BgPanel.localPosition.x < -Width)
                {
                    BgPanel.localPosition = new Vector3(-Width, BgPanel.localPosition.y, 0);
                }


                //获取方向向量
                targetDir = TargetPst - playerPst;
                Debug.Log(targetDir + "//////");

                //得到移动方向与右方向的夹角
                angle = 90 - Vector3.Angle(Vector3.right, targetDir);
                Debug.Log(angle + "*********");
                //限制角度
                if (angle > 15)
                {
                    angle = 15;
                }
                if (angle < -15)
                {
                    angle = -15;
                }

                // Vector3.Angle is unsigned (0 to 180), so 90 minus it is positive when the
                // direction leans right and negative when it leans left. For example, a direction
                // of (10, 10, 0) gives 90 - 45 = 45, cut to a 15-degree z tilt.
                BgPanel.localEulerAngles = new Vector3(0, 0, angle);


            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // When BgMove turns dragging off, the panel is set upright at the fixed local spot (3,
            // 0, 100).
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }


    }

    /// <summary>
    /// Changes only the tilt, never the position. While the pointer's x is exactly unchanged since
    /// the previous call, the tilt decays by 0.2 degrees per call toward zero, so 15 degrees
    /// settles in about 75 calls; a moving pointer keeps the current angle.
    /// </summary>
    void ControllerAngle()
    {
        if (BgMove.Instence == null)
        {
            return;
        }
        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {
                //新方法 算鼠标偏移距离
                if (angle > 15)
                {
                    angle = 15;
                }
                if (angle < -15)
                {
                    angle = -15;
                }
                Dis = Input.mousePosition.x - MouseStartPst.x;
                if (Dis == 0)
                {
                    if (angle > 0)
                    {
                        angle -= 0.2f;
                        if (angle <= 0)
                        {
                            angle = 0;
                        }
                    }
                    else if (angle < 0)
                    {
                        angle += 0.2f;
                        if (angle >= 0)
                        {
                            angle = 0;
                        }
                    }
                }
                BgPanel.localEulerAngles = new Vector3(0, 0, angle);
                angleCallCount++;
                MouseStartPst = Input.mousePosition;
                // angleCallCount counts calls, so SetPst runs on every second call.
                if (angleCallCount == 2)
                {
                    SetPst();
                    angleCallCount = 0;
                }

                playerPst = new Vector3(BgPanel.localPosition.x, 960, 0);
            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }
    }

    /// <summary>
    /// Follows the last stored pointer: the target x is the pointer's screen x minus the half panel
    /// width, so with Width 960 a pointer at x 1200 targets 240. The panel eases 20% of the gap per
    /// call, then is clamped and tilted toward the pointer shifted by (Width, Height).
    /// </summary>
    void ControllerPlayMove()
    {
        if (BgMove.Instence == null)
        {
            return;
        }
        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {
                BgPanel.localPosition = Vector3.Lerp(BgPanel.localPosition, new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0), 0.2f);
                //如果差值很小了的话，直接使得两点相等了，防止抖动
                if (Vector3.Distance(BgPanel.localPosition, new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0)) < 0.2f)
                {
                    BgPanel.localPosition = new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0);
                }

                if (BgPanel.localPosition.x > Width)
                {
                    BgPanel.localPosition = new Vector3(Width, BgPanel.localPosition.y, 0);
                }
                else if (BgPanel.localPosition.x < -Width)
                {
                    BgPanel.localPosition = new Vector3(-Width, BgPanel.localPosition.y, 0);
                }


                //获取方向向量
                targetDir = new Vector3(MouseStartPst.x - Width, MouseStartPst.y - Height, 0) - playerPst;
                Debug.Log(targetDir + "//////");

                //得到移动方向与右方向的夹角
                angle = 90 - Vector3.Angle(Vector3.right, targetDir);
                Debug.Log(angle + "*********");
                //限制角度
                if (angle > 15)
                {
                    angle = 15;
                }
                if (angle < -15)
                {
                    angle = -15;
                }

                BgPanel.localEulerAngles = new Vector3(0, 0, angle);

                // Stored after the angle is computed, so the next call measures the direction from
                // this call's panel x at y 0.
                playerPst = new Vector3(BgPanel.localPosition.x, 0, 0);
            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
