/*
 * Fills the end-of-run screen once, in Start, from PlayerAccountDB values: the win or loss reward,
 * best and current times in milliseconds, coin totals, and the task panel with its countdown.
 * Every reward runs CreatAward, AddAllCoin, AddCoinAdSucc, then AddCoin every 0.1 s, paying one
 * unit of AwardCoin per tick as coins or special coins according to IsCoin. Ad results arrive
 * through a SystemCommonEvent listener. The adEnum value set before the ad picks what is paid, and
 * it is then reset to None.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

public class GameOver : MonoBehaviour
{
    public static GameOver Instence = null;

    [Tooltip("最高时长文本")]
    public Text BestText;
    [Tooltip("最高时长")]
    public int BestTime;

    [Tooltip("当局时长文本")]
    public Text CurrentTimeText;
    [Tooltip("当局游戏时长，毫秒")]
    public int CurrentTime;

    [Tooltip("一般金币数量")]
    public int CoinCount;
    [Tooltip("金币文本")]
    public Text CoinText;
    [Tooltip("特殊金币数量")]
    public int SpecailCoinCount;
    [Tooltip("特殊金币文本")]
    public Text SpecailCoinText;

    [Tooltip("奖励金币数")]
    public int AwardCoin;
    [Tooltip("奖励文本")]
    public Text AwardText;

    public Text DaoJiShiText;
    [Tooltip("看广告加金币")]
    public GameObject LookAdAddCoinObj;
    public Transform CoinObj;

    public Transform SpecailObj;
    public Transform m_Canvas;

    public GameObject TaskTextObj;
    public GameObject DoubleAwardObj;
    public GameObject GetAwargObj;
    public GameObject JingDuObj;
    public GameObject LoseObj;
    public GameObject GotAwardObj;

    public GameObject NewTimeLong;
    public GameObject ShareObject;
    public GameObject NewFishCanGet;

    public GameObject TaoShengJiangliKuang;
    public GameObject AwardFishObj;
    public GameObject AwardSpecailCoinObj;

    public List<GameObject> AddCoinAndSpecailPrafabs = new List<GameObject>();
    /// <summary>
    /// Set before an ad is shown and read by OnEvent_ShowAD_Click, which resets it to None after
    /// every result.
    /// </summary>
    public AdEnum adEnum;
    public bool IsCoin = true;
    public Text JingDuText;
    public Text TaskText;

    public string ShareDirc;
    public string Title;

    void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start()
    {
        SetOverValue();
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }

    void OnEvent_ShowAD_Click(ShowResult_Ad result)
    {
        // Skipped pays the same as Finished. Any other result pays nothing, but still refreshes
        // the coin label and clears adEnum.
        if (result == ShowResult_Ad.Finished || result == ShowResult_Ad.Skipped)
        {
            print("广告完成");
            if (adEnum == AdEnum.AddCoin)
            {
                LookAdAddCoinObj.SetActive(false);
                CreatAward(0);
            }
            else if (adEnum == AdEnum.OneMore)
            {
            }
            else if (adEnum == AdEnum.FinishTaskAward)
            {
                // Pays the task reward and jumps straight to the layout JudgeTask uses for a
                // finished, claimed task.
                AwardCoin = PlayerAccountDB.GetCurrentTaskAwardCoin;
                CreatAward(1);
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(false);
                GotAwardObj.SetActive(true);
                TaskTextObj.SetActive(false);
                JugdeTaskFlash();
            }
        }
        CoinCount = PlayerAccountDB.CoinCount;
        CoinText.text = CoinCount.ToString();
        adEnum = AdEnum.None;
    }

    /// <summary>
    /// 初始化游戏结束界面数值
    /// </summary>
    void SetOverValue()
    {
        // TaoShengJiangLi runs before AwardCoin is rolled below, so on a win with more than one
        // victory the count-up that starts 0.8 s later pays the 5 to 10 roll as special coins; the
        // win's 30 special coins were already added to the store at once.
        TaoShengJiangLi();
        BestTime = PlayerAccountDB.BestLongTime;
        CurrentTime = PlayerAccountDB.CurrentLongTime;
        CoinCount = PlayerAccountDB.CoinCount;
        SpecailCoinCount = PlayerAccountDB.SpecailCoin;
        print(PlayerAccountDB.PlayerDieCount);
        // A die count divisible by 4 takes this branch, so counts such as 0, 20 or 40 never reach
        // the rating prompt. The prompt can appear on counts like 5, 10, 15 or 25 when
        // GetCommentDate returns 1.
        if (PlayerAccountDB.PlayerDieCount % 4 == 0)
        {
            LookAdOneMoreClick();
            Debug.Log("强制广告");
        }
        else if (PlayerAccountDB.PlayerDieCount % 5 == 0 && PlayerTimeCtrl.Instace.GetCommentDate() == 1)
        {
            //iOS 商店评分 
            if (UnityStoreKitMgr.Instance.IOSSystemVersion())
            {
                UnityStoreKitMgr.Instance.GoToCommnet();
            }
            else if (PlayerAccountDB.CanShowAlert == 0)
            {
                UnityStoreKitMgr.Instance.ShowFreeAlert();
            }
            PlayerTimeCtrl.Instace.SaveConmentDate();
        }

        AwardCoin = UnityEngine.Random.Range(5, 11);
        ShowNewTimeCard();
        ShowText();
    }
    void ShowNewTimeCard()
    {
        // Only a strictly greater time counts, so a tie keeps the record card and share button
        // hidden. The stored best is updated before ShowText formats it.
        if (BestTime < CurrentTime)
        {
            BestTime = CurrentTime;
            PlayerAccountDB.SetBestLongTime(PlayerAccountDB.CurrentLongTime);
            NewTimeLong.SetActive(true);
            ShareObject.SetActive(true);
        }
        else
        {
            NewTimeLong.SetActive(false);
            ShareObject.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新显示文本值
    /// </summary>
    void ShowText()
    {
        SetTimeStyle(BestTime, BestText);
        SetTimeStyle(CurrentTime, CurrentTimeText);
        CoinText.text = CoinCount.ToString();
        SpecailCoinText.text = SpecailCoinCount.ToString();
        JudgeTask();
        DoubleAwardObj.SetActive(false);
        JugdeTaskFlash();
    }

    /// <summary>
    /// Cancelling first stops calls from ShowText and from task claims from running two 1 s
    /// countdowns at once. The countdown restarts only while TaskCannEW is 0.
    /// </summary>
    public void JugdeTaskFlash()
    {
        CancelInvoke("TaskDaoJishi");
        if (PlayerAccountDB.TaskCannEW == 0)
            InvokeRepeating("TaskDaoJishi", 0, 1);
    }

    /// <summary>
    /// Formats the remaining seconds as 00:MM:SS, padding each part below 10; for example, 125
    /// gives 00:02:05 and 600 gives 00:10:00. At 0 or below it marks the task finished and sets
    /// TaskCannEW to 1, so the next JugdeTaskFlash does not restart the countdown.
    /// </summary>
    void TaskDaoJishi()
    {
        string s = string.Empty;
        int TaskTime = PlayerTimeCtrl.Instace.GetTaskFlashdown();
        if (TaskTime > 0)
        {
            int min = TaskTime / 60;
            int sec = TaskTime % 60;
            if (min < 10 || sec < 10)
            {
                if (min < 10 && sec < 10)
                {
                    s = "00:0" + min + ":0" + sec;
                }
                else if (min < 10)
                {
                    s = "00:0" + min + ":" + sec;
                }
                else
                {
                    s = "00:" + min + ":0" + sec;
                }
            }
            else
            {
                s = "00:" + min + ":" + sec;
            }
        }
        else
        {
            PlayerAccountDB.SetTaskCannEW(1);
            PlayerAccountDB.SetCurrentTaskFinish(1);
            s = "00:00:00";
        }
        DaoJiShiText.text = s;
    }

    /// <summary>
    /// 判断成就任务
    /// </summary>
    void JudgeTask()
    {
        GotAwardObj.SetActive(false);
        TaskTextObj.SetActive(true);
        GameTaskDataTableInfo TaskInfo = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.TaskId);

        // The description is written only when SettingLaunguage is 0; otherwise the text keeps its
        // earlier content.
        if (PlayerAccountDB.SettingLaunguage == 0)
        {
            TaskText.text = TaskInfo.EnDirection;
        }

        // Chooses one of four layouts. A finished task shows the claim button if AGetAward is 1,
        // otherwise the claimed state. An unfinished task shows progress if IsNeedSave is set,
        // otherwise the lose panel. GetSingleAward sets AGetAward to 0, which moves a finished
        // task to the claimed layout on the next call.
        if (PlayerAccountDB.CurrentTaskFinish == 1)
        {
            if (PlayerAccountDB.AGetAward == 1)
            {
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(true);
                LoseObj.SetActive(false);
                TaskTextObj.SetActive(true);
                GotAwardObj.SetActive(false);
            }
            else
            {
                JingDuObj.SetActive(false);
                DoubleAwardObj.SetActive(false);
                GetAwargObj.SetActive(false);
                LoseObj.SetActive(false);
                TaskTextObj.SetActive(false);
                GotAwardObj.SetActive(true);
            }
        }
        else if (TaskInfo.IsNeedSave)
        {
            JingDuObj.SetActive(true);
            DoubleAwardObj.SetActive(false);
            GetAwargObj.SetActive(false);
            LoseObj.SetActive(false);
            TaskTextObj.SetActive(true);
            GotAwardObj.SetActive(false);
        }
        else
        {
            JingDuObj.SetActive(false);
            DoubleAwardObj.SetActive(false);
            GetAwargObj.SetActive(false);
            LoseObj.SetActive(true);
            TaskTextObj.SetActive(true);
            GotAwardObj.SetActive(false);
        }
    }

    /// <summary>
    /// Splits milliseconds into minutes, seconds and milliseconds, padding the first two to two
    /// digits. The last part is unpadded, so 65042 gives 01:05:42 and 65400 gives 01:05:400.
    /// </summary>
    void SetTimeStyle(int timer, Text timertext)
    {
        string minss = "00";
        string secondss = "00";
        string msss = "00";

        if (timer / 1000 / 60 < 10)
        {
            minss = "0" + timer / 1000 / 60;
        }
        else
        {
            minss = (timer / 1000 / 60).ToString();
        }

        if ((timer - (timer / 1000 / 60) * 1000 * 60) / 1000 < 10)
        {
            secondss = "0" + (timer - (timer / 1000 / 60) * 1000 * 60) / 1000;
        }
        else
        {
            secondss = ((timer - (timer / 1000 / 60) * 1000 * 60) / 1000).ToString();
        }
        msss = (timer % 1000).ToString();

        timertext.text = minss + ":" + secondss + ":" + msss;
    }

    /// <summary>
    /// Index picks the effect prefab: 0 for the ad coin bonus, 1 for the task reward, 2 for the win
    /// special coins; the list must hold at least three entries. Only the win pays special coins.
    /// </summary>
    public void CreatAward(int index)
    {
        IsCoin = index != 2;
        GameObject AddTx = Instantiate(AddCoinAndSpecailPrafabs[index], this.transform.position, Quaternion.identity);
        AddTx.transform.SetParent(m_Canvas);

        RectTransform rect = AddTx.GetComponent<RectTransform>();
        rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, 0);
        rect.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, 0);
        // Full 0-to-1 anchors, combined with the zero offsets from the inset calls, stretch the
        // effect over the whole canvas.
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        AddTx.transform.localScale = Vector3.one;
        // AddAllCoin only schedules the count-up; it pays whatever AwardCoin and IsCoin hold 0.8 s
        // later, so callers set AwardCoin before or just after this call.
        AddAllCoin();
        // Only the effect object is removed after 5 s; the count-up it started keeps running on
        // this component.
        Destroy(AddTx, 5.0f);
    }

    void TaoShengJiangLi()
    {
        // A value of 0 means a loss. On a first win (count 1 or less), the fish reward shows
        // instead of special coins.
        if (PlayerAccountDB.GetGameWinOrLose == 0)
        {
            VoiceContorller.Instence.PlayBianPangOrLose();
            TaoShengJiangliKuang.SetActive(false);
        }
        else
        {
            VoiceContorller.Instence.PlayBianShouOrWin();
            TaoShengJiangliKuang.SetActive(true);
            if (PlayerAccountDB.GetWinCount > 1)
            {
                CreatAward(2);
                AwardCoin = 30;
                IsCoin = false;
                PlayerAccountDB.AddSpecail(30);
                AwardSpecailCoinObj.SetActive(true);
                AwardFishObj.SetActive(false);
            }
            else
            {
                AwardSpecailCoinObj.SetActive(false);
                AwardFishObj.SetActive(true);
            }
        }
    }

    public void RankListClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        Debug.Log("查看排行榜");
    }
    public void ShareClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        // Language 1 builds the Chinese text and any other value the English; BestTime 95400 shows
        // as 95s. The strings are only stored in ShareDirc and Title.
        if (PlayerAccountDB.SettingLaunguage == 1)
        {
            ShareDirc = "我在《海底逃亡》中走位风骚，成功躲开重重危机，生存时间超过了" + BestTime / 1000 + "s ，快来挑战我吧！";
            Title = "海底逃亡";
        }
        else
        {
            ShareDirc = "I have survived more than " + BestTime / 1000 + "s in <Running Fish> games! Welcome everyone to challenge";
            Title = "RunningFish";
        }
    }
    public void ReturnMainClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        // Loading a scene by name needs that scene in the build settings.
        SceneManager.LoadScene("Level_01");
    }

    public void FishBoxClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("Level_Shop");
    }

    public void LookAdAddCoin()
    {
        VoiceContorller.Instence.PlayDiJi();

        Debug.Log("看广告加金币");
    }

    public void LookAdOneMoreClick()
    {
    }

    public void OneMoreClick()
    {
        VoiceContorller.Instence.PlayDiJi();
        SceneManager.LoadScene("MainScene");
    }

    /// <summary>
    /// 点击看广告双倍领取任务金币
    /// </summary>
    public void LookAdGetDouble()
    {
        VoiceContorller.Instence.PlayDiJi();
    }

    /// <summary>
    /// 获取任务单倍金币
    /// </summary>
    public void GetSingleAward()
    {
        VoiceContorller.Instence.PlayDiJi();
        // After this claim, the double button shows and AGetAward becomes 0.
        AwardCoin = PlayerAccountDB.GetCurrentTaskAwardCoin;
        CreatAward(1);
        PlayerAccountDB.SetAGetAward(0);
        JingDuObj.SetActive(false);
        DoubleAwardObj.SetActive(true);
        GetAwargObj.SetActive(false);
        LoseObj.SetActive(false);
    }

    public void AddAllCoin()
    {
        // Each call queues its own start. Two starts run two AddCoin loops, which drain the shared
        // AwardCoin twice as fast until the first to find it at 0 cancels both.
        Invoke("AddCoinAdSucc", 0.8f);
    }

    public void AddCoin()
    {
        // Pays one unit per 0.1 s tick, so 10 coins take about a second, and the label is read
        // back from the store each time. The tick after AwardCoin reaches 0 cancels every pending
        // AddCoin.
        if (AwardCoin > 0)
        {
            if (IsCoin)
            {
                PlayerAccountDB.AddCoin(1);
                CoinText.text = PlayerAccountDB.CoinCount.ToString();
                AwardCoin--;
                VoiceContorller.Instence.PlayCoin();
            }
            else
            {
                PlayerAccountDB.AddSpecail(1);
                SpecailCoinText.text = PlayerAccountDB.SpecailCoin.ToString();
                AwardCoin--;
                VoiceContorller.Instence.PlaySPecailCoin();
            }
        }
        else
        {
            CancelInvoke("AddCoin");
        }
    }

    /// <summary>
    /// 加金币动画
    /// </summary>
    public void AddCoinAdSucc()
    {
        InvokeRepeating("AddCoin", 0, 0.1f);
    }
}
