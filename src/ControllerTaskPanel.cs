/*
 * Collects the daily and achievement task items that register themselves here. It sums the coins
 * they can still pay out and lays them out in a fixed set of slots, with claimable items first.
 * Opening the panel clears the lists and the total, then rechecks a moment later once the items
 * have re-registered. The collect-all button starts a rewarded ad, and a finished ad for that
 * purpose shows the doubled total through GotTaskAward. ClickGetAllAward pays that total out,
 * marks each listed item claimed and resets the total. Items reach the panel through the static
 * Instence field.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每日任务
/// </summary>
public class ControllerTaskPanel : MonoBehaviour
{
    
    public Button m_getAllClickBtn;
    public GameObject m_getAllAwardObj;
    /// <summary>
    /// Sum of the rewards of every claimable item. The items' AwardGot adds to it, and a single
    /// claim lowers it. A value of zero or below hides the collect-all button.
    /// </summary>
    public long AllCanAwardCoin = 0;

    /// <summary>
    /// Claimable items come before unfinished ones in each section of the layout. All four lists
    /// are emptied on every enable and refilled by the items.
    /// </summary>
    public List<DayTaskItem> HaveAwardDayItemList = new List<DayTaskItem>();
    public List<AchiveTaskItem> HaveAwardAchiveItemList = new List<AchiveTaskItem>();
    
    public List<DayTaskItem> NotHaveAwardDayItemList = new List<DayTaskItem>();
    public List<AchiveTaskItem> NotHaveAwardAchiveItemList = new List<AchiveTaskItem>();
    

    public AchiveTaskItem m_FinishTaskItem;
    public Text m_AllCoinText;
    /// <summary>
    /// Which reward the pending ad is for. It is set before the ad is shown and reset to None once
    /// any result arrives.
    /// </summary>
    public AdEnum adEnum;
    public GameObject m_AddCoinPanel;
    /// <summary>
    /// Coin animation instance created by ClickOneKeyGetAwardBtn and then played and destroyed by
    /// ClickGetAllAward, so it must exist before that method runs.
    /// </summary>
    private Animator m_coin;
    public Animator m_CoinAnimator;
    public Transform m_TaskPanel;
    public GotTaskAward m_GotTaskAward;


    public Transform m_dayTitle;
    public Transform m_achiveTitle;
    /// <summary>
    /// Slots the items are parented to, in display order; SortList fills at most the first 17.
    /// </summary>
    public List<Transform> m_ItemPansentTransformList;

    /// <summary>
    /// Assigned in Awake so that items can reach the panel from their own Start or OnEnable; Start
    /// fills it only if it is still null.
    /// </summary>
    public static ControllerTaskPanel Instence = null;

    private void Awake()
    {
        Instence = this;
    }

    private void OnEnable()
    {
        AllCanAwardCoin = 0;
        HaveAwardAchiveItemList.Clear();
        HaveAwardDayItemList.Clear();

        NotHaveAwardAchiveItemList.Clear();
        NotHaveAwardDayItemList.Clear();
        // Delayed 0.2 s so that day items, which reload 0.05 s after their own OnEnable, have
        // re-added themselves and their rewards before the button and the layout are decided.
        Invoke("CheckHaveAward", 0.2f);
    }

    void Start()
    {
        if (Instence == null) 
        {
            Instence = this;
        }
        m_getAllClickBtn.onClick.AddListener(ClickLookAdToDouble);
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    //看视频翻倍任务奖励
    void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        // Only a finished ad that this panel asked for pays out. Any other result, or an ad shown
        // for another purpose, just clears the pending purpose below.
        if (result == ShowResult_Ad.Finished)
        {
            if (adEnum == AdEnum.OneKeyGotAwardTask_X2) 
            {
                ClickOneKeyGetAwardBtn(); 
                if (UmengAnalytics.Instence != null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdOneKey_Succeed");
                }
            }

        }
        // Cleared for every result, so a later ad shown for something else cannot trigger the
        // doubled claim.
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// 检查可领取奖励
    /// </summary>
    public void CheckHaveAward() 
    {
        if (AllCanAwardCoin <= 0)
        {
            m_getAllAwardObj.SetActive(false);
        }
        else
        {
            m_getAllAwardObj.SetActive(true);
        }
        // The layout is redone on each check, which moves newly claimable items up.
        SortList();
    }

    /// <summary>
    /// Slot order is the daily title if shown, claimable then unfinished daily items, the
    /// achievement title, then claimable and unfinished achievement items. For example, with the
    /// title shown, two claimable daily items and one unfinished, slots 0 to 3 hold the daily
    /// section and the achievement title lands in slot 4. Once 17 slots are used, anything left
    /// keeps its current parent.
    /// </summary>
    void SortList()
    {
        int i = 0;
        // A hidden daily title takes no slot, so the items after it move up by one.
        if (m_dayTitle.gameObject.activeSelf) 
        {
            m_dayTitle.SetParent( m_ItemPansentTransformList[i]);
            m_dayTitle.localPosition = Vector3.zero;
            i++;
        }
       
        for (int k = 0; k < HaveAwardDayItemList.Count; k++) 
        {
            if(i < 17)
            {
                HaveAwardDayItemList[k].transform.SetParent(m_ItemPansentTransformList[i]);
                HaveAwardDayItemList[k].transform.localPosition = Vector3.zero;
                i++;
            }
        }
        for (int k = 0; k < NotHaveAwardDayItemList.Count; k++)
        {
            if (i < 17)
            {
                NotHaveAwardDayItemList[k].transform.SetParent(m_ItemPansentTransformList[i]);
                NotHaveAwardDayItemList[k].transform.localPosition = Vector3.zero;
                i++;
            }
        }
        if (i < 17) 
        {
            m_achiveTitle.SetParent(m_ItemPansentTransformList[i]);
            m_achiveTitle.localPosition = Vector3.zero;
            i++;
        }
        for (int k = 0; k < HaveAwardAchiveItemList.Count; k++)
        {
            if (i < 17)
            {
                HaveAwardAchiveItemList[k].transform.SetParent(m_ItemPansentTransformList[i]);
                HaveAwardAchiveItemList[k].transform.localPosition = Vector3.zero;
                i++;
            }
        }
        for (int k = 0; k < NotHaveAwardAchiveItemList.Count; k++)
        {
            if(i < 17)
            {
                NotHaveAwardAchiveItemList[k].transform.SetParent(m_ItemPansentTransformList[i]);
                NotHaveAwardAchiveItemList[k].transform.localPosition = Vector3.zero;
                i++;
            }
        }
    }

    /// <summary>
    /// Records the purpose before the ad is shown; the payout happens in OnEvent_ShowAD_Click.
    /// </summary>
    private void ClickLookAdToDouble()
    {
        adEnum = AdEnum.OneKeyGotAwardTask_X2;
        AdmobModeCeShi.Instence.ShowRewardedAd();
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent("Click_OneKey");
        }
    }
    public void ClickOneKeyGetAwardBtn()
    {
        m_AddCoinPanel.SetActive(true);
        // Kept in m_coin so that ClickGetAllAward can play it and later destroy it.
        m_coin = Instantiate(m_CoinAnimator);
        m_coin.gameObject.SetActive(true);
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0, 60, 0);
        // The same doubling that ClickGetAllAward credits, so the dialog shows the amount that
        // will be paid.
        long doubledAward = AllCanAwardCoin*2;
        string awardText = UmengAnalytics.Instence.CoinRate(doubledAward);
        m_GotTaskAward.SetCuCoin(awardText,null,false, gameObject.GetComponent<AchiveTaskItem>(),true);
    }

    public void ClickGetAllAward()
    {
        // Taken before the items level up: an item whose next level is already met adds that
        // reward to the total again while it refreshes.
        long award = AllCanAwardCoin*2;
        // SetAllFinishTaskCount(1) runs once per item, giving one count for each task claimed
        // here.
        for (int i = 0; i < HaveAwardDayItemList.Count; i++)
        {
            HaveAwardDayItemList[i].GotAllAwardToOneKey();
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        for (int i = 0; i < HaveAwardAchiveItemList.Count; i++)
        {
            HaveAwardAchiveItemList[i].GotAllCoinToOneKey();
            AchiveTaskSaveDB.SetAllFinishTaskCount(1);
        }
        // Cleared only after both loops, so the indices stay valid while iterating.
        HaveAwardAchiveItemList.Clear();
        HaveAwardDayItemList.Clear();

        VoiceContorller.Instence.PlayGetTaskAward();
        // Adds twice the claimable total, e.g. 500 becomes 1000.
        PlayerAccountDB.SetAllCoin(award);
        
        UI_GameController.Instence.SetTextNumber();
        UI_GameController.Instence.SetDownCoin();
        // Zeroed after crediting so that CheckHaveAward below hides the button.
        AllCanAwardCoin = 0;
        m_FinishTaskItem.CheckTaskFinish();
        
        CheckHaveAward();
        m_coin.Play("Task_cion");
        // The coin readout updates at 0.4 s and the animation object is removed at 1 s.
        Invoke("DestoryCoin", 1.0f);
        Invoke("ShowCurrentAllCoin", 0.4f);
    }

    void DestoryCoin() 
    {
        Destroy(m_coin.gameObject);
    }
    void ShowCurrentAllCoin()
    {
        m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
    }
}
