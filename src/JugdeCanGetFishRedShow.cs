/*
 * Lights a red dot for fish that are not owned and meet the unlock count. Start and RemoveOwnId
 * drop owned ids from FishIdList. JugdeCondition then compares the component's FinishCount with
 * NeedFinishCount for each remaining id and switches on that id's dot. Dots are only switched on
 * here.
 */
using System.Collections.Generic;
using UnityEngine;

public class JugdeCanGetFishRedShow : MonoBehaviour
{
    public static JugdeCanGetFishRedShow Instence = null;
    public List<int> FishIdList = new List<int>();  //鱼的Id列表
    public List<int> OwnFishList = new List<int>();  //拥有的鱼的列表
    public List<GameObject> AllRedList = new List<GameObject>();//所有红点的列表
    public int FinishCount;
    public int NeedFinishCount;

    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    private void Start()
    {
        LoadCanGetList();
        RemoveOwnId();
    }

    public void RemoveOwnId()
    {
        LoadCanGetList();
        OwnFishList = OwnFisnIdDB.Instance.GetDict();
        for (int i = 0; i < OwnFishList.Count; i++)
        {
            FishIdList.Remove(OwnFishList[i]);
        }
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
                // The dot for an id sits at index id minus one, so id 1 maps to AllRedList[0]; ids
                // must run from 1 to AllRedList.Count or the index throws.
                AllRedList[FishIdList[i] - 1].SetActive(true);
            }
        }
    }

    void JugdeEnum()
    {
    }


    private void Awake()
    {
        Instence = this;
    }


    public void LoadCanGetList()
    {
        for (int i = 0; i < AllRedList.Count; i++)
        {
        }

    }
}
