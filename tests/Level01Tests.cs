/*
 * Covers the title scene Level_01 and shared services: the language choice on first launch, the
 * main-page buttons, keys and settings, the event hub that relays events to listeners, the
 * DebugLog wrapper and the text spacing of the MainScene guide. Tests start a scene through the
 * host and act through Do. They compare screen text, animator states, saved account values and
 * captured log lines.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DebugLog_AllPlatform;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level01Tests : Play
{
    [Fact]
    public void TitleScreenPicksTheLanguageAndOpensItsPages()
    {
        // On a first launch the system language decides the setting, so Chinese gives 1 and the
        // Chinese logo state.
        Start("Level_01", s => s.Language = SystemLanguage.Chinese);
        Do("wait 0.1");
        Assert.Equal(1, PlayerAccountDB.SettingLaunguage);
        Assert.Equal("Chinese", Find("LogoAnimator").GetComponent<Animator>().CurrentState);
        Assert.Contains("Logo [Logo_Ch]", Screen());
        Do("click SetBtn");
        Assert.Contains("SetPage", Screen());
        Assert.Null(Find("Tx"));
        Do("click OurGameBtn");
        Assert.Contains("OurGames \"Our games\"", Screen());
        Do("click StartGameBtn");
        Assert.Equal("MainScene", Engine.ActiveScene);
        Start("Level_01");
        Do("wait 0.1", "click ShopBtn");
        Assert.Equal("Level_Shop", Engine.ActiveScene);
    }

    [Fact] // Only the first launch follows the system language
    public void LanguageFollowsTheSystemOnlyOnFirstLaunch()
    {
        Start("Level_01");
        Do("wait 0.1");
        Assert.Equal(0, PlayerAccountDB.SettingLaunguage);
        Assert.Equal("English", Find("LogoAnimator").GetComponent<Animator>().CurrentState);
        Assert.Contains("Logo [Logo_En]", Screen());
        // The setting 0 saved on the first launch wins over the Chinese system language on the
        // second.
        Start("Level_01", s => s.Language = SystemLanguage.ChineseSimplified);
        Do("wait 0.1");
        Assert.Equal(0, PlayerAccountDB.SettingLaunguage);
    }

    [Fact]
    public void MainPageButtonsAndKeys()
    {
        Start("Level_01");
        // Clicking Settings twice leaves two children under UI_Setting, and returning to the main
        // page destroys the opened panel and every clone.
        Do("wait 0.1", "click Item2_Settings", "click Item2_Settings");
        Assert.Equal(2, Find("Panel_Level01/UI_Setting").transform.childCount);
        Assert.Null(Find("MainPageEffect"));
        GameObject panel = Find("UI_Setting/UI_Setting(Clone)");
        Do("click Item5_MainPage");
        Assert.True(panel == null);
        Assert.Equal("Level_01", Engine.ActiveScene);
        Assert.DoesNotContain("(Clone)", Screen());
        // After F2 and two F5 presses, the theme and the coin count are both 2.
        Do("wait 0.1", "key F2", "key F5", "key F5");
        Assert.Equal(2, PlayerAccountDB.CurrentTheme);
        Assert.Equal(2, PlayerAccountDB.CoinCount);
        Do("click Item1_Start");
        Assert.Equal("Level_SelectLevel", Engine.ActiveScene);
        Start("Level_01");
        Do("wait 0.1", "click Item3_Shop");
        Assert.Equal("Level_Shop", Engine.ActiveScene);
    }

    [Fact] // The second Escape quits only within a second of the first
    public void EscapeQuitsOnSecondPressWithinASecond()
    {
        Start("Level_01");
        // Presses 1.1 seconds apart do not quit; the later press opens a new window, and a press
        // 0.5 seconds after it quits.
        Do("wait 0.1", "key Escape", "wait 1.1", "key Escape");
        Assert.False(Engine.Quit);
        Do("wait 0.5", "key Escape");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void SettingsSwitchTheLanguageAndRefreshTheDescriptions()
    {
        Start("Level_01");
        Do("wait 0.1", "click Item2_Settings", "wait 0.1");
        Assert.Contains("Name \"Rabbit\"", Screen());
        Assert.Null(Find("TeamPan"));
        // Choosing index 1 saves the setting at once and refreshes the descriptions, and
        // LanguageBtn then switches back to 0.
        Do("select dropdownLan 1");
        Assert.Equal(1, PlayerAccountDB.SettingLaunguage);
        Assert.Contains("Name \"兔子\"", Screen());
        Do("click LanguageBtn");
        Assert.Equal(0, PlayerAccountDB.SettingLaunguage);
        Assert.Contains("Dirction \"Drag to move the rabbit.\"", Screen());
        Do("click TeamBtn");
        Assert.Contains("Team \"Team\"", Screen());
        // A fresh start keeps the saved setting of 0.
        Start("Level_01");
        Assert.Equal(0, PlayerAccountDB.SettingLaunguage);
    }

    [Fact]
    public void EventHubReachesTheListeners()
    {
        Start("Level_01");
        Do("wait 0.1");
        var got = new List<object>();
        // Each listener stores the part of its event the test can compare, so the list shows that
        // every event arrived and in what order.
        SystemCommonEvent.Instance.UEvent_GameLog.AddListener(a => got.Add(a.GameLog));
        SystemCommonEvent.Instance.GameFightUnityEvent.AddListener(a => got.Add(a.EggID));
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(a => got.Add(a));
        SendCommonEvent.Instance.SendEvent_GameLog("hello");
        SendCommonEvent.Instance.SendEvent_GameFight(new EventFightInfo { EggID = 7 });
        SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);
        Assert.Equal(new List<object> { "hello", 7, ShowResult_Ad.Finished }, got);
        // A UI event with the settings command opens the settings page in the same way a click
        // does.
        SendCommonEvent.Instance.Send_GameUIEvent(new UIParameterInfo { ButtonCMD = AppConfig.Button_2_GameSetting });
        Do("wait 0.1");
        Assert.Contains("Name \"Rabbit\"", Screen());
        PlayerAccountDB.SetSettingLaunguage(1);
        // The update event makes the page read the saved language again, which switches the name
        // to the setting-1 text.
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.UILanguage);
        Assert.Contains("Name \"兔子\"", Screen());
        // Sound 0 followed by the Sound update disables the AudioSource on Managers.
        PlayerAccountDB.SetSettingSound(0);
        SendCommonEvent.Instance.Send_UpdateUILanguageEvent(OpenCloseSettign.Sound);
        Assert.False(Find("Managers").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void DebugLogStampsQuietsAndNamesTheCaller()
    {
        // Clearing the log first lets the counts below start from zero.
        Engine.LogLines.Clear();
        DebugLog.Log("a");
        DebugLog.LogWarning("b");
        DebugLog.LogError("c");
        DebugLog.Log(null);
        Assert.Equal(4, Engine.LogLines.Count);
        // Each message is followed by a stamp in brackets, and the stamp parses as a time within a
        // minute of now.
        Match m = Regex.Match(Engine.LogLines[0], @"^a \[ (.+) \]$");
        Assert.True((DateTime.Now - DateTime.Parse(m.Groups[1].Value)).TotalMinutes < 1);
        Assert.Matches(@"^Warning: b \[ .+ \]$", Engine.LogLines[1]);
        Assert.Matches(@"^Error: c \[ .+ \]$", Engine.LogLines[2]);
        Assert.Equal("Error: logStr == null", Engine.LogLines[3]);
        // Turning the static flag off silences Log, LogWarning and LogError, but a null message to
        // LogError still logs; the finally block restores the flag for the other tests.
        DebugLog.sm_isUnityLog = false;
        try
        {
            DebugLog.Log("a"); DebugLog.LogWarning("b"); DebugLog.LogError("c");
            Assert.Equal(4, Engine.LogLines.Count);
            DebugLog.LogError(null);
            Assert.Equal(5, Engine.LogLines.Count);
        }
        finally { DebugLog.sm_isUnityLog = true; }
        // GetCodeInfo names the calling methods between ]->[ markers, and this test is one of
        // them.
        Assert.Contains("]->[" + nameof(DebugLogStampsQuietsAndNamesTheCaller) + "]->[", DebugLog.GetCodeInfo());
    }

    [Fact]
    public void TextSpacingSpreadsEachLineOfTheGuide()
    {
        Start("MainScene");
        Do("wait 0.1");
        // Ten units a character and 4 more for each before it on its line; each line starts afresh.
        Assert.Contains("Guide \"Guide\\nDrag the page up and down\" x: 0 14 28 42 56 / 0 14 28 42 56 70 84 98 112 126 140 154 168 182 196 210 224 238 252 266 280 294 308 322 336\n", Screen());
    }
}
