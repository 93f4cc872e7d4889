/*
 * Drives the fishing line. On enable it resets the end anchor m_tra to the origin, keeping its z,
 * and parents rp under this object. It gives the first two children their neighbours and speeds,
 * each speed being m_stepSpeedScale times the one before. A 0.01 s repeating call draws the
 * LineRenderer through the children and moves the anchor by BgMove's state: down to -800 while the
 * line lengthens, the first child back up while returning, and x back toward 0 when the line is
 * re-centred.
 */
using GoogleMobileAdsMediation;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Rope : MonoBehaviour
{
    public static Rope Instence = null;

    public SimplePlayerCtrl m_ctrl;
    public Transform m_tra;
    public LineRenderer m_line;

    public RopePointToBase rp; //rp3线到鱼钩
    public RopePointBase m_firstRp1;      //rp1线最上端第一个锚点    
    public RopePointBase m_fishiPoint;      //rp5鱼钩第一个锚点
    public Transform m_fishTran;            //鱼钩Tra

    public float m_genStepDist = 1.0f;  //锚点距离
    public float m_rpCount = 16.0f;     //锚点数量
    /// <summary>
    /// Each configured point's speed is the previous one times this value; with the defaults,
    /// m_ctrl gets 10, child 0 gets 8 and child 1 gets 6.4.
    /// </summary>
    public float m_stepSpeedScale = 0.8f;   //锚点速度减少量
    public float m_endpointSpeed = 10f; //第一个锚点速度
    public List<RopePointBase> m_FishPointList = new List<RopePointBase>();     //rp5 鱼钩 List

    private void Awake()
    {
        Instence = this;

    }
    // Use this for initialization
    private void OnEnable()
    {
        m_tra.localPosition = new Vector3(0, 0, m_tra.localPosition.z);
        rp.transform.position = m_tra.position;
        rp.transform.SetParent(this.transform);
        m_ctrl.m_speed = m_endpointSpeed;//第一个锚点速度

        float nextSpeed = m_endpointSpeed;
        RopePointToBase upPoint = null;
        RopePointToBase downPoint = null;
        // Only children 0 and 1 are set up. Child 0 links up to child 1. Child 1 links to child 0
        // below and to child 2 above when more than two children exist; with exactly two, it has
        // no upper link.
        for (int i = 0; i < 2; i++)
        {
            RopePointToBase m_rp = this.transform.GetChild(i).gameObject.GetComponent<RopePointToBase>();

            if (i == 0)
            {
                upPoint = this.transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                downPoint = null;
            }
            else if (i > 0 && i < this.transform.childCount - 1)
            {
                upPoint = this.transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                downPoint = this.transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();

            }
            else if (i == this.transform.childCount - 1)
            {
                upPoint = null;
                downPoint = this.transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();

            }

            m_rp.init(upPoint, downPoint);

            // The speed is scaled before it is assigned, so child 0 already runs slower than
            // m_ctrl.
            nextSpeed *= m_stepSpeedScale;
            m_rp.m_speed = nextSpeed;

        }
        // Cancelling first keeps a single repeating schedule when the object is enabled again.
        CancelInvoke("UpdatePst");
        InvokeRepeating("UpdatePst", 0f, 0.01f);
    }

    private void UpdatePst()
    {
        // The line needs at least two children; HuaXian reads child i for every line position, so
        // positionCount must not exceed childCount.
        if (this.transform.childCount >= 2)
            HuaXian();
        SetRotePst();
    }
    private void HuaXian()
    {
        for (int i = 0; i < m_line.positionCount; i++)
        {
            // Z is fixed at 1 for every line vertex.
            m_line.SetPosition(i, new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 1));
        }
    }


    public void SetRotePst()
    {

        if (BgMove.Instence != null)
        {
            if (BgMove.Instence.IsLengthAdd)
            {
                // Lowers the anchor by 3000 * deltaTime per call along this object's up axis and
                // clamps it at -800; e.g. a deltaTime of 0.02 moves it 60 units.
                if (m_tra.localPosition.y > -800f)
                {
                    m_tra.localPosition -= transform.up * 3000f * Time.deltaTime;
                    if (m_tra.localPosition.y < -800f)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800f, m_tra.localPosition.z);
                    }
                }
                else
                {
                    m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800f, m_tra.localPosition.z);
                }
            }
            else
            {
                if (BgMove.Instence.isBack)
                {
                    if (BgMove.Instence.IsLengthDown)
                    {
                        SetRotePstBack();
                    }
                    if (BgMove.Instence.IsReturnCenter && !BgMove.Instence.IsStop)
                    {
                        // Moves x 7 units per call toward 0 and snaps to 0 within ±7; e.g. 20 goes
                        // to 13, then 6, then 0.
                        if (m_tra.localPosition.x > 7f)
                        {
                            m_tra.localPosition = new Vector3(m_tra.localPosition.x - 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                        else if (m_tra.localPosition.x < -7f)
                        {
                            m_tra.localPosition = new Vector3(m_tra.localPosition.x + 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                        else
                        {
                            m_tra.localPosition = new Vector3(0, m_tra.localPosition.y, m_tra.localPosition.z);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// Raises the first child by 2000 * deltaTime per call until its local y reaches 0. It then
    /// snaps the child to (0, 0) and hides the line-and-hook object.
    /// </summary>
    public void SetRotePstBack()
    {
        if (this.transform.GetChild(0).localPosition.y < 0f)
        {
            this.transform.GetChild(0).localPosition += transform.up * 2000 * Time.deltaTime;
        }
        else
        {
            this.transform.GetChild(0).localPosition = new Vector3(0, 0, this.transform.GetChild(0).localPosition.z);
            UI_GameController.Instence.m_YuXianAndGou.SetActive(false);
        }
    }
}
