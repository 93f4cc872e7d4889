/*
 * Builds the results screen. It adds three manager objects and a GameOver component, then points
 * that component's fields at images, texts, buttons and plain objects created under its transform,
 * using the prefab names given. It ends by registering three award-effect prefabs in a fixed
 * order.
 */
using UnityEngine;
using UnityEngine.UI;

// GameOver: the results screen.
public static partial class Scenes
{
    static void BuildGameOver()
    {
        // The three managers are added before GameOver, each as its own object named after its
        // type.
        Add<LoadGameConfigDB>("LoadGameConfigDB");
        Add<VoiceContorller>("VoiceContorller");
        Add<UnityStoreKitMgr>("UnityStoreKitMgr");
        var over = Add<GameOver>("GameOver");
        Transform t = over.transform;
        over.m_Canvas = t;
        over.NewTimeLong = Img("NewTimeLong", t, "NewRecord").gameObject;
        over.BestText = Txt("BestText", t);
        over.CurrentTimeText = Txt("CurrentTimeText", t);
        over.CoinObj = Img("Coin", t, "Coin").transform;
        // CoinText is parented under CoinObj's transform, so CoinObj has to be assigned first;
        // SpecailCoinText depends on SpecailObj the same way.
        over.CoinText = Txt("CoinText", over.CoinObj);
        over.SpecailObj = Img("SpecailCoin", t, "SpecailCoin").transform;
        over.SpecailCoinText = Txt("SpecailCoinText", over.SpecailObj);
        over.TaoShengJiangliKuang = Go("TaoShengJiangliKuang", t);
        // The award images and text are children of TaoShengJiangliKuang's transform, so that
        // object must exist before them.
        over.AwardFishObj = Img("AwardFish", over.TaoShengJiangliKuang.transform, "AwardFish").gameObject;
        over.AwardSpecailCoinObj = Img("AwardSpecailCoin", over.TaoShengJiangliKuang.transform, "SpecailCoin").gameObject;
        over.AwardText = Txt("AwardText", over.TaoShengJiangliKuang.transform);
        over.NewFishCanGet = Go("NewFishCanGet", t, false);

        // The level task: its text, progress, lost / claim / claimed states and the refresh countdown.
        Transform task = Go("Task", t).transform;
        over.TaskTextObj = Go("TaskTextObj", task);
        over.TaskText = Txt("TaskText", over.TaskTextObj.transform);
        over.JingDuObj = Go("JingDu", task);
        over.JingDuText = Txt("JingDuText", over.JingDuObj.transform);
        over.LoseObj = Img("Lose", task, "TaskLose").gameObject;
        over.GetAwargObj = Btn("GetAward", task, over.GetSingleAward).gameObject;
        over.DoubleAwardObj = Btn("DoubleAward", task, over.LookAdGetDouble).gameObject;
        over.GotAwardObj = Img("GotAward", task, "TaskGot").gameObject;
        over.DaoJiShiText = Txt("DaoJiShiText", task);

        over.LookAdAddCoinObj = Btn("LookAdAddCoin", t, over.LookAdAddCoin).gameObject;
        over.ShareObject = Btn("Share", t, over.ShareClick).gameObject;
        // These four buttons go into no field; only their click handlers tie them to GameOver.
        Btn("RankList", t, over.RankListClick);
        Btn("Return", t, over.ReturnMainClick);
        Btn("FishBox", t, over.FishBoxClick);
        Btn("OneMore", t, over.OneMoreClick);

        // The award effects: 0 ad coins, 1 task coins, 2 win special coins.
        foreach (string name in new[] { "TX_AddCoin", "TX_AddTaskCoin", "TX_AddSpecailCoin" })
        {
            // Each prefab gets an Image with a new blank sprite named after it. The list is filled
            // in the array's order, so index 0 is TX_AddCoin.
            GameObject fx = Prefab(name);
            fx.AddComponent<Image>().sprite = new Sprite { name = name };
            over.AddCoinAndSpecailPrafabs.Add(fx);
        }
    }
}
