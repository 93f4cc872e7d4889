/*
 * Builds the round-end UI on the scene canvas and hands each piece to UI_GameController,
 * UI_NewPicture or UI_OverScript. The new-fish panel and the over panel start hidden, and their
 * buttons call their own scripts. The rating and gold-hook prompts close themselves through inline
 * listeners.
 */
using UnityEngine;
using UnityEngine.UI;

// Level_Shop's round end: the photo flash, the new-fish pictures (UI_NewPicture) and the round-end panel
// (UI_OverScript) with its prompts. The prompts, coin effects and fly-ins sit outside the panel: they show
// after it has hidden itself.
public static partial class Scenes
{
    static partial void ShopRoundPanels(ShopScene s)
    {
        UI_GameController g = s.Game;
        // The flash is only an Animator on its own object, kept by the game controller.
        g.m_ZhaoXInagAnimator = Add<Animator>("PhotoFlash", s.Canvas);

        GameObject pic = Go("NewFishPanel", s.Canvas, false);
        g.m_PicturePanel = pic;
        UI_NewPicture np = pic.AddComponent<UI_NewPicture>();
        Txt("Title", pic.transform, "New fish!");
        np.m_FishImage = Img("NewFish", pic.transform);
        np.m_PlayerPicImage = Img("Fisherman", pic.transform);
        // These sprites carry names only, matching fishermen 50, 51 and 52 of the store.
        np.m_Nv = new Sprite { name = "Fisherman50" };
        np.m_Nan = new Sprite { name = "Fisherman51" };
        np.m_ChriNan = new Sprite { name = "Fisherman52" };
        np.m_ContnueBtn = Btn("ContinueBtn", pic.transform, np.ClickContinueBtn).gameObject;
        Btn("ShareBtn", pic.transform, np.ClickShare);

        GameObject panel = Go("OverPanel", s.Canvas, false);
        g.m_OverPanel = panel;
        Transform p = panel.transform;
        UI_OverScript over = panel.AddComponent<UI_OverScript>();
        // GetComponent finds an existing component, so Managers must already hold
        // ControllerPlayerCreat when this runs; otherwise the field stays null.
        over.m_ControllerPlayerCreat = s.Managers.GetComponent<ControllerPlayerCreat>();
        over.m_OverCurrentCoinText = Txt("OverCoins", p);
        over.m_OverAllCoinText = Txt("OverTotal", p);
        over.m_TaskPage = Go("TaskPage", p);
        // The task text sits under TaskPage, so hiding the page also hides the text.
        over.m_TaskText = Txt("OverTask", over.m_TaskPage.transform);
        Btn("CollectBtn", p, over.ClickCollect);
        over.m_DoubleCoin = Btn("DoubleBtn", p, over.ClickDoubleBtn).gameObject;
        over.m_ThreeCoin = Btn("TripleBtn", p, over.ClickThreeBtn).gameObject;

        over.m_DoubleCoinTX = Go("CoinBurst", s.Canvas, false);
        over.m_flyCoinPansentTransf = Go("FlyCoins", s.Canvas).transform;
        over.m_flyCoinPrefab = Prefab("FlyCoin").AddComponent<Animator>();
        over.m_ActivityFishObjPrefab = Prefab("ActivityFishFly");
        // This Image is the child of the prefab itself, not of any copy made from it.
        over.m_ActivityFishImage = Img("Fish", over.m_ActivityFishObjPrefab.transform);
        for (int i = 0; i < LimitActivity.FishCount; i++)
            over.ActivityFishSpriteList.Add(new Sprite { name = "NewFishSprite_" + (LimitActivity.FirstFishId + i) });

        over.m_StarPanel = Go("StarPanel", s.Canvas, false);
        Txt("Ask", over.m_StarPanel.transform, "Enjoying the game? Rate us!");
        // Rating opens the store's comment page first, then closes the prompt.
        Btn("RateBtn", over.m_StarPanel.transform, () => { UnityStoreKitMgr.Instance.GoToCommnet(); over.m_StarPanel.SetActive(false); });
        Btn("LaterBtn", over.m_StarPanel.transform, () => over.m_StarPanel.SetActive(false));
        over.m_BuyGoldGouPanel = Go("GoldHookPanel", s.Canvas, false);
        Txt("Offer", over.m_BuyGoldGouPanel.transform, "Gold hook: double coins");
        Btn("NoThanksBtn", over.m_BuyGoldGouPanel.transform, () => over.m_BuyGoldGouPanel.SetActive(false));
    }
}
