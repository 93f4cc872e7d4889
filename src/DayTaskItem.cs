/*
 * Shows one of the three daily tasks, chosen by dayTaskIndex. It turns the task's progress into a
 * slider, a claimable or unfinished state, and a place in ControllerTaskPanel's lists and total.
 * Start reads the task id from ControllerDayTask, loads its config and fixes the reward at half
 * the saved daily coin amount; each later enable reloads the display after 0.05 s. Progress comes
 * from the DayTaskSaveDB counter that matches the task type, capped at the target. A single claim
 * goes through ClickGetAwardBtn and GotTaskAward, while GotAllAwardToOneKey only marks the task
 * claimed and leaves payment to the panel.
 */
using GameConfig;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//每日任务 

public class DayTaskItem : MonoBehaviour
{
    /// <summary>
    /// Config id of the task. CheckTaskFinish replaces it with the id at dayTaskIndex in
    /// ControllerDayTask.Instence.DayTaskIdList.
    /// </summary>
    public int SelfId = 1;
    /// <summary>
    /// Selects which of the three saved claimed flags this item reads and sets; only 0, 1 and 2 are
    /// handled.
    /// </summary>
    public int dayTaskIndex;
    //当前任务类型
    public e_taskType E_TaskType = e_taskType.AllPlayGame;
    /// <summary>
    /// The reward as shown on screen, built in SetTaskInfo and passed to the award dialog on a
    /// single claim.
    /// </summary>
    private string coin = string.Empty;
    /// <summary>
    /// Set by LoadCurrentTaskFinishCount; it becomes 1 once the count reaches the target.
    /// </summary>
    public int currentState; //0未完成、1可领取

    private int needFinishCount;//任务需要完成次数
    private int currentTaskFinishCount; //当前任务完成次数
    /// <summary>
    /// Half of DayTaskSaveDB.GetDayTaskICoin, set once in Start. OneAddCoin counts it down.
    /// </summary>
    private long currentTaskAwardCoin; //当前任务领取奖励金币

    private float sliderValue;//进度
    public Text m_SliderText;
    public Slider m_Slider;
    public Text m_TastDirctionText;//任务说明
    public Text m_awardCoinText; //任务奖励

    public Text m_CoinHuiText; //领取任务金币
    public Text m_AllCoinText; //总金币数

    [Tooltip("任务完成")]
    public GameObject m_CanGetImageObj;
    [Tooltip("未完成")]
    public GameObject m_NotFinishImageObj;
    public GameObject m_AddCoinPanel;
    public GotTaskAward m_GotTaskAward;
    public Button m_DrawButton;
    public GameObject m_DayTaskText;//每日任务是否全部完成检查标题
    private GameDayTaskDataTableInfo Info;
    public Animator m_CoinAnimator;
    public Transform m_TaskPanel;
    private Animator m_coin;
    /// <summary>
    /// Becomes 1 at the end of Start, so OnEnable reloads only on the enables after the first, when
    /// Info is already loaded.
    /// </summary>
    private int started = 0;
    /// <summary>
    /// Coin total read just before a single claim is credited; OneAddCoin steps it up for display.
    /// </summary>
    private long CurrentAllCoinCount = 0;
    public string m_TaskEventId;
    /// <summary>
    /// A quarter of the reward, so OneAddCoin reaches the reward in four steps; for example, 500
    /// gives 125. The int cast drops any remainder.
    /// </summary>
    private int aveAddCoin;//总奖励均分

    private void OnEnable()
    {
        // Shown on every enable; AwardGot hides it again if all three tasks are claimed.
        m_DayTaskText.SetActive(true);
        if (started > 0)
        {
            Invoke("SetTaskInfo", 0.05f);
        }
    }

    void Start()
    {
        // Integer halving, so the default 1000 gives 500 per task.
        currentTaskAwardCoin = DayTaskSaveDB.GetDayTaskICoin/2;
        aveAddCoin = (int)(currentTaskAwardCoin / 4);
        m_DrawButton.onClick.AddListener(ClickGetAwardBtn);
        CheckTaskFinish();
        started = 1;
    }
    //检查任务是否完成
    void CheckTaskFinish()
    {
        // ControllerDayTask.Instence and its id list must be ready when this Start runs.
        SelfId = ControllerDayTask.Instence.DayTaskIdList[dayTaskIndex];
        Info = LoadGameConfigDB.Instance.GetDayTaskInfo(SelfId);
        E_TaskType = Info.e_TaskType;
        needFinishCount = Info.FristNeedFinishTaskCount;

        SetTaskInfo();
    }

    /// <summary>
    /// The order of steps matters. The count is loaded and capped before the slider uses it, and
    /// the state set there drives CurrentTaskFinishRate and AwardGot.
    /// </summary>
    void SetTaskInfo() 
    {
        m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
        m_TastDirctionText.text = Info.EnDirection_1;
        //任务奖励
        if (currentTaskAwardCoin / 1000 > 0)
        {
            coin = currentTaskAwardCoin / 1000 + "k";
        }
        else
        {
            coin = currentTaskAwardCoin.ToString();
        }
        m_awardCoinText.text = coin;
        m_CoinHuiText.text = coin;
        //当前完成量
        LoadCurrentTaskFinishCount(E_TaskType);

        // The float cast avoids integer division, and with the cap the value is at most 1.0. For
        // example, 3 of 5 gives 0.6 and the text 3/5.
        sliderValue = (float)currentTaskFinishCount / needFinishCount;
        m_Slider.value = sliderValue;
        m_SliderText.text = currentTaskFinishCount + "/" + needFinishCount;

        CurrentTaskFinishRate();
        AwardGot();
    }


    /// <summary>
    /// Maps the task type to its saved counter and its analytics event id. A type with no branch
    /// here keeps the count and event id it had before.
    /// </summary>
    void LoadCurrentTaskFinishCount(e_taskType e_TaskType) 
    {
        if (e_TaskType == e_taskType.LookAd)
        {
            m_TaskEventId = "DaliyTask_LookAds_5";
            currentTaskFinishCount = DayTaskSaveDB.GetAllLookAds;
        }
        else if (e_TaskType == e_taskType.AllPlayGame)
        {
            m_TaskEventId = "DaliyTask_Complete_20_games";
            currentTaskFinishCount = DayTaskSaveDB.GetAllPlayGame;

        }
        else if (e_TaskType == e_taskType.Perfact)
        {
            m_TaskEventId = "DaliyTask_Perfact_2";
            currentTaskFinishCount = DayTaskSaveDB.GetAllPerfact;    
        }
        else if (e_TaskType == e_taskType.UpDepth)
        {
            m_TaskEventId = "DaliyTask_UpDepth";
            currentTaskFinishCount = DayTaskSaveDB.GetUpDepth;
        }
        else if (e_TaskType == e_taskType.UpNet)
        {
            m_TaskEventId = "DaliyTask_UpNet";
            currentTaskFinishCount = DayTaskSaveDB.GetUpNet;
        }
        else if (e_TaskType == e_taskType.UpOffline)
        {
            m_TaskEventId = "DaliyTask_UpOffLine";
            currentTaskFinishCount = DayTaskSaveDB.GetUpOffLine;
        }
        else if (e_TaskType == e_taskType.OpenGoldFish)
        {
            m_TaskEventId = "DaliyTask_GoldFish_5";
            currentTaskFinishCount = DayTaskSaveDB.GetAllSpecailFishCount;           
        }
        else if (e_TaskType == e_taskType.OpenBox)
        {
            m_TaskEventId = "DaliyTask_OpenBox";
            currentTaskFinishCount = DayTaskSaveDB.GetAllOpenBox;
        }
        // Capped so the slider never goes past full and the text never shows more than the target.
        if (currentTaskFinishCount >= needFinishCount)
        {
            currentTaskFinishCount = needFinishCount;
            currentState = 1;//可领取奖励
        }
        else
        {
            currentState = 0;//没有完成
        }
    }

    void CurrentTaskFinishRate()
    {
        if (currentState == 0)
        {
            m_NotFinishImageObj.SetActive(true);
            m_CanGetImageObj.SetActive(false);
            m_AddCoinPanel.SetActive(false);
        }
        else
        {
            m_NotFinishImageObj.SetActive(false);
            m_CanGetImageObj.SetActive(true);
            m_AddCoinPanel.SetActive(false);
        }

    }
    /// <summary>
    /// For index 0 to 2, a claimed task is hidden; otherwise the item is added once to the panel's
    /// claimable or unfinished list. Its reward is added to the panel total on every call, while
    /// the Contains checks prevent duplicate list entries. The panel zeroes the total and empties
    /// the lists when it is enabled.
    /// </summary>
    void AwardGot()
    {
        if (dayTaskIndex == 0)
        {
            if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1)
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
            else 
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;
                    if (!ControllerTaskPanel.Instence.HaveAwardDayItemList.Contains(this)) 
                    {
                        ControllerTaskPanel.Instence.HaveAwardDayItemList.Add(this);
                    }
                }
                else
                {
                    if (!ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Contains(this)) 
                    {
                        ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Add(this);
                    }
                }
            }
        }
        if (dayTaskIndex == 1)
        {
            if (DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1)
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
            else 
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;
                    if (!ControllerTaskPanel.Instence.HaveAwardDayItemList.Contains(this))
                    {
                        ControllerTaskPanel.Instence.HaveAwardDayItemList.Add(this);
                    }
                }
                else
                {
                    if (!ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Contains(this))
                    {
                        ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Add(this);
                    }
                }
            }
        }
        if (dayTaskIndex == 2)
        {
            if (DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
            {
                Debug.Log("任务领取了");
                gameObject.SetActive(false);
            }
            else
            {
                if (currentTaskFinishCount >= needFinishCount)
                {
                    ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;
                    if (!ControllerTaskPanel.Instence.HaveAwardDayItemList.Contains(this))
                    {
                        ControllerTaskPanel.Instence.HaveAwardDayItemList.Add(this);
                    }
                }
                else
                {
                    if (!ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Contains(this))
                    {
                        ControllerTaskPanel.Instence.NotHaveAwardDayItemList.Add(this);
                    }
                }
            }
        }

        // When all three tasks are claimed, the daily title is hidden and the event is sent, on
        // every call where this holds.
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1 && DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1 && DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
        {
            m_DayTaskText.SetActive(false);
            if(UmengAnalytics.Instence != null)
            {
                UmengAnalytics.Instence.AnalyticsEvent("DaliyTaskFinish");
            }

        }
    }
    /// <summary>
    /// Creates the coin animation that GotTaskAward later plays, then opens the award dialog with
    /// the shown reward string and this item.
    /// </summary>
    private void ClickGetAwardBtn()
    {
        Debug.Log("点击领取奖励按钮");
        VoiceContorller.Instence.PlayDianjiBtn();
        m_AddCoinPanel.SetActive(true);
        m_coin = Instantiate(m_CoinAnimator);
        m_coin.gameObject.SetActive(true);
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0, 60, 0);
        m_GotTaskAward.SetCuCoin(coin,gameObject.GetComponent<DayTaskItem>(),true,null, false);
    }

    /// <summary>
    /// Marks the task claimed and credits its reward. It also takes the item out of the panel's
    /// claimable list and total, so a later collect-all does not pay it again. It plays m_coin, so
    /// ClickGetAwardBtn must have run first.
    /// </summary>
    public void GotTaskAward()
    {
        if (dayTaskIndex == 0)
        {
            DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
        }
        if (dayTaskIndex == 1)
        {
            DayTaskSaveDB.SetDaySecoedTaskIdFinish(1);
        }
        if (dayTaskIndex == 2)
        {
            DayTaskSaveDB.SetDayThreeTaskIdFinish(1);
        }
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1 && DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1 && DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
        {
            m_DayTaskText.SetActive(false);
        }
        ControllerDayTask.Instence.LoadDayTaskDB();
        m_AddCoinPanel.SetActive(false);
        m_coin.Play("Task_cion");
        // Snapshot taken before crediting; it is the starting point for OneAddCoin.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        Invoke("DestoryCoin", 1.0f);
        PlayerAccountDB.SetAllCoin(currentTaskAwardCoin);
        UI_GameController.Instence.SetTextNumber();
        UI_GameController.Instence.SetDownCoin();
        ControllerTaskPanel.Instence.HaveAwardDayItemList.Remove(this);
        ControllerTaskPanel.Instence.AllCanAwardCoin -= currentTaskAwardCoin;
        VoiceContorller.Instence.PlayGetTaskAward();
        Invoke("ShowCurrentAllCoin", 0.4f);
        // The item stays hidden on later loads, because AwardGot hides it whenever its flag is 1.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the task claimed the same way GotTaskAward does, but credits nothing and leaves the
    /// panel's list and total alone. ControllerTaskPanel.ClickGetAllAward pays the doubled total
    /// and clears its lists after calling this.
    /// </summary>
    public void GotAllAwardToOneKey() 
    {
        if (dayTaskIndex == 0)
        {
            DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
        }
        if (dayTaskIndex == 1)
        {
            DayTaskSaveDB.SetDaySecoedTaskIdFinish(1);
        }
        if (dayTaskIndex == 2)
        {
            DayTaskSaveDB.SetDayThreeTaskIdFinish(1);
        }
        if (DayTaskSaveDB.GetFirstDayTaskIdFinish == 1 && DayTaskSaveDB.GetDaySecoedTaskIdFinish == 1 && DayTaskSaveDB.GetDayThreeTaskIdFinish == 1)
        {
            m_DayTaskText.SetActive(false);
        }
        ControllerDayTask.Instence.LoadDayTaskDB();
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        gameObject.SetActive(false);
    }

    void DestoryCoin()
    {
        Debug.Log("xiaohui");
        Destroy(m_coin.gameObject);
    }

    void ShowCurrentAllCoin()
    {

        m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
    }

    /// <summary>
    /// Each call adds aveAddCoin to the shown total and subtracts it from currentTaskAwardCoin.
    /// Once that value reaches zero or below, it shows the saved total and cancels pending
    /// OneAddCoin invokes. With 500 and 125 it takes four steps, and a fifth call stops it;
    /// currentTaskAwardCoin is used up in the process.
    /// </summary>
    void OneAddCoin()
    {
        if (currentTaskAwardCoin > 0)
        {
            CurrentAllCoinCount += aveAddCoin;
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            currentTaskAwardCoin-= aveAddCoin;
        }
        else
        {
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
            CancelInvoke("OneAddCoin");
        }
    }
}
