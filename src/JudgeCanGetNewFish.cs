/*
 * Finds the fish ids not yet owned that meet the unlock count and toggles a red marker. Start
 * removes owned ids from the inspector list. Then, for each remaining id, it loads that fish's
 * config and, when the component's FinishCount reaches NeedFinishCount, counts the id and adds it
 * to CanGetFishList. RedObj is shown when at least one id was counted.
 */
using System.Collections.Generic;
using UnityEngine;

public class JudgeCanGetNewFish : MonoBehaviour
{
    public int CanGetCount;
    public int FinishCount;
    public int NeedFinishCount;
    public List<int> FishIdList = new List<int>();  //鱼的Id列表
    public List<int> OwnFishList = new List<int>();  //拥有的鱼的列表
    public GameObject RedObj;
    public List<int> CanGetFishList = new List<int>();
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    // Use this for initialization
    void Start()
    {
       
        RemoveOwnId();
        // Cleared after the check has already saved the list and set RedObj, so only the saved
        // copy keeps the ids.
        CanGetFishList.Clear();
    }

    public void RemoveOwnId()
    {
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        for (int i = 0; i < OwnFishList.Count; i++)
        {
            // List.Remove drops only the first match and does nothing for ids not in the list.
            FishIdList.Remove(OwnFishList[i]);
        }
        RedObj.SetActive(false);
        JugdeCondition();  
    }

    public void JugdeCondition() //遍历鱼表判断
    {
        for (int i = 0; i < FishIdList.Count; i++)//遍历剩余鱼的Id 
        {
            configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishIdList[i]);//通过鱼的Id查找到鱼的条件配置表
            JugdeEnum();
            if (FinishCount >= NeedFinishCount)
            {
                CanGetCount++;
                CanGetFishList.Add(FishIdList[i]);
                // Saved inside the loop, so after each hit the store holds every id gathered so
                // far.
                CanGetFishDB.Instance.SaveId(CanGetFishList);
            }
        }
        if (CanGetCount > 0)
        {
            RedObj.SetActive(true);
        }
        else
        {
            RedObj.SetActive(false);
        }

    }

    void JugdeEnum()
    {
    }
}
