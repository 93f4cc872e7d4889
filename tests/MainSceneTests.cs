/*
 * Runs MainScene and checks its running parts directly through their components. These are the
 * saved role and fish prefabs, the rabbit's Spine animation, the power slots and the timed exit,
 * and fish that swim and turn. The draggable guide, whose limits depend on the screen size, and
 * camera culling that hides objects out of view are checked as well. Times in the asserts follow
 * the waits run before them.
 */
using System;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using Xunit;

// The running scene's parts and camera culling, in MainScene.
public class MainSceneTests : Play
{
    [Fact]
    public void RoleIsSavedAndTheRabbitIdlesThenDies()
    {
        Start("MainScene");
        // Loading the scene again shows the role saved as 5, with the prefabs Element_5 to
        // Element_7.
        Do("wait 0.1", "scene MainScene", "wait 0.1");
        Assert.Equal(5, PlayerAccountDB.CurrentSelectRoleGUID);
        Assert.Equal(new[] { "Element_5", "Element_6", "Element_7" }, PlayerAccountDB.GetFishPrefabList.Select(p => p.name));
        GameElement element = Find("GameElement").GetComponent<GameElement>();
        Assert.InRange(element.MoveSpeed, 1, 5);
        Assert.InRange(element.OtherTarget.x, -15, 14);

        Spine.AnimationState state = Find("Rabbit").GetComponent<SkeletonAnimation>().state;
        Assert.Equal("daiji", state.GetCurrent(0).Animation.Name);
        // The die call replaces the idle daiji track with die3, which ends within 1.1 seconds and
        // leaves track 0 empty.
        Find("Rabbit").GetComponent<PlayAnimRabbit>().Player_DieDianWang();
        Assert.Equal("die3", state.GetCurrent(0).Animation.Name);
        Do("wait 1.1");
        Assert.Null(state.GetCurrent(0));
    }

    [Fact]
    public void ExitOpensAfterItsTimeWithCountdownAndSpecialMusicWhileThePowerGapMoves()
    {
        Start("MainScene");
        Do("wait 0.1");
        PowerController power = Find("PowerController").GetComponent<PowerController>();
        int gap = power.LastIndex;
        // Exactly one power slot holds the gap child, and within a second the gap moves to another
        // slot.
        Assert.Single(power.PowerList, s => s.childCount == 1);
        Do("wait 1");
        Assert.NotEqual(gap, power.LastIndex);
        Assert.Equal(1, power.PowerList[power.LastIndex].childCount);

        // After FirstSetExit the special music starts between 59.8 and 60.1 seconds. The countdown
        // voice follows about five seconds later, and the normal music returns with the exit
        // effect about five seconds after that.
        SetExit.Instence.FirstSetExit();
        AudioSource music = Find("BgMusicController").GetComponent<BgMusicController>().m_AudioSource;
        AudioSource voice = Find("VoiceContorller").GetComponent<VoiceContorller>().m_AudioSource;
        Do("wait 59.8");
        Assert.Null(music.LastPlayed);
        Do("wait 0.3");
        Assert.Equal("m_SpecailBgMusic", music.LastPlayed.name);
        Transform slot = SetExit.Instence.PowerList[SetExit.Instence.CurrentIndex];
        Assert.Null(slot.Find("Wall"));
        Do("wait 5.1");
        Assert.Equal("m_TaoShengMenDaojishi", voice.LastPlayed.name);
        Do("wait 5");
        Assert.Equal("m_BgMusic", music.LastPlayed.name);
        Assert.NotNull(slot.Find("TX_TaoShengMen(Clone)"));
        int beeps = voice.PlayCount;
        Do("wait 2");
        // The countdown beeps five times and then stops.
        Assert.Equal(5, beeps);
        Assert.Equal(beeps, voice.PlayCount);
    }

    [Fact]
    public void FishSwimAndTurnAtTheirLimits()
    {
        Start("MainScene");
        Do("wait 10");
        Transform free = Find("FreeFish").transform, home = Find("HomeFish").transform, menu = Find("MenuFish").transform;
        // After ten seconds the free and home fish head right, and the menu fish faces back toward
        // the centre.
        Assert.InRange(free.localPosition.x, 380, 420);
        Assert.True(free.GetComponent<ControllerFreeFish>().IsRight);
        Assert.InRange(home.localPosition.x, -200, -180);
        Assert.True(home.GetComponent<UI_FishHomeFreeMove>().IsRight);
        Assert.True(home.GetChild(0).right.x > 0.99f);
        Assert.InRange(Math.Abs(menu.localPosition.x), 240, 290);
        Assert.Equal(-Math.Sign(menu.localPosition.x), Math.Sign(menu.right.x));
    }

    [Fact]
    public void GuideDragsWithinItsLimitsAndReturnsToTheGamePage()
    {
        Start("MainScene");
        Transform bg = Find("BgMove").transform;
        Do("wait 0.1", "drag DragBg 0 1000");
        // Dragging far up stops at 544, dragging 150 down gives 544 − 150 = 394, and dragging far
        // down stops at 151.
        Assert.Equal(544, bg.localPosition.y);
        Do("drag DragBg 0 -150");
        Assert.Equal(394, bg.localPosition.y, 2);
        Do("drag DragBg 0 -1000");
        Assert.Equal(151, bg.localPosition.y);
        // The title appears only after TuiChu plays the ZhiNanOut state.
        Assert.DoesNotContain("Running Fish", Screen());
        Do("click TuiChu");
        Assert.Equal("ZhiNanOut", Find("ZhiNanPanel").GetComponent<Animator>().CurrentState);
        Assert.Contains("Title \"Running Fish\"", Screen());
        Do("click ShouYeTuiChu");
        Assert.Null(Find("ZhiNanPanel"));
        Assert.NotNull(Find("SetBg"));
    }

    [Fact]
    public void WideScreensUseTheWiderGuideLimits()
    {
        Start("MainScene", s => { s.ScreenWidth = 1920; s.ScreenHeight = 1080; });
        Transform bg = Find("BgMove").transform;
        Do("wait 0.1", "drag DragBg 0 1000");
        // At 1920 × 1080 the limits widen to 645 and 17.
        Assert.Equal(645, bg.localPosition.y);
        Do("drag DragBg 0 -1000");
        Assert.Equal(17, bg.localPosition.y);
    }

    [Fact]
    public void CameraHidesWhatLeavesAndShowsWhatEntersButNeverHidesTheHook()
    {
        Start("MainScene");
        SkeletonGraphic skeleton = Find("FreeFishSkeleton").GetComponent<SkeletonGraphic>();
        Do("wait 1");
        // With the hook moved 3000 up, after 2.3 seconds the fish's sprite and skeleton are hidden
        // while the hook stays drawn; 2.7 seconds later the fish is shown again.
        Find("YuGou").transform.localPosition = new Vector3(0, 3000, 0);
        Do("wait 2.3");
        Assert.DoesNotContain("[Fish_1]", Screen());
        Assert.False(skeleton.enabled);
        Assert.Contains("YuGou [Gou]", Screen());
        Do("wait 2.7");
        Assert.Contains("FreeFish [Fish_1]", Screen());
        Assert.True(skeleton.enabled);
    }
}
