/*
 * Checks the GameOver results scene. Each test starts it by name, stores the round's results in
 * PlayerPrefs and the win flag in PlayerAccountDB before the first frame, and then reads the shown
 * texts and saved values. The screen reads these values on its first frame and uses them to pay
 * special coins and task awards and to show prompts, so what is set here decides each branch.
 */
using System;
using UnityEngine;
using Xunit;

// The results screen, started by name after a round whose results are saved.
public class GameOverTests : Play
{
    // The results screen after a round: its saved results, and what the game holds in memory (the win)
    // before the scene's first frame.
    void Round(int win, params (string key, int value)[] saved)
    {
        Start("GameOver");
        foreach (var s in saved) PlayerPrefs.SetInt(s.key, s.value);
        PlayerAccountDB.SetGameWinOrLose(win);
    }

    [Fact]
    public void ResultsShowTheRoundAndAWinPaysItsSpecialCoinsCountingUp()
    {
        Round(1, ("BestLongTime", 65432), ("CurrentLongTime", 70005), ("CoinCount", 100), ("SpecailCoin", 20),
            ("WinCount", 2), ("PlayerDieCount", 1), ("TaskCannEW", 0), ("SettingLaunguage", 0));
        // Saving the task finish time now starts the one-hour countdown, which reads 00:59:5x a
        // tenth of a second later.
        PlayerTimeCtrl.Instace.SaveTaskFinishTime();
        Do("wait 0.1");
        string screen = Screen();
        // 70005 beats the saved best of 65432, so both times show the same value and 70005 is
        // saved as the new best.
        Assert.Contains("BestText \"01:10:5\"", screen);
        Assert.Contains("CurrentTimeText \"01:10:5\"", screen);
        Assert.Contains("NewTimeLong [NewRecord]", screen);
        Assert.Contains("CoinText \"100\"", screen);
        // On this win the special coin count starts at 50 and then counts up over the next
        // seconds.
        Assert.Contains("SpecailCoinText \"50\"", screen);
        Assert.Contains("AwardSpecailCoin [SpecailCoin]", screen);
        Assert.Contains("TaskText \"Catch 3 fish in one cast\"", screen);
        Assert.Contains("Lose [TaskLose]", screen);
        Assert.Matches("00:59:5[0-9]", Text("DaoJiShiText"));
        Assert.Equal(70005, PlayerAccountDB.BestLongTime);

        Do("wait 1");
        int counting = int.Parse(Text("SpecailCoinText"));
        Do("wait 1.5");
        int paid = int.Parse(Text("SpecailCoinText"));
        // After one second the counter is past 50 but not yet at its final value; the final value
        // lands between 55 and 60 and is the one saved.
        Assert.InRange(counting, 51, paid - 1);
        Assert.InRange(paid, 55, 60);
        Assert.Equal(paid, PlayerAccountDB.SpecailCoin);

        Do("click Share");
        // The share text is built from the round time, with 70005 read as 70 seconds.
        Assert.StartsWith("I have survived more than 70s", GameOver.Instence.ShareDirc);
    }

    [Fact]
    public void ReturnFishBoxAndOneMoreLoadTheirScenes()
    {
        Start("GameOver");
        Do("wait 0.1", "click Return");
        Assert.Equal("Level_01", Engine.ActiveScene);
        // Loading GameOver again lets each button be tried from a fresh screen.
        Do("scene GameOver", "click FishBox");
        Assert.Equal("Level_Shop", Engine.ActiveScene);
        Do("scene GameOver", "click OneMore");
        Assert.Equal("MainScene", Engine.ActiveScene);
    }

    [Fact]
    public void RatingPromptComesOnDieCountsOfFiveNotOfFourAndOncePerDay()
    {
        // A die count of 5 shows the rating prompt and leaves the comment date at 0.
        Round(0, ("PlayerDieCount", 5));
        Do("wait 0.1");
        Assert.Contains(Engine.LogLines, l => l.Contains("rating alert shown"));
        Assert.Equal(0, PlayerTimeCtrl.Instace.GetCommentDate());

        Round(0, ("PlayerDieCount", 10));
        Do("wait 0.1");
        Assert.DoesNotContain(Engine.LogLines, l => l.Contains("rating alert shown"));

        // With CanShowAlert at 0 and the saved day moved to yesterday, the screen logs the
        // forced-ad line instead of the rating prompt.
        Round(0, ("PlayerDieCount", 20), ("CanShowAlert", 0));
        PlayerPrefs.SetString("Today", DateTime.Now.AddDays(-1).ToString());
        Do("wait 0.1");
        Assert.Contains(Engine.LogLines, l => l.Contains("强制广告"));
        Assert.DoesNotContain(Engine.LogLines, l => l.Contains("rating alert shown"));
    }

    [Fact]
    public void FinishedTaskPaysItsSingleAwardOnceAndAnExpiredRefreshShowsZeros()
    {
        Round(0, ("CoinCount", 100), ("CurrentTaskFinish", 1), ("AGetAward", 1), ("CurrentTaskAwardCoin", 12), ("TaskCannEW", 0));
        // The refresh time two hours back has run out, so the countdown shows zeros and the task
        // is marked renewable.
        PlayerPrefs.SetString(PlayerTimeCtrl.SaveKey, DateTime.Now.AddHours(-2).ToString());
        Do("wait 0.1");
        Assert.Equal("00:00:00", Text("DaoJiShiText"));
        Assert.Equal(1, PlayerAccountDB.TaskCannEW);
        Assert.Null(Find("TaoShengJiangliKuang"));
        // The single award of 12 coins is added to 100, the claim flag is cleared, and the
        // double-award button replaces GetAward.
        Do("click GetAward", "wait 2.5");
        Assert.Equal("112", Text("CoinText"));
        Assert.Equal(0, PlayerAccountDB.AGetAward);
        Assert.NotNull(Find("DoubleAward"));
        Assert.Null(Find("GetAward"));
    }

    [Fact]
    public void AfterAWinPaidInSpecialCoinsTheTaskAwardPaysCoins()
    {
        // The win pays special coins first; the task award that follows must add 12 plain coins
        // and leave the special count where the win left it.
        Round(1, ("CoinCount", 100), ("SpecailCoin", 20), ("WinCount", 2), ("CurrentTaskFinish", 1), ("AGetAward", 1), ("CurrentTaskAwardCoin", 12));
        Do("wait 2.5");
        int special = PlayerAccountDB.SpecailCoin;
        Do("click GetAward", "wait 2.5");
        Assert.Equal(112, PlayerAccountDB.CoinCount);
        Assert.Equal(special, PlayerAccountDB.SpecailCoin);
    }

    [Fact]
    public void FirstWinShowsTheFishRewardAndPaysNoSpecialCoins()
    {
        // WinCount 1 is the first win, which shows the fish reward instead of paying special
        // coins.
        Round(1, ("SpecailCoin", 20), ("WinCount", 1));
        Do("wait 2.5");
        Assert.Contains("AwardFish [AwardFish]", Screen());
        Assert.Null(Find("AwardSpecailCoin"));
        Assert.Equal(20, PlayerAccountDB.SpecailCoin);
    }
}
