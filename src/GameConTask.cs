using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level tasks: the task after PlayerAccountDB's finished id, its targets and progress. Gou,
/// ClickEnegy, SortFishList and BgMove.LoadAd raise the progress and call CheckTaskRate.
/// </summary>
public class GameConTask : MonoBehaviour
{
    public static GameConTask Instence = null;

    public TaskEnum m_TaskEnum;
    public int CurrentFirstTaskFinishCount;     //第一目标当前完成数
    public int CurrentSecondTaskFinishCount;    //第二目标当前完成数
    public int FristNeedFinishTaskID;           //第一条任务鱼ID
    public int SecondNeedFinishTaskID;          //第二条任务鱼ID
    public int FristNeedFinishTaskCount;        //第一目标需要完成数
    public int SecondNeedFinishTaskCount;       //第二目标需要完成数
    public List<int> AllFishIdDiffice = new List<int>();   //本次钓到的不同鱼ID
    public Text m_TaskText;     //主界面任务说明

    GameTaskDataTableInfo Info = new GameTaskDataTableInfo();

    private void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        LoadTask();
    }

    /// <summary>
    /// Called at each cast and after the round's coins are collected. Only IsNeedSave tasks carry
    /// progress over; while the finished task's reward is unclaimed the next task starts from zero,
    /// since claiming clears the saved counts.
    /// </summary>
    public void LoadTask()
    {
        Info = LoadGameConfigDB.Instance.GetTaskInfo(PlayerAccountDB.GetFinishTaskId + 1);
        m_TaskEnum = Info.m_TaskEnum;
        FristNeedFinishTaskID = Info.FristNeedFinishTaskID;
        SecondNeedFinishTaskID = Info.SecondNeedFinishTaskID;
        FristNeedFinishTaskCount = Info.FristNeedFinishTaskCount;
        SecondNeedFinishTaskCount = Info.SecondNeedFinishTaskCount;
        AllFishIdDiffice.Clear();
        if (Info.IsNeedSave && PlayerAccountDB.GetTaskGot != 0)
        {
            CurrentFirstTaskFinishCount = PlayerAccountDB.GetFristFinishTaskCount;
            CurrentSecondTaskFinishCount = PlayerAccountDB.GetSecondFinishTaskCount;
        }
        else
        {
            CurrentFirstTaskFinishCount = 0;
            CurrentSecondTaskFinishCount = 0;
        }
        // N无鱼：每次抛竿重新计时
        if (m_TaskEnum == TaskEnum.xTimerNotFish)
        {
            BgMove.Instence.timer = 0;
        }
        SetTaskText();
    }

    /// <summary>
    /// Checks the task's progress. Nothing counts while a finished task waits to be claimed (TaskGot 0) or when no
    /// task is left in the table (Id 0).
    /// </summary>
    public void CheckTaskRate()
    {
        if (PlayerAccountDB.GetTaskGot == 0 || Info.Id == 0)
        {
            return;
        }
        if (m_TaskEnum == TaskEnum.FishTypeDifferentCount)
        {
            CurrentFirstTaskFinishCount = AllFishIdDiffice.Count;
        }
        if (CurrentFirstTaskFinishCount > FristNeedFinishTaskCount)
        {
            CurrentFirstTaskFinishCount = FristNeedFinishTaskCount;
        }
        if (CurrentSecondTaskFinishCount > SecondNeedFinishTaskCount)
        {
            CurrentSecondTaskFinishCount = SecondNeedFinishTaskCount;
        }
        if (Info.IsNeedSave)
        {
            PlayerAccountDB.SetFristFinishTaskCount(CurrentFirstTaskFinishCount);
            PlayerAccountDB.SetSecondFinishTaskCount(CurrentSecondTaskFinishCount);
        }

        bool isFinish = CurrentFirstTaskFinishCount >= FristNeedFinishTaskCount;
        if (m_TaskEnum == TaskEnum.DoubleFishAllCount)
        {
            isFinish = isFinish && CurrentSecondTaskFinishCount >= SecondNeedFinishTaskCount;
        }
        if (isFinish)
        {
            // 完成：记录完成ID，等待在关卡列表领取奖励
            PlayerAccountDB.SetFinishTaskId();
            PlayerAccountDB.SetTaskGot(0);
            PlayerAccountDB.SetCurrentTaskFinish(1);
            Debug.Log("完成任务 " + Info.Id);
        }
    }

    /// <summary>
    /// The main screen's task text: the finished task while its reward is unclaimed, else the current task.
    /// </summary>
    public void SetTaskText()
    {
        int id = PlayerAccountDB.GetFinishTaskId + 1;
        if (PlayerAccountDB.GetTaskGot == 0)
        {
            id = PlayerAccountDB.GetFinishTaskId;
        }
        m_TaskText.text = LoadGameConfigDB.Instance.GetTaskInfo(id).EnDirection;
    }
}
