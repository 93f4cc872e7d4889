using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily tasks: today's three tasks from the day-task table. A new day picks three new tasks, clears
/// their counters and claimed flags and sets the reward from currentAwardMoney.
/// </summary>
public class ControllerDayTask : MonoBehaviour
{
    public static ControllerDayTask Instence = null;

    public List<int> DayTaskIdList = new List<int>();             //今日三个任务ID
    public List<e_taskType> DayTaskTypeList = new List<e_taskType>(); //今日三个任务类型
    /// <summary>
    /// The dearest upgrade price, set by UI_GameController.CheckNeedMoney; becomes the day's reward.
    /// </summary>
    public long currentAwardMoney;

    private void Awake()
    {
        Instence = this;
    }

    void Start()
    {
        // 先算出 currentAwardMoney，再检查是否新的一天（在打开任务面板和升级之前）
        UI_GameController.Instence.SetTextNumber();
        // Call this only after currentAwardMoney is set, since a new day stores it as the reward.
        LoadDayTaskDB();
    }

    /// <summary>
    /// Checks for a new day, reloads today's tasks from storage and, with the task panel open,
    /// refreshes its claim-all button once the calling claim has finished.
    /// </summary>
    public void LoadDayTaskDB()
    {
        // 1 marks a new day.
        if (DayTaskSaveDB.GetChangeDayTask() == 1)
        {
            ChangeDayTask();
        }
        ReadDayTask();
        if (ControllerTaskPanel.Instence != null && ControllerTaskPanel.Instence.gameObject.activeInHierarchy)
        {
            // Cancelling first means several calls during one claim give one refresh, 0.1 s later.
            CancelInvoke("RefreshTaskPanel");
            Invoke("RefreshTaskPanel", 0.1f);
        }
    }

    void RefreshTaskPanel()
    {
        ControllerTaskPanel.Instence.CheckHaveAward();
    }

    void ReadDayTask()
    {
        DayTaskIdList.Clear();
        DayTaskTypeList.Clear();
        // Order is fixed: first, second, third task.
        DayTaskIdList.Add(DayTaskSaveDB.GetFirstDayTaskId);
        DayTaskIdList.Add(DayTaskSaveDB.GetDaySecoedTaskId);
        DayTaskIdList.Add(DayTaskSaveDB.GetDayThreeTaskId);
        for (int i = 0; i < DayTaskIdList.Count; i++)
        {
            DayTaskTypeList.Add(LoadGameConfigDB.Instance.GetDayTaskInfo(DayTaskIdList[i]).e_TaskType);
        }
    }

    //新的一天：随机三个不同类型的任务
    void ChangeDayTask()
    {
        // Draws from a copy of the table without replacement and discards tasks whose type is
        // already picked. It needs at least three distinct types, or idList[2] below throws.
        List<GameDayTaskDataTableInfo> allList = new List<GameDayTaskDataTableInfo>(LoadGameConfigDB.Instance.m_GameDayTaskDataTable.DayTaskDataTable);
        List<int> idList = new List<int>();
        List<e_taskType> typeList = new List<e_taskType>();
        while (idList.Count < 3 && allList.Count > 0)
        {
            int index = Random.Range(0, allList.Count);
            if (!typeList.Contains(allList[index].e_TaskType))
            {
                idList.Add(allList[index].Id);
                typeList.Add(allList[index].e_TaskType);
            }
            allList.RemoveAt(index);
        }
        DayTaskSaveDB.SetFirstDayTaskId(idList[0]);
        DayTaskSaveDB.SetDaySecoedTaskId(idList[1]);
        DayTaskSaveDB.SetDayThreeTaskId(idList[2]);

        // Every counter is cleared, not only those for today's three types.
        DayTaskSaveDB.SetUpDepth(-1);
        DayTaskSaveDB.SetUpNet(-1);
        DayTaskSaveDB.SetUpOffLine(-1);
        DayTaskSaveDB.SetAllSpecailFishCount(-1);
        DayTaskSaveDB.SetAllPerfact(-1);
        DayTaskSaveDB.SetAllOpenBox(-1);
        DayTaskSaveDB.SetAllPlayGame(-1);
        DayTaskSaveDB.SetAllLookAds(-1);

        DayTaskSaveDB.SetFirstDayTaskIdFinish(0);
        DayTaskSaveDB.SetDaySecoedTaskIdFinish(0);
        DayTaskSaveDB.SetDayThreeTaskIdFinish(0);
        // The reward is fixed when the day starts, not when a task is claimed.
        DayTaskSaveDB.SetDayTaskICoin(currentAwardMoney);
    }

    /// <summary>
    /// 增加该类型任务的完成次数
    /// </summary>
    public void CheckDayTaskFinishCount(int count, e_taskType type)
    {
        // Types with no branch here are ignored.
        if (type == e_taskType.LookAd)
        {
            DayTaskSaveDB.SetAllLookAds(count);
        }
        else if (type == e_taskType.AllPlayGame)
        {
            DayTaskSaveDB.SetAllPlayGame(count);
        }
        else if (type == e_taskType.Perfact)
        {
            DayTaskSaveDB.SetAllPerfact(count);
        }
        else if (type == e_taskType.UpDepth)
        {
            DayTaskSaveDB.SetUpDepth(count);
        }
        else if (type == e_taskType.UpNet)
        {
            DayTaskSaveDB.SetUpNet(count);
        }
        else if (type == e_taskType.UpOffline)
        {
            DayTaskSaveDB.SetUpOffLine(count);
        }
        else if (type == e_taskType.OpenBox)
        {
            DayTaskSaveDB.SetAllOpenBox(count);
        }
        else if (type == e_taskType.CapthSpecailFish)
        {
            DayTaskSaveDB.SetAllSpecailFishCount(count);
        }
    }
}
