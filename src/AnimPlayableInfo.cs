/*
 * Pairs a timeline director with the integer ID used to select it.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;

[Serializable]
public class AnimPlayableInfo
{
    public PlayableDirector Cur_PlayableDirector;

    public int ID = 34;
}
