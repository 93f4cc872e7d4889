/*
 * Runs a repeating exit cycle on timers. After FirstSetExit, SetExitNumber fires once
 * FirstShowTime seconds have passed. It picks a random slot, switches to the special music and
 * removes that slot's second child. ContinueTime - 5 seconds later, a countdown sound starts
 * playing every second. At ContinueTime, CreatPowerEffect stops the countdown, restores the normal
 * music, puts a new PowerEffect under the slot and schedules the next cycle after InventerTime.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetExit : MonoBehaviour
{
    public GameObject PowerEffect;
    public List<Transform> PowerList = new List<Transform>();
    public int CurrentIndex = 1;
    public int FirstShowTime = 60;//第一次出现的久时间
    public int ContinueTime = 10;//开启消失位置的时间总倒计时
    public int InventerTime = 60;//开启消失后下一次出现的时间
    public static SetExit  Instence = null;
	// Use this for initialization
	void Awake ()
    {
        Instence = this;
    }
    void Start()
    {

    }

    /// <summary>
    /// 第一次出现陶升门
    /// </summary>
    public void FirstSetExit()
    {
        Invoke("SetExitNumber",FirstShowTime);
    }

    //设置出口
    void SetExitNumber()
    {
        CurrentIndex = Random.Range(0,PowerList.Count);
        Debug.Log(CurrentIndex);
        BgMusicController.Instence.PlaySpecailBgMusic();
        Destroy(PowerList[CurrentIndex].GetChild(1).gameObject);
        // With the default ContinueTime of 10, the countdown starts 5 seconds in and is cancelled
        // at 10.
        Invoke("TaoShengMenDoJiShi",ContinueTime-5);
        Invoke("CreatPowerEffect",ContinueTime);
    }
    /// <summary>
    /// 创造陶升门出口
    /// </summary>
    void CreatPowerEffect()
    {
        CancelInvoke("PlayerDaoJishi");
        BgMusicController.Instence.PlayBgMusic();
        GameObject go = Instantiate(PowerEffect, this.transform.position,Quaternion.identity);
        go.transform.SetParent(PowerList[CurrentIndex]);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        Invoke("SetExitNumber", InventerTime);
    }

    void TaoShengMenDoJiShi()
    {
        InvokeRepeating("PlayerDaoJishi", 0f, 1f);
    }
    void PlayerDaoJishi()
    {
        VoiceContorller.Instence.PlayTaoShengMenDaojishi();
    }
}
