/*
 * Moves a marker between candidate slots at a fixed interval. Start sets the previous slot to the
 * last entry of PowerList and schedules ChangePowerEffectPst. That method picks a new random slot
 * and moves that slot's second child under the previous slot. It then reschedules itself to run
 * again after IntervalTime seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerController : MonoBehaviour
{

    public Transform ChiocePowerEffect;//选中要去分裂的power

    public int IntervalTime = 1;
    public int PowerEffectCount = 9;//不同候选的power数量
    public List<Transform> PowerList = new List<Transform>();
    public int LastIndex = 1;
    public int CurrentIndex = 1;


    // Use this for initialization
    void Start()
    {
        LastIndex = PowerList.Count - 1;

        Invoke("ChangePowerEffectPst", 0);
    }

    /// <summary>
    /// 分裂效果切换
    /// </summary>
    public void ChangePowerEffectPst()
    {
        // Random.Range with ints excludes the upper bound, so it gives 0 to PowerEffectCount-1. If
        // the roll repeats LastIndex, it steps down by one, or up to 1 when it is 0, so two picks
        // in a row always differ. GetChild(1) below needs the picked slot to hold at least two
        // children.
        CurrentIndex = Random.Range(0, PowerEffectCount);
        if (CurrentIndex == LastIndex)
        {
            if (CurrentIndex == 0)
            {
                CurrentIndex++;
            }
            else
            {
                CurrentIndex--;
            }
        }
        ChiocePowerEffect = PowerList[CurrentIndex].GetChild(1);
        ChiocePowerEffect.SetParent(PowerList[LastIndex]);
        ChiocePowerEffect.localPosition = Vector3.zero;
        LastIndex = CurrentIndex;
        Invoke("ChangePowerEffectPst", IntervalTime);
    }
}
