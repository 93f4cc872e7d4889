/*
 * Rope point driven by a damped spring along x: each frame the gap to the lower point accelerates
 * it, friction decays its speed and the speed moves it. Start links it below to m_firstRp1 with no
 * point above.
 */
using UnityEngine;

public class SpRopePoint : RopePointBase
{
    public float m_speed = 0;
    public float m_springCoeff = 50.0f; //弹簧系数

    public float m_fir = 3;  //摩擦力系数

    public RopePointBase m_firstRp1;

    public Transform m_GouTransform;
    public Transform m_PointTransform;

    public bool isHavePoint;

    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);
    }

    protected override void updateMotion()
    {
        base.updateMotion();
        if (m_downRP != null)
        {
            float distance = m_downRP.transform.position.x - transform.position.x;
            // With a gap of 1, coefficient 50 and a 0.02 s frame, speed gains 1; the lerp then
            // keeps 94% of it, since m_fir 3 times 0.02 is 0.06.
            m_speed += distance * m_springCoeff * Time.deltaTime;
            m_speed = Mathf.Lerp(m_speed, 0, m_fir * Time.deltaTime);

            if (Mathf.Abs(m_speed) < 0.001f)
            {
                m_speed = 0;
            }
            Vector3 pos = transform.position;
            pos.x += m_speed * Time.deltaTime;
            transform.position = pos;
        }

    }

    protected override void Start()
    {
        base.Start();
        GetComponent<SpRopePoint>().init(null, m_firstRp1);
    }

    protected override void Update()
    {
        base.Update();
    }

    void Move()
    {
        if(isHavePoint)
        {
            Vector3 _target = m_GouTransform.position - m_PointTransform.position;
            _target.Normalize();
            transform.up = _target;
        }

    }


}
