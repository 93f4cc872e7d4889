using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

// Daily tasks and achievements, level tasks and the level list.
public class TaskTests : Play
{
    [Fact]
    public void PlayMakesTasksClaimableOneClaimPaysAndClaimAllAfterAnAdPaysDouble()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        Do("wait 14", "click ContinueBtn", "wait 1", "click ContinueBtn", "wait 1", "click TripleBtn", "wait 3",
            "click NetUpgradeBtn", "click TaskBtn", "wait 0.3");
        Assert.Equal("Upgrade the net once", Text("DayTask1/Direction"));
        Assert.Equal("1/1", Text("DayTask1/Progress"));
        Assert.Null(Find("DayTask2/GetBtn")); // 1 of 2 Perfect casts
        Assert.Equal("50/50", Text("Achieve10/Progress"));

        long coins = PlayerAccountDB.GetAllCoin;
        Do("click DayTask1/GetBtn");
        Assert.Equal("500", Text("GotTaskAward/AwardCoins"));
        Do("click GotTaskAward/GetBtn", "wait 0.5");
        Assert.Equal(coins + 500, PlayerAccountDB.GetAllCoin);
        Assert.Null(Find("DayTask1"));
        Assert.Equal(1, DayTaskSaveDB.GetDaySecoedTaskIdFinish);

        // Left: three achievements (1000 + 1000 + 1500), doubled.
        Do("click GetAllBtn");
        Assert.Equal("7K", Text("GotTaskAward/AwardCoins"));
        Do("click GotTaskAward/GetBtn", "wait 0.5");
        Assert.Equal(coins + 7500, PlayerAccountDB.GetAllCoin);
        Assert.Equal("0/80", Text("Achieve10/Progress"));
        Assert.Null(Find("Achieve10/GetBtn"));
        Assert.Equal("2/2", Text("Achieve6/Progress")); // two claims counted as finished tasks
    }

    [Fact]
    public void ARoundFinishesTheLevelTaskTheListPaysItOnceAndOpensTheNext()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast();
        Do("wait 14", "click ContinueBtn", "wait 1", "click ContinueBtn", "wait 1", "click ContinueBtn", "wait 1", "click CollectBtn", "wait 2");
        Assert.Equal(1, PlayerAccountDB.GetFinishTaskId);
        Assert.Equal("Catch 3 fish in one cast", Text("TaskText"));
        Do("click LevelBtn", "wait 0.1");
        Assert.Null(Find("BgPanel"));
        Assert.NotNull(Find("cell_1/CanGet"));
        Assert.Equal("???", Text("cell_2/Direction"));

        long coins = PlayerAccountDB.GetAllCoin;
        Do("click cell_1/AwardBtn", "click cell_1/AwardBtn");
        Assert.Equal(coins + 500, PlayerAccountDB.GetAllCoin);
        Assert.NotNull(Find("cell_1/Got"));
        Assert.Equal("Catch 5 Clownfish", Text("cell_2/Direction"));
        Assert.Equal("{0/5}", Text("cell_2/Progress/Progress1"));
        Assert.Equal("Catch 5 Clownfish", Text("TaskText"));

        Do("click ReturnBtn");
        Assert.Null(Find("Panel_SelectLevel"));
        Assert.NotNull(Find("BgPanel"));
    }

    [Fact]
    public void TheLevelListOpensAtTheStartAndReturnsToTheFishingOrTheMainPage()
    {
        Start("Level_01");
        Do("wait 0.1", "click Item1_Start", "wait 0.1");
        Assert.Equal("Level_SelectLevel", Engine.ActiveScene);
        Assert.Equal("Catch 3 fish in one cast", Text("cell_1/Direction"));
        Assert.NotNull(Find("cell_1/NotFinish"));
        Assert.Equal("???", Text("cell_14/Direction"));
        Assert.Null(Find("BgPanel"));
        Do("click ReturnBtn", "wait 0.5");
        Assert.NotNull(Find("BgPanel"));
        Cast();
        Do("wait 14");
        Assert.Equal(1, PlayerAccountDB.GetFinishTaskId);
        Do("scene Level_SelectLevel", "wait 0.1");
        Assert.NotNull(Find("cell_1/CanGet"));
        Do("click MainPageBtn");
        Assert.Equal("Level_01", Engine.ActiveScene);
    }

    // Level task `task` is current on a fresh start with this seed (which sets the fish in the sea); a cast, the
    // player's moves, and the round played out. Returns the task's progress.
    string Round(int task, float hold, int seed, params string[] moves)
    {
        System.IO.File.Delete(PrefsFile);
        PlayerPrefs.FilePath = PrefsFile;
        PlayerPrefs.SetInt("FinishTaskId", task - 1);
        Start("Level_Shop", s => s.Seed = seed);
        Do("wait 0.5");
        Cast(hold);
        Do(moves);
        Do("wait 7");
        GameConTask t = GameConTask.Instence;
        return t.CurrentFirstTaskFinishCount + "/" + t.CurrentSecondTaskFinishCount;
    }

    [Fact]
    public void EachLevelTaskKindCountsItsOwnPartOfTheRound()
    {
        // The catch of each seed and cast, in order: 3 91 103 (seed 6), 1 103 1 (0.3 s, seed 6), 3 3 2 (0.3 s, seed 9),
        // 2 2 103 (seed 24), 91 3 91 (seed 33), 60 101 2 (seed 1).
        Assert.Equal("2/0", Round(1, 0.8f, 6)); // fish in one cast, rubbish not
        Start("Level_Shop");
        Do("wait 0.1");
        Assert.Equal(0, GameConTask.Instence.CurrentFirstTaskFinishCount); // not kept
        Assert.Equal("2/0", Round(2, 0.3f, 6)); // Clownfish (1) only, kept
        Start("Level_Shop");
        Do("wait 0.1");
        Assert.Equal(2, GameConTask.Instence.CurrentFirstTaskFinishCount);
        Assert.Equal("1/2", Round(6, 0.3f, 9)); // two fish, each its count
        Assert.Equal("2/0", Round(4, 0.8f, 24)); // kinds
        Assert.Equal("2/0", Round(7, 0.8f, 33)); // rubbish
        Assert.Equal("1/0", Round(9, 0.8f, 1)); // golden fish
        Assert.Equal(1, DayTaskSaveDB.GetAllSpecailFishCount); // and today's "Catch 5 golden fish"
        Assert.Equal("0/0", Round(10, 0.8f, 1)); // a fish too soon
        // The hook held aside for the first 3 s on the way up, then back in the fish's path.
        Assert.Equal("3/0", Round(10, 0.8f, 1, "press 540 960", "move 700 960", "wait 5.5", "move 540 960", "wait 0.5", "release"));
        Assert.Equal(10, PlayerAccountDB.GetFinishTaskId);
        Assert.Equal("1/0", Round(3, 1.2f, 1)); // Perfect casts (ClickEnegy)
        Assert.Equal("30/0", Round(5, 0.8f, 1)); // depth (BgMove.LoadAd)
        Assert.Equal("51/0", Round(8, 0.8f, 1)); // coins of the catch with the rare fish's 15 % (SortFishList): 45 · 115 / 100
    }

    [Fact]
    public void DailyTasksRenewOnlyOnANewCalendarDayPayingHalfTheDearestUpgradeEach()
    {
        Start("Level_Shop");
        Do("wait 1");
        DayTaskSaveDB.SetAllPerfact(2);
        DayTaskSaveDB.SetFirstDayTaskIdFinish(1);
        PlayerPrefs.SetString("Today", DateTime.Today.ToString(CultureInfo.InvariantCulture));
        PlayerPrefs.SetInt("DepthLevel", 10);
        // The device's regional format changes (day before month) between the two sessions.
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        try
        {
            Start("Level_Shop", s => s.Seed = 2);
            Do("wait 1");
        }
        finally { CultureInfo.CurrentCulture = culture; }
        Assert.Equal(7, DayTaskSaveDB.GetFirstDayTaskId);
        Assert.Equal(2, DayTaskSaveDB.GetAllPerfact);
        Assert.Equal(1, DayTaskSaveDB.GetFirstDayTaskIdFinish);
        Assert.Equal(1000, DayTaskSaveDB.GetDayTaskICoin);

        PlayerPrefs.SetString("Today", DateTime.Today.AddSeconds(-1).ToString(CultureInfo.InvariantCulture));
        PlayerAccountDB.SetAllCoin(1000);
        Start("Level_Shop", s => s.Seed = 6);
        // At once on the new day: today's tasks and reward are set, and a net upgrade counts and is kept.
        Do("wait 0.1", "click NetUpgradeBtn", "click TaskBtn", "wait 0.5");
        Assert.Equal("Upgrade the net once 1/1", Text("DayTask2/Direction") + " " + Text("DayTask2/Progress"));
        Assert.Equal(1, DayTaskSaveDB.GetUpNet);
        Assert.Equal(0, DayTaskSaveDB.GetAllPerfact);
        Assert.Equal(0, DayTaskSaveDB.GetFirstDayTaskIdFinish);
        Assert.Equal(UI_GameController.Instence.LengthNeedMoney, DayTaskSaveDB.GetDayTaskICoin);
        Assert.Equal("1k", Text("DayTask0/Award"));
    }

    [Fact]
    public void ClaimingAnAchievementLevelsItUpAndClearsItsCounterButNotACountedCollection()
    {
        PlayerPrefs.FilePath = PrefsFile;
        PlayerPrefs.SetInt("AchieveAllFishCount", 25);
        PlayerPrefs.SetString(OwnFisnIdDB.levelTimeKey, "0,1,2,");
        Start("Level_Shop");
        Do("wait 1", "click TaskBtn", "wait 0.3", "click Achieve2/GetBtn", "click GotTaskAward/GetBtn",
            "click Achieve12/GetBtn", "click GotTaskAward/GetBtn");
        Assert.Equal("0/100", Text("Achieve2/Progress"));
        Assert.Equal(0, AchiveTaskSaveDB.GetAchieveAllFishCount);
        Assert.Equal("3/6", Text("Achieve12/Progress"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchieveTask_2"));
        Assert.Equal(1, PlayerPrefs.GetInt("AchieveTask_12"));
        Assert.Equal(2, AchiveTaskSaveDB.GetAllFinishTaskCount);
    }

    [Fact] // Six fish meet two levels of the collection; claim-all pays the first level, the second is claimed after
    public void ClaimAllPaysOnlyTheLevelsThatWereClaimable()
    {
        PlayerPrefs.FilePath = PrefsFile;
        PlayerPrefs.SetString(OwnFisnIdDB.levelTimeKey, "0,1,2,3,4,5,6,");
        Start("Level_Shop");
        Do("wait 1", "click TaskBtn", "wait 0.3", "click GetAllBtn", "click GotTaskAward/GetBtn", "wait 0.5");
        Assert.Equal(3000, PlayerAccountDB.GetAllCoin);
        Do("click Achieve12/GetBtn", "click GotTaskAward/GetBtn", "wait 0.5");
        Assert.Equal(8000, PlayerAccountDB.GetAllCoin);
    }
}
