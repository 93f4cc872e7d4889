/*
 * Keeps a static instance, set in Awake, and a list of ID-tagged timeline directors.
 * PlayShopRoleList parses the given key as an integer and shows it with the center index in an
 * optional on-screen log. It then plays every director whose ID equals that integer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Timeline;
using UnityEngine.Playables;

public class PlayableDirectorBO : MonoBehaviour
{

    public static PlayableDirectorBO Instance = null;

    
    public int CurrentCmd;

    public Text Log;
    public bool IsShowLog = true;

    public List<AnimPlayableInfo> AnimList = new List<AnimPlayableInfo>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        if(Log != null)
        {
            Log.gameObject.SetActive(IsShowLog);
        }
    }


    public void PlayShopRoleList(bool isRight, string animID, int currentCenterID)
    {
        int cmd = 0;
        // A key that does not parse leaves cmd at 0. The key "45" plays entries with ID 45, and
        // every matching entry plays, not only the first; a match with no director only logs a
        // warning.
        int.TryParse(animID, out cmd);
        CurrentCmd = cmd;
        string msg = string.Format("{0}-{1}", cmd, currentCenterID);
        ShowLog(msg);
        for (int i = 0; i < AnimList.Count ; i++)
        {
            AnimPlayableInfo item = AnimList[i];
            if(item != null)
            {
                if(item.ID == cmd)
                {
                    if (item.Cur_PlayableDirector != null)
                    {
                        item.Cur_PlayableDirector.Play();
                    }
                    else
                    {
                        Debug.LogWarningFormat("{0} cmd:{1}", Time.time, cmd);
                    }
                }
            }
        }
    }

    private void ShowLog(string msg)
    {
        if (Log != null)
        {
            Log.text = msg;
        }
    }
}
