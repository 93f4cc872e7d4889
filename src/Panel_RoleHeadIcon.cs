/*
 * Scroll callbacks for the role head-icon list: the ScrollRect handler only logs the time and
 * current velocity, and the scrollbar handler does nothing.
 */
using Mr.AR;
using UnityEngine;
using UnityEngine.UI;

public class Panel_RoleHeadIcon : MonoBehaviour
{

    public ScrollRect CurrentScrollRect;
    public Scrollbar CurrentScrollbar;
    // Use this for initialization
    void Start()
    {

    }

    public void OnValueChanged_Click()
    {
        if (CurrentScrollRect != null)
        {
            Debug.LogFormat("{0} > {1}", Time.time, CurrentScrollRect.velocity);
        }

    }

    /// <summary>
    /// 左右滑动监听
    /// </summary>
    public void OnValueChanged_ScrollbarClick()
    {
    }
}
