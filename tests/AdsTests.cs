/*
 * Drives the shop scene through a test host. Each test loads Level_Shop and seeds saved progress
 * in PlayerPrefs before the first frame. It then issues scripted clicks and waits through Do, and
 * checks the rendered screen text, the saved account values and the engine log. Launch, Away and
 * Round are the shared steps. Away depends on the scene reading the saved leave time when it
 * resumes, so pause must come before the time is rewritten.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Played from Level_Shop: upgrades, offline earnings, the treasure box, ads, share.
public class AdsTests : Play
{
    // A fresh launch on this test's saved progress, the given progress saved before the scene's first frame reads it.
    void Launch(Action<Host.Settings> change, params (string key, int value)[] saved)
    {
        Start("Level_Shop", change);
        foreach (var s in saved) PlayerPrefs.SetInt(s.key, s.value);
    }
    // Away for some minutes: leave (pause), the saved leave time moved back, come back (resume).
    void Away(int minutes)
    {
        Do("pause");
        // Rewriting the leave time after pause makes the return look that many minutes later; ten
        // minutes gives the +160 seen below, which is 16 coins a minute.
        PlayerPrefs.SetString("CurrentTime", DateTime.Now.AddMinutes(-minutes).ToString());
        Do("resume", "wait 0.5");
    }
    // A round from the start of the scene, through the new-fish pictures.
    void Round()
    {
        CastAndContinue();
        Do("wait 0.5");
    }
    /// <summary>
    /// Clickable reads the Button component's enabled flag, not its interactable state, so an
    /// upgrade that costs too much shows as a disabled component.
    /// </summary>
    static bool Clickable(string name) { return Find(name).GetComponent<Button>().enabled; }

    [Fact]
    public void UpgradeBuysALevelWithCoinsAndAnAdGrantsItWhenTooDear()
    {
        Launch(null, ("CanLookAd_Net", 1));
        PlayerAccountDB.SetAllCoin(1000);
        // With 1000 coins the first depth level costs 463, leaving 537, and the price of the next
        // level, 565, is then shown.
        Do("wait 0.5", "click DepthUpgradeBtn", "wait 0.5");
        string screen = Screen();
        Assert.Contains("Coins \"537\"", screen);
        Assert.Contains("DepthValue \"40m\"", screen);
        Assert.Contains("DepthUpgradeCost \"565\"", screen);
        Assert.Equal(2, PlayerAccountDB.GetDepthLevel);

        // The first net level also costs 463, leaving 74 coins; that is too little for the next
        // level, so the ad offer appears.
        Do("click NetUpgradeBtn", "wait 0.5");
        Assert.Contains("NetValue \"4Fish\"", Screen());
        Assert.NotNull(Find("NetUpgrade/WatchAd"));
        // This second click is paid by the ad rather than by coins: the coins stay at 74 and the
        // one saved ad chance is used up, so the offer and the button both go.
        Do("click NetUpgradeBtn", "wait 0.5");
        Assert.Contains("NetValue \"5Fish\"", Screen());
        Assert.Equal(74, PlayerAccountDB.GetAllCoin);
        Assert.Equal(0, PlayerAccountDB.GetCanLookAd_Net);
        Assert.Null(Find("NetUpgrade/WatchAd"));
        Assert.False(Clickable("NetUpgradeBtn"));
    }

    [Fact]
    public void UpgradeCostFollowsTheFormulaAndButtonsShowCanBuyTooDearMaxAndOfferEnd()
    {
        // Net level 21 costs more than the 2780 coins, yet no ad is offered: with
        // intervalRoundCount_Net at 3 the saved chance is cleared instead, and LostLevel 60 puts
        // the offline upgrade at its maximum.
        Launch(null, ("DepthLevel", 10), ("NetLevel", 21), ("LostLevel", 60), ("CanLookAd_Net", 1), ("intervalRoundCount_Net", 3));
        PlayerAccountDB.SetAllCoin(2780);
        Do("wait 0.5");
        // A cost exactly equal to the coins, 2780, still counts as affordable.
        Assert.Equal("2.78K", Text("DepthUpgradeCost"));
        Assert.True(Clickable("DepthUpgradeBtn"));
        Assert.Equal("24.83K", Text("NetUpgradeCost"));
        Assert.False(Clickable("NetUpgradeBtn"));
        Assert.Null(Find("NetUpgrade/WatchAd"));
        Assert.Equal(0, PlayerAccountDB.GetCanLookAd_Net);
        Assert.NotNull(Find("OfflineUpgrade/Max"));
        Assert.False(Clickable("OfflineUpgradeBtn"));

        Launch(null, ("DepthLevel", 10));
        // A negative balance never affords an upgrade, even the depth level that was affordable
        // above.
        PlayerAccountDB.SetAllCoin(-1);
        Do("wait 0.5");
        Assert.False(Clickable("DepthUpgradeBtn"));
    }

    [Fact]
    public void OfflineEarningsShowOnReturnAndCollectPaysThem()
    {
        Launch(null);
        Do("wait 0.5");
        Assert.Null(Find("OffLinePanel"));
        Away(10);
        Assert.Equal("+160", Text("OffLineEarned"));
        Do("click OffLineCollect", "wait 0.5");
        Assert.Null(Find("OffLinePanel"));
        Assert.Contains("Coins \"160\"", Screen());
        Assert.Equal(160, PlayerAccountDB.GetAllCoin);
    }

    [Fact]
    public void OfflineEarningsNeedTwoMinutesAndStopAt240()
    {
        Launch(null);
        Do("wait 0.5");
        // One minute is under the two-minute minimum, so no panel opens.
        Away(1);
        Assert.Null(Find("OffLinePanel"));
        // The 300 minutes are capped at 240, and 240 × 16 = 3840, shown as 3.84K.
        Away(300);
        Assert.Equal("+3.84K", Text("OffLineEarned"));
    }

    [Fact]
    public void ARewardedAdPaysOnlyTheRewardOfTheButtonThatStartedItOnce()
    {
        Launch(null, ("CanLookAd_Depth", 1));
        Do("wait 0.5");
        Away(10);
        // The offline panel is already open and there are no coins, so this click must pay only
        // the depth ad and leave the offline reward untouched.
        Do("click DepthUpgradeBtn", "wait 0.5");
        Assert.Contains("DepthValue \"40m\"", Screen());
        Assert.Equal("+160", Text("OffLineEarned"));
        Assert.Equal(0, PlayerAccountDB.GetAllCoin);

        // The doubled collect pays 2 × 160 = 320 and must not grant a second depth level, with
        // exactly two rewarded videos shown in all.
        Do("click OffLineCollectX2", "wait 0.5");
        Assert.Null(Find("OffLinePanel"));
        Assert.Contains("Coins \"320\"", Screen());
        Assert.Equal(2, PlayerAccountDB.GetDepthLevel);
        Assert.Equal(2, Engine.LogLines.FindAll(l => l.StartsWith("Simpleton: rewardedVideo shown")).Count);
    }

    [Fact]
    public void NoFillOrNoNetworkGivesTheMessageAndNoReward()
    {
        // With AdFill off the ad host reports no fill, so the depth button shows the tip instead
        // of granting a level.
        Launch(s => s.AdFill = false, ("CanLookAd_Depth", 1), ("SettingLaunguage", 0));
        Do("wait 0.5", "click DepthUpgradeBtn");
        Assert.Equal("No ads available right now, please try again later", Text("AdTipText"));
        Do("wait 2");
        Assert.Null(Find("AdTip"));
        // Leaving with a leave time ten minutes back makes the next launch count 160 offline
        // coins.
        Do("pause");
        PlayerPrefs.SetString("CurrentTime", DateTime.Now.AddMinutes(-10).ToString());

        // Without a network the offline amount is still worked out and shown, but the collect
        // panel does not open and nothing is paid.
        Launch(s => s.Network = false);
        Do("wait 0.5");
        Assert.Equal("No network connection, connect to collect your offline earnings", Text("AdTipText"));
        Assert.Equal("+160", Text("OffLineCoins"));
        Assert.Null(Find("OffLinePanel"));
        Do("click DepthUpgradeBtn");
        Assert.Equal("No network connection, please check your network", Text("AdTipText"));
        Assert.Equal(1, PlayerAccountDB.GetDepthLevel);
        Assert.Equal(0, PlayerAccountDB.GetAllCoin);
    }

    [Fact]
    public void ACaughtBoxOpensAfterThePicturesAndItsAdDrawsAPrize()
    {
        Launch(null, ("HaveBox", 1));
        Round();
        Do("click OpenBoxAdBtn", "wait 1");
        // The prize of 1018 coins shows as 1.01K because the display cuts to two decimals rather
        // than rounding.
        Assert.Equal("+1.01K", Text("PrizeCoins"));
        Assert.NotNull(Find("Congratulations"));
        Do("click ClickToFinishBtn", "wait 0.5");
        Assert.Null(Find("OpenBoxPanel"));
        Assert.Equal("1.01K", Text("OverTotal"));
        Assert.Equal(1018, PlayerAccountDB.GetAllCoin);
        Assert.Equal(0, PlayerAccountDB.GetHaveBox);
    }

    [Fact]
    public void GivingUpTheBoxGoesToTheRoundEndWithNoPrize()
    {
        // FirstGetNewFish 2 marks the first-catch guide as done, so the round goes straight to the
        // box.
        Launch(null, ("HaveBox", 1), ("FirstGetNewFish", 2));
        Round();
        Do("click GiveUpBtn", "wait 0.5");
        Assert.Null(Find("OpenBoxPanel"));
        Assert.NotNull(Find("OverPanel"));
        Assert.Equal(0, PlayerAccountDB.GetAllCoin);
        Assert.Equal(0, PlayerAccountDB.GetHaveBox);

        // The next round's box: its ad is handled once, not once for each time a box panel opened.
        Do("click CollectBtn", "wait 1");
        PlayerPrefs.SetInt("HaveBox", 1);
        Round();
        Do("click OpenBoxAdBtn", "wait 1");
        // The ad success line must be logged exactly once, even though two box panels were opened
        // in this test.
        Assert.Single(Engine.LogLines.FindAll(l => l == "广告成功"));
    }

    [Fact]
    public void ShareOnANewFishPictureAsksTheShareService()
    {
        Launch(null);
        Do("wait 0.5");
        Cast();
        // Waiting 12.5 seconds after the cast brings up the new-fish picture that holds ShareBtn.
        Do("wait 12.5", "click ShareBtn");
        Assert.Contains("ShareService: share asked on Facebook: Look at the fish I caught!", Engine.LogLines);
        Assert.Contains("Umeng event: Click_Share", Engine.LogLines);
    }
}
