/*
 * Runs the limited-activity collection panel. It lights up the activity fish unlocked so far,
 * shows the days left, and picks one of three views: expired, all collected, or still collecting.
 * Collecting every fish grants player id 52 once, saved through OwnPlayerDB with an analytics
 * event. Start loads the owned-player list, draws once and wires the buttons, and later enables
 * redraw because started is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChristmasController : MonoBehaviour
{
    public GameObject m_collectObj;
    public GameObject m_CongraObj;
    public GameObject m_SorryObj;
    public List<GameObject> m_AllFishObjList;
    public List<Animator> m_AllFishAnimatorList;
    public Text m_HaveDayText;
    public Button m_OkBtn;
    public Button m_EquipBtn;
    public Button m_ReturnBut;
    public Button m_GoShopBtn;
    //  记录用户所有的鱼
    private List<int> UnlockActivityFishIndexList = new List<int>();
    /// <summary>
    /// Owned player ids; replaced in Start by OwnPlayerDB's list and saved back whenever 52 is
    /// added.
    /// </summary>
    public List<int> OwnPlayerIdList = new List<int>();
    private int started;
    void OnEnable()
    {
        if (started > 0)
        {
            ShowOwnFish();

        }
    }
    void Start()
    {
        OwnPlayerIdList = OwnPlayerDB.Instance.GetDict();
        ShowOwnFish();
        started = 1;
        m_OkBtn.onClick.AddListener(ClickReturnAndOKBtn);
        m_EquipBtn.onClick.AddListener(ClickEquipBtn);
        m_ReturnBut.onClick.AddListener(ClickReturnAndOKBtn);
        m_GoShopBtn.onClick.AddListener(ClickCheck);
    }

    public void ShowOwnFish()
    {
        // The days label is written only while days remain; once they run out it keeps its
        // previous text and the sorry view is shown below.
        if (LimitActivitySaveDB.GetHaveDay() > 0)
        {
            m_HaveDayText.text = LimitActivitySaveDB.GetHaveDay().ToString() + "  DAY";
        }
        UnlockActivityFishIndexList = LimitActivity.Instence.UnlockActivityFishIndexList;
        for (int i = 0; i < UnlockActivityFishIndexList.Count; i++)
        {
            // Each unlocked index is used for both m_AllFishObjList and m_AllFishAnimatorList, so
            // both lists need an entry at it.
            m_AllFishObjList[UnlockActivityFishIndexList[i]].SetActive(true);
            if (LimitActivity.Instence.IsNewUnlock && UnlockActivityFishIndexList[i] == LimitActivity.Instence.NewUnlockIndex)
            {
                m_AllFishAnimatorList[UnlockActivityFishIndexList[i]].Play("UnlockNewFish");
                Debug.Log("播放解锁动画" + i);
                // Clearing IsNewUnlock after playing keeps the unlock animation and sound from
                // repeating on the next redraw.
                LimitActivity.Instence.IsNewUnlock = false;
                VoiceContorller.Instence.PlayHuoDongJieSuo();
            }
        }
        // Fish are activated before this expiry check, so collected fish stay active even when the
        // sorry view is shown.
        if (LimitActivitySaveDB.GetHaveDay() <= 0)
        {
            m_collectObj.SetActive(false);
            m_CongraObj.SetActive(false);
   
            m_SorryObj.SetActive(true);
        }
        else
        {


            //  显示数量
            if (UnlockActivityFishIndexList.Count >= LimitActivity.FishCount)
            {
                m_collectObj.SetActive(false);
                m_CongraObj.SetActive(true);
                m_SorryObj.SetActive(false);
                // The Contains check makes the grant, the save and the FinishChristmas event
                // happen only while 52 is not yet owned.
                if (!OwnPlayerIdList.Contains(52))
                {
                    OwnPlayerIdList.Add(52);
                    OwnPlayerDB.Instance.SaveTime(OwnPlayerIdList);
                    if (UmengAnalytics.Instence != null)
                    {
                        UmengAnalytics.Instence.AnalyticsEvent("FinishChristmas");
                    }
                }
            }
            else
            {
                m_collectObj.SetActive(true);
                m_CongraObj.SetActive(false);
                m_SorryObj.SetActive(false);
            }

        }

    }
    public void ClickReturnAndOKBtn()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        gameObject.SetActive(false);
    }

    public void ClickEquipBtn()
    {
        Debug.Log("装备圣诞老人");
        VoiceContorller.Instence.PlayDianjiBtn();
        // Also grants 52 if it is missing, then closes the panel and rebuilds the player with
        // CreatPlayer after the new id is stored.
        PlayerAccountDB.SetCurrentPlayerId(52);
        if (!OwnPlayerIdList.Contains(52))
        {
            OwnPlayerIdList.Add(52);
            OwnPlayerDB.Instance.SaveTime(OwnPlayerIdList);
        }
        gameObject.SetActive(false);
        ControllerPlayerCreat.Instence.CreatPlayer();
    }

    public void ClickCheck()
    {
        Debug.Log("去商店");
        VoiceContorller.Instence.PlayDianjiBtn();
        UI_GameController.Instence.m_ShopPanel.SetActive(true);
        gameObject.SetActive(false);
    }
}
