/*
 * Turns mouse dragging into horizontal movement of a target transform, which Start first snaps
 * onto the last rope point. While the background instance exists and is not returning to centre, a
 * press records the mouse world position and the target's local position. Each held frame then
 * offsets the target's x by the mouse movement times m_sensitivity, keeps its y, zeroes its z and
 * clamps x to the shop background's width on either side.
 */
using UnityEngine;

public class SimplePlayerCtrl : MonoBehaviour
{
    public Camera m_cam;

    public float m_speed = 10;

    public float m_sensitivity = 2.5f;

    //绳子最后一个物体
    public RopePoint m_lastRP;

    //目标对象
    public Transform m_targetTran;

    Vector3 m_pickPos_mouse = Vector3.zero;

    Vector3 m_targetPickPos = Vector3.zero;

    //渔具的位置
    public Transform m_PicturePst;

    //鱼竿动画控制器
    public Animator m_FishAnimator;

    public Vector3 LastDownPst;

    //计算当前的旋转值
    private int targetAngle;

    public GameObject m_ShouObj;


    void Start()
    {
        m_targetTran.position = m_lastRP.transform.position;
    }

    // Drag input is polled every frame, so a press is seen in the frame it happens.
    void Update()
    {
        InputDrag();
    }



    void InputDrag()
    {
        
        if (BgMove.Instence != null && !BgMove.Instence.IsReturnCenter)
        {
            if (Input.GetMouseButtonDown(0))
            {
                m_pickPos_mouse = m_cam.ScreenToWorldPoint(Input.mousePosition);
                m_targetPickPos = m_targetTran.localPosition;
            }
            if (Input.GetMouseButton(0))
            {
                Vector3 offset = m_cam.ScreenToWorldPoint(Input.mousePosition) - m_pickPos_mouse;
                m_ShouObj.SetActive(false);
                // Example: start x 1, mouse moved 2 world units and sensitivity 2.5 give x 6; with
                // a width of 5 the clamp below reduces it to 5.
                float targetX = m_targetPickPos.x + offset.x * m_sensitivity;
                m_targetTran.localPosition = new Vector3(targetX, m_targetTran.localPosition.y, 0);

                BgMove.Instence.m_IsShowDragFinger = false;

                Vector3 _pos = m_targetTran.localPosition;
                float _width = DragShopBg.Instence.Width;

                if (_pos.x < -_width)
                {
                    _pos.x = -_width;
                }
                if (_pos.x > _width)
                {
                    _pos.x = _width;
                }
                m_targetTran.localPosition = _pos;
            }
            else
            {
                targetAngle = 0;
            }
        }
    }
}
