/*
 * Marks the fish characters the player owns by giving their SkeletonGraphic entries LightMaterial,
 * and records a purchase when the buy action fires. Start lights the owned set read from
 * OwnFisnIdDB. OnClickBug appends BugFishId to that same loaded list, saves it and relights, then
 * switches DragShopBg's panels to the start-game state and updates the red-dot marker. Instence is
 * set in Awake, so other scripts can reach this object only after it has awoken.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

public class BugFishAndShow : MonoBehaviour
{
    public static BugFishAndShow Instence = null;

    public Material LightMaterial;
    public Material AnMaterial;
    public SkeletonGraphic SkeletonGraphic;//动画对象
    public List<SkeletonGraphic> FishList = new List<SkeletonGraphic>();

    public int BugFishId;//金币购买角色鱼
    //开始游戏
    public string StartGame;//开始游戏

    //特殊金币购买角色
    public string BuyFishChName;
    public int GetFishNeddCount;//购买鱼需要获得的奖励

    //已经购买过的鱼
    private List<int> ownFishID = new List<int>();
    void Awake()
    {
        Instence = this;
    }
    // Use this for initialization
    void Start()
    {
        ShowFishLight();
    }

    private void Update()
    {
        // Space wipes both the owned-fish store and the can-get store. Q adds 1 escape, 1000 to
        // the total time, 1 comment and 5 ad views to the task counters, because each of those
        // setters adds to the stored value rather than overwriting it.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            OwnFisnIdDB.Instance.ClearAll();
            CanGetFishDB.Instance.ClearAll();
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            TaskFinishDB.SetEscape(1);
            TaskFinishDB.SetAllLongTime(1000);
            TaskFinishDB.SetCommentOurGame(1);
            TaskFinishDB.SetLookAdCount(5);
        }
    }
    /// <summary>
    /// 点亮所有的角色
    /// </summary>
    public void ShowAllFish()
    {
        for (int i = 0; i < FishList.Count; i++)
        {
            FishList[i].material = LightMaterial;
        }
    }

    /// <summary>
    /// 显示已经购买了的角色
    /// </summary>
    public void ShowFishLight()
    {
        //读取已经购买了的角色列表
        ownFishID = OwnFisnIdDB.Instance.GetDict();

        for (int i = 1; i < ownFishID.Count; i++)
        {
            // Entry 0 is OwnFisnIdDB's unused placeholder 0; ids are 1-based, so id n lights
            // FishList[n-1]. Every stored id must be within FishList.Count.
            FishList[ownFishID[i] - 1].material = LightMaterial;
        }
    }

    public void OnClickBug()
    {
        VoiceContorller.Instence.PlayDiJi();
        // ownFishID is the list loaded by the last ShowFishLight call, so that call must have run
        // before a purchase, which Start ensures. Nothing here checks for an id that is already in
        // the list.
        ownFishID.Add(BugFishId);
        //保存购买了的地
        OwnFisnIdDB.Instance.SaveTime(ownFishID);

        ShowFishLight();

        DragShopBg.Instence.StartGame.SetActive(true);//点击开始游戏的黄色按钮
        DragShopBg.Instence.StartGameBtn.SetActive(true);//点击开始游戏
        DragShopBg.Instence.OtherBg.SetActive(false);
        DragShopBg.Instence.CoinBg.SetActive(false);
        DragShopBg.Instence.SpecailCoinBg.SetActive(false);//金币购买自动关闭

        //点亮小红点
        JugdeCanGetFishRedShow.Instence.RemoveOwnId();
    }
}
