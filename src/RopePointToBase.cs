/*
 * Rope point that each frame eases its x position toward the point below it, leaving y and z
 * unchanged; it does nothing while no lower point is set.
 */
using UnityEngine;

public class RopePointToBase : RopePointBase
{
    public float m_speed { get; set; }

    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);
    }

    protected override void updateMotion()
    {
        base.updateMotion();
        if (m_downRP != null)
        {
            if (transform.position.x != m_downRP.transform.position.x)
            {
                float curX = transform.position.x;
                float preDistance = curX - m_downRP.transform.position.x;
                float durationTime = Mathf.Abs(preDistance / m_speed);
                float endTime = durationTime - Time.unscaledDeltaTime;
                float normalizationTime = 1 - endTime / durationTime;
                if (endTime <= 0)
                {
                    normalizationTime = 1;
                }
                Vector3 pos = transform.position;
                // Moves a fixed fifth of the remaining gap per frame, whatever m_speed is, so from
                // x 0 toward 10 it goes to 2, then 3.6; the approach speed therefore depends on
                // frame rate.
                pos.x = Mathf.Lerp(curX, m_downRP.transform.position.x, 0.2f);
                transform.position = pos;
            }
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
}
