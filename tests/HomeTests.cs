/*
 * Plays the shop scene's home features: the fish home panel with its new and special markers, the
 * timed Christmas event and the first-catch guide. Rounds are driven from the scene's start by
 * casting and collecting. Launch points PlayerPrefs at the test's file before writing progress, so
 * the scene reads that progress when it wakes, and it passes a seed to the host. The tests then
 * check the screen text, the saved fish lists and the coin totals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Played from Level_Shop: the fish home, the Christmas event, the first-catch guide.
public class HomeTests : Play
{
    // A round from the scene's start: cast, the new-fish pictures, collect.
    void Round(float hold = 0.8f)
    {
        CastAndContinue(hold);
        Do("wait 1", "click CollectBtn", "wait 1");
    }
    // Progress saved before the scene wakes and reads it.
    void Launch(Action save, int seed = 1)
    {
        // The file path is set before save runs so the progress is written to the file the scene
        // will read.
        PlayerPrefs.FilePath = PrefsFile;
        save();
        Start("Level_Shop", s => s.Seed = seed);
    }
    /// <summary>
    /// Whole days since DateTime's zero point, so today and yesterday differ by exactly one.
    /// </summary>
    static int Today { get { return (int)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay); } }

    [Fact]
    public void FishHomeShowsCaughtFishWithRedDotsAndOpeningOnePaysOnce()
    {
        Start("Level_Shop");
        // One default round owns two of the nine fish, with fish_2 marked new and fish_1 marked
        // special.
        Round();
        Assert.NotNull(Find("FishHomeRedDot"));
        Do("click FishHomeBtn", "wait 0.5");
        Assert.Equal("2/9", Text("FishHomePanel/FishCount"));
        Assert.NotNull(Find("fish_2/NewRed"));
        Assert.NotNull(Find("fish_1/SpecialMark"));
        Assert.Null(Find("fish_3/NewRed"));
        // Opening a new fish pays its reward once, for a total of 51 + 15 × 8 = 171, and removes
        // it from the new list.
        Do("click fish_2", "wait 1");
        Assert.Equal("黄尾鱼", Text("FishDataPanel/FishName"));
        Assert.Equal(51 + 15 * 8, PlayerAccountDB.GetAllCoin);
        Assert.Equal("171", Text("FishHomePanel/Coins"));
        Assert.Null(Find("fish_2/NewRed"));
        Assert.DoesNotContain(2, NewFishDB.Instance.GetDict());
        // Opening the same fish again pays nothing more and leaves 171.
        Do("click FishDataPanel/CloseBtn", "click fish_2", "wait 1");
        Assert.Equal(171, PlayerAccountDB.GetAllCoin);
        Do("click FishHomePanel/ReturnBtn", "wait 0.5");
        Assert.Null(Find("FishHomePanel"));
        Assert.NotNull(Find("BgPanel"));
        Assert.Equal("171", Text("MainUI/Coins"));
    }

    [Fact] // One new (special) fish lights the dots; it pays once, and the dots stay off after reopening
    public void OneNewSpecialFishPaysOnceAndItsDotsGoOut()
    {
        // With fish 3 owned and 103 on the new list, the home lights its dot and marks fish_3 as
        // special rather than new; the first opening pays 75 × 5 = 375.
        Launch(() =>
        {
            OwnFisnIdDB.Instance.SaveTime(new List<int> { 0, 3, 103 });
            NewFishDB.Instance.SaveTime(new List<int> { 0, 103 });
        });
        Do("wait 0.5");
        Assert.NotNull(Find("FishHomeRedDot"));
        Do("click FishHomeBtn", "wait 0.1");
        Assert.NotNull(Find("fish_3/SpecialMark"));
        Assert.Null(Find("fish_3/NewRed"));
        Do("click fish_3", "wait 1");
        Assert.Equal(75 * 5, PlayerAccountDB.GetAllCoin);
        Assert.Contains("SpecialFishImage [FishSprite_103]", Screen());
        Do("click FishHomePanel/ReturnBtn");
        // Once the fish is paid, the home's red dot and the special mark stay off, and a second
        // opening leaves 375.
        Assert.Null(Find("FishHomeRedDot"));
        Do("click FishHomeBtn", "wait 0.1");
        Assert.Null(Find("fish_3/SpecialMark"));
        Do("click fish_3", "wait 1");
        Assert.Equal(375, PlayerAccountDB.GetAllCoin);
    }

    [Fact]
    public void ChristmasFishCaughtUnlocksAndTheTenthGivesFisherman52()
    {
        // Nine Christmas fish are already saved, so one catch in this seeded round makes the
        // tenth.
        Launch(() => { for (int i = 0; i < 9; i++) LimitActivitySaveDB.SetListCount(i); }, 4);
        Do("wait 0.1");
        Assert.Equal("15  DAY", Text("ChristmasBtn/ChristmasDays"));
        Round(0.3f);
        // The tenth catch unlocks ChristmasFish9 and gives fisherman 52; Equip makes 52 the
        // current player and closes the panel.
        Assert.Equal(10, LimitActivitySaveDB.GetList().Count);
        Assert.Contains("ActivityFishFly(Clone)\n      Fish [NewFishSprite_510]", Screen());
        Do("click ChristmasBtn", "wait 0.1");
        Assert.NotNull(Find("ChristmasFish9"));
        Assert.Equal("UnlockNewFish", Find("ChristmasFish9").GetComponent<Animator>().CurrentState);
        Assert.NotNull(Find("Congratulations"));
        Assert.Contains(52, OwnPlayerDB.Instance.GetDict());
        Do("click EquipBtn");
        Assert.Equal(52, PlayerAccountDB.GetCurrentPlayerId);
        Assert.NotNull(Find("Fisherman52"));
        Assert.Null(Find("ChristmasPanel"));
        Do("click ChristmasBtn", "click GoShopBtn");
        Assert.True(UI_GameController.Instence.m_ShopPanel.activeInHierarchy);
        Assert.Null(Find("ChristmasPanel"));
    }

    [Fact] // The last day still counts; after it the button hides and no Christmas fish swim
    public void EventEndsWhenItsDaysRunOut()
    {
        // Started 14 days ago, the event is on its 15th and last day and shows 1 DAY; started 15
        // days ago, it has ended.
        Launch(() => PlayerPrefs.SetInt(LimitActivitySaveDB.StartDayKey, Today - 14));
        Do("wait 0.5");
        Assert.Equal("1  DAY", Text("ChristmasBtn/ChristmasDays"));
        Launch(() => PlayerPrefs.SetInt(LimitActivitySaveDB.StartDayKey, Today - 15));
        Do("wait 0.5");
        Assert.Null(Find("ChristmasBtn"));
        // The sea's music plays again instead of the Christmas music.
        Assert.Contains(" Music (audio on, volume 0.5, played nothing)", Screen());
        Assert.Contains("ChristmasMusic (audio off, ", Screen());
        // After the end, the cast shows regular scene fish only.
        Cast();
        Do("wait 3");
        Assert.NotNull(Find("Bg/SceneFish_1(Clone)"));
        Assert.DoesNotContain("SceneFish_5", Screen());
    }

    [Fact]
    public void FirstNewFishStartsTheGuideThatPagesThroughTheFishHome()
    {
        Start("Level_Shop");
        Round();
        Assert.Equal(1, PlayerAccountDB.GetFirstGetNewFish);
        // The guide's first page waits without a Next button until the fish home is opened.
        Assert.NotNull(Find("ZhiYinPlayer/Page0"));
        Assert.Null(Find("NextBtn"));
        Cast();
        Assert.NotNull(Find("MainUI"));
        Do("click FishHomeBtn");
        // Next advances each of pages 1 to 4; after the last page the guide is saved as 2 and a
        // pointer hint remains.
        for (int i = 1; i <= 4; i++)
        {
            Assert.NotNull(Find("ZhiYinPlayer/Page" + i));
            Do("click NextBtn");
        }
        Assert.Equal(2, PlayerAccountDB.GetFirstGetNewFish);
        Assert.Null(Find("ZhiYinPlayer"));
        Assert.NotNull(Find("PointerHint"));
        Do("click FishHomePanel/ReturnBtn");
        Round();
        // A finished guide does not appear again on later rounds.
        Assert.Null(Find("ZhiYinPanel"));
    }
}
