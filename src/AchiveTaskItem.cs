/*
 * Drives one row of the achievement list. It reads the row's config by SelfId and the saved level,
 * then shows the goal text, the reward and a progress slider fed by a saved counter. It also sorts
 * itself into the task panel's claimable or not-yet-claimable list. Start and OnEnable call
 * CheckTaskFinish, which calls SetTaskInfo, which calls LoadCurrentTaskFinishCount and then
 * CurrentTaskFinishRate. Clicking the draw button spawns a coin animation and passes the row to
 * m_GotTaskAward.SetCuCoin. GotTaskAward or GotAllCoinToOneKey then raises the level, resets the
 * counter and re-runs the check, hiding the row once the levels run out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 成就任务界面中每一个具体的成就子项目
/// </summary>
public class AchiveTaskItem : MonoBehaviour
{
    /// <summary>
    /// 1-based row id, used as-is for the config lookup and as SelfId - 1 for the saved level slot
    /// and AllAchiveLevelList, so it has to lie between 1 and 12.
    /// </summary>
    public int SelfId = 1;

    public int currentFinishLevel;
    /// <summary>
    /// 0 while the saved counter is below the goal, 1 once it has reached it; set in
    /// LoadCurrentTaskFinishCount and read by CurrentTaskFinishRate.
    /// </summary>
    public int currentState;
    private long needFinishCount;
    private long currentTaskFinishCount;
    /// <summary>
    /// Half of the configured reward for the current level; OneAddCoin counts it down as it
    /// animates the balance.
    /// </summary>
    private long currentTaskAwardCoin;
    private float sliderValue;
    public e_AchivieTaskType e_AchivieTaskType = e_AchivieTaskType.AllEarnCoins;
    public  Text m_SliderText;
    public  Slider m_Slider;
    public Text m_TastDirctionText;
    public Text m_awardCoinText;
    public Text m_CoinHuiText;
    public Text m_AllCoinText;
    [Tooltip("任务完成")]
    public GameObject m_CanGetImageObj;
    [Tooltip("未完成")]
    public GameObject m_NotFinishImageObj;
    public GameObject m_AddCoinPanel;
    public GotTaskAward m_GotTaskAward;
    public Button m_DrawButton;
    public GameObject m_DayTaskText; 
    private GameAchieveTaskDataTableInfo Info;
    public Animator m_CoinAnimator;
    public Transform m_TaskPanel;
    private Animator m_coin;
    /// <summary>
    /// Balance captured just before the reward is credited, used as the starting point for
    /// OneAddCoin.
    /// </summary>
    private long CurrentAllCoinCount;
    /// <summary>
    /// A quarter of currentTaskAwardCoin, the step OneAddCoin adds per call.
    /// </summary>
    private long aveAddCoin;
    private int started;

    /// <summary>
    /// Reward as displayed, for example "5k"; the same string is passed to SetCuCoin when claiming.
    /// </summary>
    private string coin = string.Empty;

    /// <summary>
    /// Analytics event name in the form Type_SelfId_level, rebuilt on each load and sent on claim,
    /// so it names the level that was just finished.
    /// </summary>
    public string m_TaskEventId;
    private void OnEnable()
    {
        m_DayTaskText.SetActive(true);
        if (started > 0)
        {
            // The short delay lets other panels finish enabling before the item re-reads saved
            // progress; on first enable Start does the check instead, because started is still 0.
            Invoke("CheckTaskFinish",0.05f);
        }
   
    }
    void Start()
    {

        m_DrawButton.onClick.AddListener (ClickGetAwardBtn);
        CheckTaskFinish();
        // Setting started only after the first check stops OnEnable from running the check twice on
        // first display.
        started = 1;
    }
    /// <summary>
    /// 检查一下任务是否完成，没完成把还是显示没完成滴图片，完成的话显示可以领取的图片
    /// </summary>
    public void CheckTaskFinish()
    {
        m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);

        Info = LoadGameConfigDB.Instance.GetAchieveTaskInfo(SelfId);
        e_AchivieTaskType = Info.achivieTaskType;
        // LoadTaskLevel refreshes AllAchiveLevelList from storage first, so the level read next
        // reflects any SetTaskLevel call made by a claim.
        AchiveTaskSaveDB.LoadTaskLevel();

        currentFinishLevel = ControllerAchiveTask.Instence.AllAchiveLevelList[SelfId - 1];
        // Both config lists are indexed with currentFinishLevel before the completion check, so
        // each needs an entry at that level. Example: a configured reward of 10000 gives
        // currentTaskAwardCoin 5000 and aveAddCoin 1250.
        currentTaskAwardCoin = Info.FinishTaskAwardCoinList[currentFinishLevel] / 2;
        aveAddCoin = currentTaskAwardCoin / 4;
        needFinishCount = Info.NeedFinishTaskCountList[currentFinishLevel];
        //  若是已经完成
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count - 1)
        {
            // The row counts as done one level before the end of NeedFinishTaskCountList: with 5
            // entries, level 4 takes it off the claimable list and hides it without showing
            // progress.
            ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Remove(this);
            gameObject.SetActive(false);
        }
        else
        {
            SetTaskInfo();
        }

    }

    private void SetTaskInfo()
    {
        m_TastDirctionText.text = Info.EnDirection_1 + needFinishCount + Info.EnDirection_2;
        // Integer division writes rewards of 1000 or more in whole thousands and drops the
        // remainder: 2500 shows as "2k", 999 as "999".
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
        LoadCurrentTaskFinishCount(e_AchivieTaskType);
        // The float cast avoids integer division, so 30 of 100 gives 0.3. When IsNeedAdd is false
        // the count has already been capped at needFinishCount, so the slider tops out at 1.
        sliderValue = (float)currentTaskFinishCount / needFinishCount;
        m_Slider.value = sliderValue;
        m_SliderText.text = currentTaskFinishCount + "/" + needFinishCount;
        // Has to run after LoadCurrentTaskFinishCount, which sets the currentState it reads.
        CurrentTaskFinishRate();
    }
    private void LoadCurrentTaskFinishCount(e_AchivieTaskType achivieTaskType)
    {
        //  读取历史上达到的数据
        if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
        {
            // Each branch reads the stored counter for its task type; a type with no branch keeps
            // the count and event id from the previous load.
            currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllCoin;
            m_TaskEventId = "AllEarnCoins_" + SelfId + "_" + currentFinishLevel;
            
        }
        else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllFishCount;
            m_TaskEventId = "AllFishCount_" + SelfId + "_" + currentFinishLevel;

        }
        else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAllRubbish;
            m_TaskEventId = "CaptRubbish_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllSpecailFishCount;
            m_TaskEventId = "CapthSpecailFish_" + SelfId + "_" + currentFinishLevel;
          }
        else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAllGetOffLineCount;
            m_TaskEventId = "GetOffLineEarnCount_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.FinishTask)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAllFinishTaskCount;
            m_TaskEventId = "FinishTask_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.Perfact)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAchieveAllPerfact;
            m_TaskEventId = "Perfect_" + SelfId + "_" + currentFinishLevel;
      
        }
        else if (achivieTaskType == e_AchivieTaskType.OpenBox)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetAllOpenBox;
            m_TaskEventId = "OpenBox_" + SelfId + "_" + currentFinishLevel;

        }
        else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
        {
            currentTaskFinishCount = AchiveTaskSaveDB.GetSigleEarnCoin;
            m_TaskEventId = "SingleEarnCoins_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
        {

            currentTaskFinishCount = AchiveTaskSaveDB.GetCanDepth;
            m_TaskEventId = "SingleDepth_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.HaveRoadCount)
        {
            // Rod and fish-unlock tasks count the entries of the owned-rod and owned-fish
            // dictionaries rather than a stored counter, which is why SetToZero has no branch for
            // them.
            currentTaskFinishCount = FishRodSaveDB.Instance.GetDict().Count;
            m_TaskEventId = "HaveRoadCount_" + SelfId + "_" + currentFinishLevel;
        }
        else if (achivieTaskType == e_AchivieTaskType.UnlockFish)
        {

            currentTaskFinishCount = OwnFisnIdDB.Instance.GetDict().Count;
            m_TaskEventId = "UnlockFish_" + SelfId + "_" + currentFinishLevel;
        }




        if (currentTaskFinishCount >= needFinishCount)
        {

            // With IsNeedAdd false the count is capped, so the label reads "100/100" instead of,
            // say, "130/100".
            if (!Info.IsNeedAdd)
            {
                currentTaskFinishCount = needFinishCount;

            }
            currentState = 1;
            // Adds this row's reward to the panel's claimable total; GotTaskAward subtracts the
            // same amount after a claim.
            ControllerTaskPanel.Instence.AllCanAwardCoin += currentTaskAwardCoin;

            //  统计一共有多少金币可以领取
            if (!ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Contains(this))
            {
                ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Add(this);
            }
        }
        else
        {
            // An unfinished row goes to the not-claimable list, again without duplicates; it is
            // not taken out of the claimable list here.
            currentState = 0;
            if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
            {
                ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
            }
      
        }


    }
    /// <summary>
    /// 当任务完成的时候
    /// </summary>
    private void CurrentTaskFinishRate()
    {
        //  任务还没完成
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
            // The add-coin panel is hidden in both states; only ClickGetAwardBtn shows it.
            m_AddCoinPanel.SetActive(false);

            
        }
    }
    /// <summary>
    /// 点击领取奖励按钮
    /// </summary>
    private void ClickGetAwardBtn()
    {
        Debug.Log("点击领取奖励按钮");
        VoiceContorller.Instence.PlayDianjiBtn();
        m_AddCoinPanel.SetActive(true);
        // Clones the coin animator under the task panel at (0, 60, 0) with unit scale; m_coin
        // keeps the clone so GotTaskAward can play it and DestoryCoin can destroy it.
        m_coin = Instantiate(m_CoinAnimator);
        m_coin.gameObject.SetActive(true);
        m_coin.transform.SetParent(m_TaskPanel);
        m_coin.transform.localScale = Vector3.one;
        m_coin.transform.localPosition = new Vector3(0,60,0);
        m_GotTaskAward.SetCuCoin(coin, null, false, gameObject.GetComponent<AchiveTaskItem>(),false);

    }
    public void GotTaskAward()
    {
        m_AddCoinPanel.SetActive(false);
    
        // The local level moves ahead at once, but CheckTaskFinish below reloads it from storage
        // after SetTaskLevel has stored the increment.
        currentFinishLevel++;
     
        //  金币动画
      
      
        m_coin.Play("Task_cion");

        // The old balance is read before the reward is credited so OneAddCoin can count up from
        // it.
        CurrentAllCoinCount = PlayerAccountDB.GetAllCoin;
        PlayerAccountDB.SetAllCoin(currentTaskAwardCoin);
        UI_GameController.Instence.SetTextNumber();
        UI_GameController.Instence.SetDownCoin();

        //  友盟统计最近的一次金币领取事件
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        // The balance refresh at 0.4 s shows the credited total while the coin animation runs; the
        // clone is destroyed at 1 s.
        Invoke("DestoryCoin", 1.0f);
        VoiceContorller.Instence.PlayGetTaskAward();
        Invoke("ShowCurrentAllCoin", 0.4f);
        ControllerTaskPanel.Instence.HaveAwardAchiveItemList.Remove(this);
        ControllerTaskPanel.Instence.AllCanAwardCoin -= currentTaskAwardCoin;
        // Hides only past the last list index. If the new level equals the last index instead, the
        // else branch stores it and CheckTaskFinish hides the row.
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {
            AchiveTaskSaveDB.SetTaskLevel(SelfId - 1);
            if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
            {
                ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
            }
            // The counter is reset before the re-check, so the next level's progress starts from
            // zero when CheckTaskFinish reads it.
            SetToZero(e_AchivieTaskType);
            CheckTaskFinish();
        }
    }

    /// <summary>
    /// 专属为一键的方法
    /// </summary>
    public void GotAllCoinToOneKey() {
        // Same level advance as GotTaskAward, but without the coin animation, sound, balance
        // credit, or changes to HaveAwardAchiveItemList and AllCanAwardCoin.
        m_AddCoinPanel.SetActive(false);



        currentFinishLevel++;

        //  友盟统计最近的一次金币领取事件
        if (UmengAnalytics.Instence != null)
        {
            UmengAnalytics.Instence.AnalyticsEvent(m_TaskEventId);
        }
        if (currentFinishLevel >= Info.NeedFinishTaskCountList.Count)
        {
            gameObject.SetActive(false);
        }
        else
        {
            if (!ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Contains(this))
            {
                ControllerTaskPanel.Instence.NotHaveAwardAchiveItemList.Add(this);
            }
            AchiveTaskSaveDB.SetTaskLevel(SelfId - 1);
            SetToZero(e_AchivieTaskType);
            CheckTaskFinish();
        }
    }

    private void DestoryCoin() {
        Debug.Log("xiaohui");
        // Destroys the clone spawned by the last ClickGetAwardBtn, one second after the claim.
        Destroy(m_coin.gameObject);
    }
    /// <summary>
    /// 把代表需要增长的变量值设置成0
    /// </summary>
    /// <param name="achivieTaskType"></param>
    private void SetToZero(e_AchivieTaskType achivieTaskType)
    {

        // Any negative argument resets a counter to zero, so the -10 for the fish count acts the
        // same as -1.
        if (achivieTaskType == e_AchivieTaskType.AllEarnCoins)
        {
            AchiveTaskSaveDB.SetAchieveAllCoin(-1);

        }
        else if (achivieTaskType == e_AchivieTaskType.AllFishCount)
        {
            AchiveTaskSaveDB.SetAchieveAllFishCount(-10);

        }
        else if (achivieTaskType == e_AchivieTaskType.CapthRubbish)
        {
            AchiveTaskSaveDB.SetAllRubbish(-1);
        }
        else if (achivieTaskType == e_AchivieTaskType.CapthSpecailFish)
        {
            AchiveTaskSaveDB.SetAchieveAllSpecailFishCount(-1);

        }
        else if (achivieTaskType == e_AchivieTaskType.GetOffLineEarnCount)
        {
            AchiveTaskSaveDB.SetAllGetOffLineCount(-1);
        }
        else if (achivieTaskType == e_AchivieTaskType.FinishTask)
        {
            AchiveTaskSaveDB.SetAllFinishTaskCount(-1);
        }
        else if (achivieTaskType == e_AchivieTaskType.Perfact)
        {
            AchiveTaskSaveDB.SetAchieveAllPerfact(-1);

        }
        else if (achivieTaskType == e_AchivieTaskType.OpenBox)
        {
            AchiveTaskSaveDB.SetAllOpenBox(-1);

        }
        else if (achivieTaskType == e_AchivieTaskType.SingleEarnCoins)
        {
            AchiveTaskSaveDB.SetSigleEarnCoin(-1);
        }
        else if (achivieTaskType == e_AchivieTaskType.SingleDepth)
        {
            AchiveTaskSaveDB.SetCanDepth(-1);

        }

    }
    /// <summary>
    /// 显示当前余额
    /// </summary>
    private void ShowCurrentAllCoin() {
        // Reads the stored balance again, so it shows the amount after SetAllCoin.
        m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
    }
    /// <summary>
    /// 播放金币动画
    /// </summary>
    private void OneAddCoin() {
        Debug.Log(currentTaskAwardCoin);
        // Each call adds aveAddCoin to the shown balance and takes it off currentTaskAwardCoin.
        // Once that reaches zero or below, it shows the stored balance and cancels the repeating
        // Invoke. With 5000 and a step of 1250, four calls count up and the fifth stops.
        if (currentTaskAwardCoin > 0)
        {

            CurrentAllCoinCount += aveAddCoin;
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(CurrentAllCoinCount);
            currentTaskAwardCoin -= aveAddCoin;
        }
        else
        {
            Debug.Log(PlayerAccountDB.GetAllCoin + "****");
            m_AllCoinText.text = UmengAnalytics.Instence.CoinRate(PlayerAccountDB.GetAllCoin);
           CancelInvoke("OneAddCoin");
        }
    }


}
