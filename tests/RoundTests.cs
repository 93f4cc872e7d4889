/*
 * Each test starts the game on a fresh prefs file, drives it with host commands and then checks
 * the printed screen, the scene's singletons and the saved PlayerAccountDB values. Round seeds the
 * prefs file and plays a Perfect cast up to the round-end panel. Until steps the game clock in
 * small waits until a condition holds. Audio picks one AudioSource's line out of the show output.
 * Singletons such as G, Gou, BgMove and Rope are read between commands, so each check sees the
 * frame the previous wait stopped on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A fishing round in Level_Shop from the cast to the collect, its sound and its line;
// then the rules the round rests on.
public class RoundTests : Play
{
    /// <summary>
    /// The getter reads the static each time, so after a new Start it returns the controller of the
    /// scene now loaded.
    /// </summary>
    static UI_GameController G { get { return UI_GameController.Instence; } }

    // What show prints of an AudioSource: on or off, its volume and the clip it played last.
    static string Audio(string name) { return Regex.Match(Screen(), "\n *" + name + @" \(audio (.*)\)").Groups[1].Value; }

    /// <summary>
    /// Polls in steps of 0.02 s of game time, at most 1000 steps (20 s), and stops as soon as
    /// done() holds.
    /// </summary>
    void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++) Do("wait 0.02");
        // done() is checked again after the loop, so running out of steps fails here instead of
        // letting the test go on.
        Assert.True(done());
    }

    // A Perfect cast played out to the round-end panel, through the new-fish pictures.
    void Round(string prefs = null, Action<Host.Settings> change = null)
    {
        // Writing "{}" when no prefs are given clears whatever an earlier Round in the same test
        // saved. A given string seeds saved counters before the game reads them.
        File.WriteAllText(PrefsFile, prefs ?? "{}");
        Start("Level_Shop", change);
        CastAndContinue(1.2f);
        // Callers go on to click the panel's buttons, so the assertion below guarantees the
        // round-end panel is up first.
        Do("wait 0.2");
        Assert.NotNull(Find("OverPanel"));
    }

    [Fact]
    public void CastCatchesFishTillTheNetIsFullThenShowsNewFishAndTheRoundPanel()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        string screen = Screen();
        // Both the +30M text and the PerfectCast effect are shown right after the second tap, with
        // no wait.
        Assert.Contains("PowerText \"+30M\"", screen);
        Assert.Contains("PerfectCast", screen);
        // On a fresh prefs file the net holds 3, so the counter stops at "3 / 3".
        Until(() => Text("FishCount") == "3 / 3");
        Assert.Contains("CoinPopup(Clone)", Screen());
        // The full net stops the catch: the hook's trigger is off and the line speeds back to the centre.
        int caught = G.FishList.Count + G.RateFishList.Count;
        Assert.False(Gou.Instence.m_GouBoxCollider.enabled);
        Assert.True(BgMove.Instence.IsAddSpeed && BgMove.Instence.IsReturnCenter);
        Until(() => Find("NewFishPanel") != null);
        // Same count as when the net filled: no fish were added while the hook sped back.
        Assert.Equal(caught, G.FishList.Count + G.RateFishList.Count);
        Assert.Equal("3 / 3", G.m_FishCountText.text);
        Assert.Equal("ZhaoXiang", Find("PhotoFlash").GetComponent<Animator>().CurrentState);
        var news = G.CurrentNewFishList.ToList();
        Assert.NotEmpty(news);
        // The owned-fish record has one entry before any catch, and every later entry is one of
        // this round's new fish, in the same order.
        Assert.Equal(news, NewFishDB.Instance.GetDict().Skip(1));
        // Every ordinary caught id in FishList has been recorded as owned. The rare fish in
        // RateFishList are not checked here.
        Assert.Subset(OwnFisnIdDB.Instance.GetDict().ToHashSet(), G.FishList.ToHashSet());
        foreach (int id in news)
        {
            // One ContinueBtn click per new fish, and each picture is named by that fish's id.
            Assert.Contains("NewFish [NewFishSprite_" + id + "]", Screen());
            Do("click ContinueBtn");
        }
        Do("wait 0.2");
        Assert.True(PlayerAccountDB.GetCurrentCoin > 0);
        // The round-end panel shows the round's coins, which are positive after a full net.
        Assert.Equal(PlayerAccountDB.GetCurrentCoin.ToString(), Text("OverCoins"));
        Assert.Null(Find("NewFishPanel"));
    }

    [Fact]
    public void CollectPaysTheRoundCountingUpAndResetsForTheNextCast()
    {
        Round();
        long coins = PlayerAccountDB.GetCurrentCoin;
        // OverTotal reads 0 before the collect.
        Assert.Equal("0", Text("OverTotal"));
        Do("click CollectBtn");
        // On a fresh file the saved total is 0, so right after the collect it equals the round's
        // coins, while the main counter is still counting up between 1 and coins - 1.
        Assert.Equal(coins, PlayerAccountDB.GetAllCoin);
        Assert.InRange(long.Parse(Text("MainUI/Coins")), 1, coins - 1);
        Do("wait 1");
        string screen = Screen();
        Assert.Equal(coins.ToString(), Text("MainUI/Coins"));
        Assert.DoesNotContain("OverPanel", screen);
        Assert.Contains("MainUI", screen);
        Assert.Contains("FishHomeRedDot", screen);
        Assert.Contains("CoinRain", screen);
        // The energy bar is empty and the caught list is cleared, ready for the next cast.
        Assert.Equal(0, G.m_EnegyImage.fillAmount);
        Assert.Empty(G.FishList);
    }

    [Fact]
    public void DoubleOrTriplePaysOnlyAfterAFinishedAd()
    {
        // The panel offers x2 or x3 by chance.
        Func<int> offered = () => Find("DoubleBtn") != null ? 2 : 3;
        // With AdFill off the ad does not finish, so neither multiplier pays and the panel stays
        // open.
        Round(null, s => s.AdFill = false);
        Do(offered() == 2 ? "click DoubleBtn" : "click TripleBtn");
        Assert.Equal(0, PlayerAccountDB.GetAllCoin);
        Assert.NotNull(Find("OverPanel"));

        // The second Round rewrites the prefs to "{}", so the total starts from 0 again. For
        // example, 40 coins with x3 saves 120.
        Round();
        long coins = PlayerAccountDB.GetCurrentCoin;
        int rate = offered();
        Do(rate == 2 ? "click DoubleBtn" : "click TripleBtn");
        Assert.Equal(coins * rate, PlayerAccountDB.GetAllCoin);
        Assert.Contains("FlyCoin(Clone)", Screen());
        Assert.Contains("CoinBurst", Screen());
        Assert.Null(Find("OverPanel"));
    }

    [Fact]
    public void AfterCollectTheRatingOrTheGoldHookPromptShows()
    {
        foreach (var (prefs, panel, close) in new[] {
            ("{\"PlayAllGameCount\":7}", "StarPanel", "LaterBtn"),
            ("{\"OnDayPlayAllGameCount\":14}", "GoldHookPanel", "NoThanksBtn") })
        {
            Round(prefs);
            Do("click CollectBtn", "wait 0.5");
            // The prompt is delayed: it is absent 0.5 s after the collect and present 0.3 s later.
            Assert.Null(Find(panel));
            Do("wait 0.3");
            Assert.NotNull(Find(panel));
            Do("click " + close);
            Assert.Null(Find(panel));
        }
        // Read after the second pair, whose round began from its own prefs string. One gold-hook
        // prompt is counted for today.
        Assert.Equal(1, PlayerAccountDB.GetOnDayShowGoldCount);
    }

    [Fact]
    public void EffectsPlayAndTheMusicSwitchesWhileTheLineIsDown()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        // During the Christmas event its music plays instead of the sea's.
        Assert.Equal("off, volume 1, played nothing", Audio("Music"));
        Assert.Equal("on, volume 0.5, played nothing", Audio("ChristmasMusic"));
        Assert.Equal("on, volume 0, played nothing", Audio("DeepMusic"));
        Cast(1.2f);
        Assert.Equal("on, volume 1, played m_Perfact", Audio("Sound"));
        Do("wait 1.5");
        // 1.5 s after the cast the two volumes have swapped while the line is down.
        Assert.Equal("on, volume 0, played nothing", Audio("ChristmasMusic"));
        Assert.Equal("on, volume 0.5, played nothing", Audio("DeepMusic"));
        Until(() => Find("NewFishPanel") != null);
        // They swap back by the time the new-fish pictures show.
        Assert.Equal("on, volume 0.5, played nothing", Audio("ChristmasMusic"));
        Assert.Equal("on, volume 0, played nothing", Audio("DeepMusic"));
        Assert.Equal("on, volume 1, played m_XinTuPian", Audio("Sound"));
        Do("click ContinueBtn");
        Assert.Equal("on, volume 1, played m_DianjiBtn", Audio("Sound"));
    }

    [Fact]
    public void SoundAndMusicOffKeepTheSourcesOffTillSwitchedBackOn()
    {
        // Both settings are saved as 0 before Start, so the game reads them at load.
        File.WriteAllText(PrefsFile, "{\"SettingSound\":0,\"SettingMusic\":0}");
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        Do("wait 1.5");
        AudioSource sound = VoiceContorller.Instence.m_AudioSource, music = BgMusicController.Instence.m_AudioSource;
        foreach (string source in new[] { "Sound", "BgMusic", "ChristmasMusic", "DeepMusic" })
            Assert.StartsWith("off, ", Audio(source));
        // Even the Perfect cast played no sound.
        Assert.Equal(0, sound.PlayCount);

        PlayerAccountDB.SetSettingMusic(1);
        // With only music switched back on, the event enables the music source and leaves the
        // sound source off.
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Music);
        Assert.True(music.enabled);
        Assert.False(sound.enabled);
        PlayerAccountDB.SetSettingSound(1);
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
        Assert.True(sound.enabled);
        // After the sound is switched on, a later effect of the round plays through it.
        Until(() => sound.PlayCount > 0);
    }

    [Fact]
    public void TheLineAndTheCaughtFishFollowTheHook()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        // A drag of +100 px from the screen's centre.
        Do("wait 1", "press 540 960", "move 640 960", "release");
        LineRenderer line = Rope.Instence.m_line;
        Transform hook = Gou.Instence.transform;
        // That drag puts the rope anchor at local x 250, to 3 decimal places.
        Assert.Equal(250, Rope.Instence.m_tra.localPosition.x, 3);
        // The line's end 1 lags to the left of end 0 and then catches up.
        Assert.True(line.GetPosition(1).x < line.GetPosition(0).x);
        Until(() => Mathf.Abs(line.GetPosition(1).x - line.GetPosition(0).x) < 0.001f);

        // The full net sends the hook back to the centre; each caught fish hangs from its rope point to the hook.
        Until(() => Rope.Instence.m_tra.localPosition.x == 0);
        Assert.NotEmpty(G.FishPicListObj);
        for (int i = 0; i < G.FishPicListObj.Count; i++)
        {
            // Each fish's up direction points from its rope point toward the hook, which means a
            // dot product above 0.999.
            Vector3 want = (hook.position - Gou.Instence.PointTransformList[i].position).normalized;
            Assert.True(Vector3.Dot(G.FishPicListObj[i].transform.up, want) > 0.999f);
        }
        // Swinging back to the centre makes the lag go the other way.
        Assert.True(line.GetPosition(1).x > line.GetPosition(0).x);
    }

    [Fact] // On a device running 100 frames a second the press is seen whichever frame it falls in
    public void TheHookFollowsADragAtAHigherFrameRate()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        // At 0.01 s per frame, 1.01 s is 101 frames. The finally restores 0.02 s even if a command
        // fails.
        Engine.FrameTime = 0.01f;
        try { Do("wait 1.01", "press 540 960", "move 640 960", "release"); }
        finally { Engine.FrameTime = 0.02f; }
        // The same 250 as at 0.02 s per frame.
        Assert.Equal(250, Rope.Instence.m_tra.localPosition.x, 3);
    }

    [Fact]
    public void DuringARoundWhatLeavesTheViewIsHiddenButNotTheHook()
    {
        Start("Level_Shop");
        Do("wait 0.5");
        Cast(1.2f);
        Do("wait 2.5");
        string screen = Screen();
        // A hidden fish prints only its name and a line break, with no sprite in brackets, while
        // the hook keeps its sprite.
        Assert.Matches(@"SceneFish_\d+\(Clone\)\n", screen);
        Assert.Contains("Hook [Hook]", screen);
        // The camera's trigger touches the hook all round; the hook still fills the net with fish.
        Until(() => Text("FishCount") == "3 / 3");
    }

    [Fact]
    public void PowerBandsSetTheDepthShown()
    {
        foreach (var (hold, text, sprite, depth) in new[] {
            (1.2f, "PowerText \"+30M\"", "Power0", "-60M"), (1.1f, "PowerText \"+15M\"", "Power1", "-45M"),
            (0.8f, "PowerText\n", "Power2", "-30M"), (0.3f, "PowerText \"-15M\"", "Power3", "-15M") })
        {
            Start("Level_Shop");
            Do("wait 0.5");
            Cast(hold);
            // The result sprite comes first, then the power text indented below it. At 0.8 s the
            // power text is empty.
            Assert.Contains("PowerResult [" + sprite + "]\n      " + text, Screen());
            string shown = null;
            // The last depth text read is kept, because the panel can be gone by the time isBack
            // turns true.
            Until(() => (shown = Text("DepthPanel/Depth") ?? shown) != null && BgMove.Instence.isBack);
            // The depth is -(30 + bonus): for example, +30 gives -60M and -15 gives -15M.
            Assert.Equal(depth, shown);
        }
        // The prefs file carries over all four starts. Only the 1.2 s cast is Perfect, so the
        // saved Perfect count is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("AllPerfact"));
    }

    [Fact]
    public void SettlementAddsRareAndRodBonusesTruncatedAndTheGoldHookDoublesThem()
    {
        // 57 coins, a rare fish (+15 %) and a +5 % rod: 68.4 cut to 68; gold doubles all three: 114 · 140 / 100 = 159.6 cut to 159.
        foreach (var (gold, coins, want) in new[] { (0, 57, 68), (1, 57, 159) })
        {
            File.WriteAllText(PrefsFile, "{\"HaveGold\":" + gold + "}");
            Start("Level_Shop");
            Do("wait 0.5");
            // The round's state is set directly on the controller, and then the settlement is run.
            G.CurrentCoinNumber = coins;
            G.FishList.Add(6);
            G.RateFishList.Add(60);
            G.CurrentAddRate = 15;
            G.FishRodAddCoin = 5;
            G.CreatFinishCoin();
            Do("wait 2.3");
            Assert.Contains("BestCoinPopup(Clone)\n        Amount \"+$15%\"", Screen());
            Do("wait 0.5");
            // The truncated results from the comment above: 68 without the gold hook and 159 with
            // it.
            Assert.Equal(want, PlayerAccountDB.GetCurrentCoin);
        }
    }
}
