using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The claim-reward dialog: shows the reward text; its button pays through the daily item, the
/// achievement item, or the task panel's claim-all, then closes.
/// </summary>
public class GotTaskAward : MonoBehaviour
{
    public Text m_CoinText;     //奖励金币
    public Button m_GetButton;  //领取按钮

    private DayTaskItem m_DayItem;
    private AchiveTaskItem m_AchiveItem;
    private bool m_IsDay;
    private bool m_IsOneKey;

    private void Awake()
    {
        m_GetButton.onClick.AddListener(ClickGetBtn);
    }

    public void SetCuCoin(string coinText, DayTaskItem dayItem, bool isDay, AchiveTaskItem achiveItem, bool isOneKey)
    {
        gameObject.SetActive(true);
        m_CoinText.text = coinText;
        m_DayItem = dayItem;
        m_IsDay = isDay;
        m_AchiveItem = achiveItem;
        m_IsOneKey = isOneKey;
    }

    void ClickGetBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        if (m_IsOneKey)
        {
            // The panel pays the doubled total and counts every claimed item itself.
            ControllerTaskPanel.Instence.ClickGetAllAward();
        }
        else
        {
            if (m_IsDay)
            {
                m_DayItem.GotTaskAward();
            }
            else
            {
                m_AchiveItem.GotTaskAward();
            }
            // 单个领取也算完成一次任务，与一键领取相同（在领取之后计数）
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        gameObject.SetActive(false);
    }
}
