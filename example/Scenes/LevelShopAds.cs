using UnityEngine;
using UnityEngine.UI;

// Level_Shop's ad-side panels: offline earnings (OffLine), the treasure box (UI_ControllerBox), the ad
// messages (UI_UnityAds) and the share text (LoginOut).
public static partial class Scenes
{
    static partial void ShopAdPanels(ShopScene s)
    {
        s.Managers.GetComponent<LoginOut>().ShareText = "Look at the fish I caught!";

        // Offline earnings: the panel opens on return when coins were earned away.
        OffLine off = Add<OffLine>("OffLine", s.Canvas);
        off.m_OffLineCoinText = Txt("OffLineCoins", off.transform);
        off.m_OffLinePanel = Go("OffLinePanel", off.transform, false);
        Transform op = off.m_OffLinePanel.transform;
        Txt("Title", op, "Offline earnings");
        off.m_AddLineCoinText = Txt("OffLineEarned", op);
        Btn("OffLineCollect", op, off.ClickCollectBtn);
        Btn("OffLineCollectX2", op, off.ClickCollectDouble);

        // The treasure box: shut (1) until the ad, shaking (0) for half a second, then open (2) with the prize.
        GameObject panel = Go("OpenBoxPanel", s.Canvas, false);
        s.Game.m_OpenBoxPanel = panel;
        Transform p = panel.transform;
        UI_ControllerBox box = panel.AddComponent<UI_ControllerBox>();
        box.m_BoxAnimator = panel.AddComponent<Animator>();
        foreach (string state in new[] { "BoxShake", "BoxShut", "BoxOpen" })
        {
            box.m_CommonList.Add(Go(state, p, false));
            box.m_ChriList.Add(Go("Christmas" + state, p, false));
        }
        box.m_ChiXuBox = box.m_CommonList[0];
        box.CloseBox = box.m_CommonList[1];
        box.m_OpenBox = box.m_CommonList[2];
        box.m_AddCoinText = Txt("PrizeCoins", p);
        foreach (string prize in new[] { "Net +1 fish", "Depth +10m", "Offline income up" })
            box.AwardList.Add(Txt("Prize", p, prize).gameObject);
        box.AwardList.Add(box.m_AddCoinText.gameObject);
        box.AwardList.Add(Txt("Prize", p, "Pirate Rod").gameObject);
        box.AwardList.Add(Txt("Prize", p, "Royal Rod").gameObject);
        box.GongXi = Txt("Congratulations", p, "Congratulations!").gameObject;
        box.m_LookAd = Btn("OpenBoxAdBtn", p, box.ClickLookAdOpenBox).gameObject;
        box.m_Fangqi = Btn("GiveUpBtn", p, box.ClickCansle).gameObject;
        box.m_ClickToOver = Btn("ClickToFinishBtn", p, box.ClickToOver).gameObject;

        // The ad messages: no fill, no network, offline earnings without network.
        UI_UnityAds ads = s.Managers.GetComponent<UI_UnityAds>();
        ads.m_TipObj = Go("AdTip", s.Canvas, false);
        ads.m_TipText = Txt("AdTipText", ads.m_TipObj.transform);
    }
}
