using UnityEngine;


/// <summary>
/// One rope anchor that eases its x toward the next anchor below.
/// </summary>
public class RopePoint : MonoBehaviour
{

    public RopePoint m_upRP { get; private set; }//上一个RP

    public RopePoint m_downRP { get; private set; }//下一个RP

    public float m_speed { get; set; }  //速度
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="up">上一个RP</param>
    /// <param name="down">下一个RP</param>
    public void init(RopePoint up, RopePoint down)
    {
        m_upRP = up;
        m_downRP = down;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (m_downRP != null)
        {
            if (transform.position.x != m_downRP.transform.position.x)
            {
                float curr = transform.position.x;  //当前x 坐标
                float distance = curr - m_downRP.transform.position.x;
                // totalTime, newt and scale are computed but only the fixed 0.2 Lerp moves the
                // point: each frame closes 20 percent of the x gap, so a gap of 10 becomes 8.
                float totalTime = Mathf.Abs(distance / m_speed);  //获得时间 距离/速度

                float newt = totalTime - Time.unscaledDeltaTime;
                float scale = 1 - newt / totalTime; //增加速度

                if (newt <= 0)
                {
                    scale = 1f;
                }
                Vector3 v3 = transform.position;
                v3.x = Mathf.Lerp(curr, m_downRP.transform.position.x, 0.2f);
                transform.position = v3;
            }
        }
    }
}
