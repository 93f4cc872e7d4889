using UnityEngine;

/// <summary>
/// 飞鱼：结算面板打开时隐藏，每收获 m_Valve 局后出现一次。
/// </summary>
public class ControllerFlyFish : MonoBehaviour
{
    public static ControllerFlyFish Instence = null;

    public GameObject m_FlyFish;//飞鱼
    public int m_Valve = 5;//出现一次飞鱼需要的局数
    int m_RoundCount;//已收获局数

    void Awake()
    {
        Instence = this;
    }

    /// <summary>
    /// Hiding does not reset the round count.
    /// </summary>
    public void SetNotShowFlyFish()
    {
        m_FlyFish.SetActive(false);
    }

    //收获后计算是否出现飞鱼
    public void CalValve()
    {
        // With m_Valve 5, the fifth harvest shows the fish and the count restarts at 0. Nothing
        // here hides a fish already shown.
        m_RoundCount++;
        if (m_RoundCount >= m_Valve)
        {
            m_RoundCount = 0;
            m_FlyFish.SetActive(true);
        }
    }
}
