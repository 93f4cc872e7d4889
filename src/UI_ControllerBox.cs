/*
 * Runs a reward-box panel in which watching a rewarded ad opens a box and grants a random prize.
 * Each time the panel is enabled it reloads the owned fishing-rod ids, shows the closed-box
 * visuals, hides the award and finish elements, and subscribes to the ad-result event. A finished
 * ad that arrives while adEnum is OpenBox moves the box to its opening state and records task
 * progress. Half a second later SetChiXu rolls, grants and displays the prize. Both finishing and
 * giving up end in LoadOverScene, which shows the over panel and hides this one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class UI_ControllerBox : MonoBehaviour
{

    public Text m_DepthNumText;
    public Text m_NetNumText;
    public Text m_LosNumText;
    public Text m_AddCoinText;
    /// <summary>
    /// Indexed by the index field: 0 net, 1 depth, 2 offline, 3 coins, 4 rod 5, 5 rod 6; ShowAward
    /// activates only the matching entry.
    /// </summary>
    public List<GameObject> AwardList = new List<GameObject>();

    public int index;
    public long AddCoin;
    public GameObject m_ClickToOver;
    public GameObject m_OpenBox;
    public GameObject CloseBox;
    public GameObject m_ChiXuBox;
    public GameObject m_LookAd;
    public GameObject m_Fangqi;
    public GameObject GongXi;
    public List<int> OwnFishRodIdList = new List<int>();
    /// <summary>
    /// Set to OpenBox when an ad is requested and reset to None after any ad result, so one ad
    /// grants at most one box opening.
    /// </summary>
    public AdEnum adEnum;
    public Animator m_BoxAnimator;

    /// <summary>
    /// Parallel lists indexed by box state; BoxCurrentState loops over m_CommonList.Count, so
    /// m_ChriList needs at least that many entries.
    /// </summary>
    public List<GameObject> m_CommonList = new List<GameObject>();
    public List<GameObject> m_ChriList=new  List<GameObject>();

	void OnEnable ()
    {
        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();
        BoxCurrentState(1);
        m_ClickToOver.SetActive(false);
        GongXi.SetActive(false);
        SetNotShow();
        // Removed again in OnDisable, so a hidden panel ignores ad results.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }

    private void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        if (result == ShowResult_Ad.Finished)
        {
            // The daily counter advances only when today's task list includes this task type.
            if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.LookAd))
            {
                ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.LookAd);
            }
            print("广告成功");
            if (adEnum == AdEnum.OpenBox)
            {
                BoxCurrentState(0);
                m_LookAd.SetActive(false);
                m_Fangqi.SetActive(false);
                m_ClickToOver.SetActive(true);
                if (UmengAnalytics.Instence!=null)
                {
                    UmengAnalytics.Instence.AnalyticsEvent("LookAdBox_Succeed");
                }
                // Invoked by method name, so renaming SetChiXu would stop the prize without a
                // compile error.
                Invoke("SetChiXu", 0.5f);
                if (ControllerDayTask.Instence.DayTaskTypeList.Contains(e_taskType.OpenBox))
                {
                    ControllerDayTask.Instence.CheckDayTaskFinishCount(1, e_taskType.OpenBox);
                }
                AchiveTaskSaveDB.SetAllOpenBox(1);
            }
            
        }
        // Runs for non-finished results too, so a skipped ad requires clicking again.
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// States used here: 1 closed on enable, 0 after the ad, 2 after the prize. A positive
    /// LimitActivitySaveDB.GetHaveDay() shows only the m_ChriList object for the state; otherwise
    /// only the m_CommonList object shows.
    /// </summary>
    void BoxCurrentState(int state)
    {
        if (LimitActivitySaveDB.GetHaveDay()>0)
        {
            for (int i = 0; i < m_CommonList.Count; i++)
            {
                m_CommonList[i].SetActive(false);
                if (i == state)
                {
                    m_ChriList[i].SetActive(true);
                }
                else
                {
                    m_ChriList[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_CommonList.Count; i++)
            {
                m_ChriList[i].SetActive(false);
                if (i == state)
                {
                    m_CommonList[i].SetActive(true);
                }
                else
                {
                    m_CommonList[i].SetActive(false);
                }
            }
        }
        
    }


    void SetNotShow()
    {
        for (int i = 0; i < AwardList.Count; i++)
        {
            AwardList[i].SetActive(false);
        }
        m_LookAd.SetActive(true);
        m_Fangqi.SetActive(true);
       
    }


    void SetAdd()
    {
        // Example: depth level 3 gives 30 + 2*10 = 50, shown as "50m"; net level 1 shows "3Fish".
        m_DepthNumText.text =  (30+(PlayerAccountDB.GetDepthLevel-1)*10).ToString()+"m";
        m_NetNumText.text = (3 + PlayerAccountDB.GetNetLevel - 1).ToString()+"Fish";
        m_LosNumText.text = "+" + (3 + PlayerAccountDB.GetLostLevel - 1).ToString()+"$/Min";
    }

    public void ClickLookAdOpenBox()
    {
        VoiceContorller.Instence.PlayDianjiBtn();

        adEnum = AdEnum.OpenBox;
        AdmobModeCeShi.Instence.ShowRewardedAd();
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.OpenBox;

    }
    void SetChiXu()
    {
        ExtractPrize();
        VoiceContorller.Instence.PlayKaiXiang();
        BoxCurrentState(2);
        GongXi.SetActive(true);
    }

    void ExtractPrize()
    {
        //鱼线
        //渔网
        //离线
        AddCoin = 0;
        // Range(0, 100) yields 0 to 99. Under 10 gives offline, 10 to 19 depth, 20 to 29 net, 30
        // to 34 rod 5, 35 to 39 rod 6, and 40 to 99 (60%) coins.
        int roll = UnityEngine.Random.Range(0, 100);
        if (roll < 10)
        {
            Debug.Log("离线");
            PlayerAccountDB.SetLostLevel();
            index = 2;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (roll < 20)
        {
            Debug.Log("鱼线");
            PlayerAccountDB.SetDepthLevel();
            index = 1;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (roll < 30)
        {
            Debug.Log("渔网");
            PlayerAccountDB.SetNetLevel();
            UI_GameController.Instence.SetTextNumber();
            index = 0;
        }
        else if (roll < 35)
        {
            Debug.Log("传奇");
            // A rod that is already owned becomes coins instead. Example: LengthNeedMoney 1000
            // gives 3000, versus 2200 for the plain coin outcome.
            if (OwnFishRodIdList.Contains(5))
            {
                //---------------Coin
                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3);
                index = 3;
            }
            else
            {
                OwnFishRodIdList.Add(5);
                // The updated list is saved so the new rod persists.
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 4;
                
            }
        }
        else if (roll < 40)
        {
            Debug.Log("宝石");
            if (OwnFishRodIdList.Contains(6))
            {
                //---------------Coin
                AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 3);
                index = 3;
            }
            else
            {
                OwnFishRodIdList.Add(6);
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 5;
            }
        }
        else
        {
            AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 2.2f);
            index = 3;
        }
        // Called for every outcome; upgrades and new rods add AddCoin's reset value of 0.
        PlayerAccountDB.SetAllCoin(AddCoin);
        m_AddCoinText.text = "+" + UmengAnalytics.Instence.CoinRate(AddCoin);
        
        ShowAward();
    }

    void ShowAward()
    {
        for (int i = 0; i < AwardList.Count; i++)
        {
            if (i == index)
            {
                AwardList[i].SetActive(true);
            }
            else
            {
                AwardList[i].SetActive(false);
            }
        }
    }
    public void ClickToOver()
    {

        LoadOverScene();
    }
    public void LoadOverScene()
    {
        UI_GameController.Instence.m_OverPanel.SetActive(true);
        // The saved box flag is cleared only when it equals 1.
        if (PlayerAccountDB.GetHaveBox == 1)
        {
            PlayerAccountDB.SetHaveBox(0);
        }


        m_BoxAnimator.Play("CloseBox");
        // Deactivation waits 0.1 seconds after the CloseBox animation starts, again through a
        // name-based Invoke.
        Invoke("ClosePanel",0.1f);
    }

    void ClosePanel()
    {
        gameObject.SetActive(false);
    }


    //关闭箱子
    public void ClickCansle()
    {
        // Giving up takes the same exit as finishing, but grants no prize.
        VoiceContorller.Instence.PlayDianjiBtn();
        LoadOverScene();

    }



}
