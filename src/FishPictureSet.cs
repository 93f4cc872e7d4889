using UnityEngine;

/// <summary>
/// 钓上的鱼图片挂在鱼钩下，每帧朝向自己的绳子锚点到鱼钩的方向，随绳子摆动。
/// </summary>
public class FishPictureSet : MonoBehaviour
{
    Transform m_GouTransform;//鱼钩
    Transform m_PointTransform;//绳子锚点

    public void SetTran(Transform gou, Transform point)
    {
        m_GouTransform = gou;
        m_PointTransform = point;
    }

    void Update()
    {
        // Nothing turns until SetTran is called. Only the anchor is checked, so the hook must be
        // given with it.
        if (m_PointTransform != null)
        {
            Vector3 targetDir = m_GouTransform.position - m_PointTransform.position;
            targetDir.Normalize();
            // The picture's up axis points from the anchor to the hook.
            transform.up = targetDir;
        }
    }
}
