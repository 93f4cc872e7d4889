/*
 * Base node of a rope chain: each point stores its upper and lower neighbours, set through init,
 * and runs its overridable motion step every frame.
 */
using UnityEngine;

public class RopePointBase : MonoBehaviour
{

    public RopePointBase m_upRP { get; protected set; }
    public RopePointBase m_downRP { get; protected set; }
    public virtual void init(RopePointBase up, RopePointBase down)
    {
        m_upRP = up;
        m_downRP = down;
    }

    protected virtual void updateMotion()
    {
    }

    protected virtual void Start()
    {
        
    }

    protected virtual void Update()
    {
        updateMotion();
    }
}
