/*
 * Runs a callback at a fixed interval measured in unscaled time, so it keeps firing while
 * Time.timeScale is zero. CreateFixedTimer builds each timer as its own GameObject under one
 * shared root, which is created on first use.
 */
using UnityEngine;

public class FixedTimer : MonoBehaviour
{
    public delegate void dlgProcessFunc();
    protected dlgProcessFunc m_processFuncDlg = null;
    protected float m_cycle = 1.0f;
    protected float m_accum = 0.0f;

    protected static GameObject sm_rootGo = null;

    public static FixedTimer CreateFixedTimer(float cycle, dlgProcessFunc func, string objName)
    {
        if (sm_rootGo == null)
        {
            sm_rootGo = new GameObject("FixedTimerRootGameObject");
        }

        FixedTimer timer = new GameObject().AddComponent<FixedTimer>();
        timer.gameObject.transform.SetParent(sm_rootGo.transform);
        // Gives each timer a readable name in the hierarchy, such as "fixedTimerUpdate[0.5]".
        timer.gameObject.name = objName + "[" + cycle + "]";
        timer.m_cycle = cycle;
        timer.m_processFuncDlg = func;

        return timer;
    }

    protected virtual void Update()
    {
        m_accum += Time.unscaledDeltaTime;
        // The accumulator is reset to zero rather than reduced by the cycle, so leftover time is
        // dropped. With a 0.5 cycle and 0.3 s frames, it reaches 0.6 and fires, then restarts at
        // 0, giving about 0.6 s between calls.
        if (m_accum >= m_cycle)
        {
            m_accum = 0;
            m_processFuncDlg();
        }
    }
}
