/*
 * Drives track 0 of a Spine skeleton. Start caches the animation state and loops the idle clip.
 * Each die method plays a one-shot clip and subscribes a Complete handler that clears track 0 when
 * the clip ends. Start must run before any public method is called, because they all use the
 * cached state.
 */
using UnityEngine;
using Spine.Unity;
public class PlayAnimRabbit : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    [SpineAnimation("daiji")] public string attackAnimation1;
    Spine.AnimationState spineAnimationState;

    [SpineAnimation] public string attackAnimation2 = "die1";
    [SpineAnimation] public string attackAnimation3 = "die2";
    [SpineAnimation] public string attackAnimation4 = "die3";

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        spineAnimationState = skeletonAnimation.state;
        Play_Idle();
    }

    public void Play_Idle()
    {
        spineAnimationState.SetAnimation(0, attackAnimation1, true);
    }

    public void Player_DieBoss()
    {
 
        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        spineAnimationState.Complete += On_AnimationComplete;
    }
    public void Player_DieDianWang()
    {

        spineAnimationState.SetAnimation(0, attackAnimation4, false);
        spineAnimationState.Complete += On_AnimationComplete;
    }
    public void Player_DieQiu()
    {

        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        spineAnimationState.Complete += On_AnimationComplete;
    }
    public void Player_DieBig()
    {

        spineAnimationState.SetAnimation(0, attackAnimation3, false);
        spineAnimationState.Complete += On_AnimationComplete;
    }
    /// <summary>
    /// Clearing track 0 leaves that track with no animation until Play_Idle or a die method sets
    /// one again.
    /// </summary>
    void On_AnimationComplete(Spine.TrackEntry trackEntry)
    {
        spineAnimationState.ClearTrack(0);
    }
}
