using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

// Level_Shop's shops: the rod and fisherman shop (UI_Shop), and the role and theme shop (Panel_Shop) that also
// holds what is left of the fish shop this scene once was (DragShopBg's buy box, BugFishAndShow, the red dots).
public static partial class Scenes
{
    static partial void ShopStorePanels(ShopScene s)
    {
        // The rod and fisherman shop: ShopBtn opens it; Return rebuilds the fisherman and shows the game again.
        GameObject panel = Go("ShopPanel", s.Canvas, false);
        s.Game.m_ShopPanel = panel;
        Transform p = panel.transform;
        UI_Shop shop = panel.AddComponent<UI_Shop>();
        shop.m_PlayerControllerAnimator = panel.AddComponent<Animator>();
        shop.m_ControllerPlayerCreat = s.Managers.GetComponent<ControllerPlayerCreat>();
        shop.currentCoinText = Txt("ShopCoins", p);
        shop.LeftBtn = Btn("ShopLeftBtn", p, shop.ClickLeftBtn).gameObject;
        shop.RightBtn = Btn("ShopRightBtn", p, shop.ClickRightBtn).gameObject;
        Btn("ShopReturnBtn", p, shop.ClickShopReturnBtn);
        shop.m_NotCanUseObj = Go("NotCanUse", p, false);
        // Fishermen 50 and 51 in the shop hold the current rod (list index i is rod i + 1).
        for (int id = 50; id <= 51; id++)
        {
            Transform f = Go("ShopFisherman" + id, p).transform;
            for (int rod = 1; rod <= 14; rod++) (id == 50 ? shop.Player_1ShopList : shop.Player_2ShopList).Add(Go("Rod" + rod, f, false));
        }
        // A row per fisherman 50-52 (PlayerlList index + 50): buy, equip an owned one.
        shop.PlayerTransformParent = Go("ShopPlayers", p).transform;
        for (int id = 50; id <= 52; id++)
        {
            PlayerData d = Add<PlayerData>("ShopPlayer" + id, shop.PlayerTransformParent);
            d.m_NameText = Txt("Name", d.transform);
            d.m_PriceText = Txt("Price", d.transform);
            d.m_UnpurchasedBtn = Btn("BuyBtn", d.transform, d.ClickBuyBtn).gameObject;
            d.m_NotHaveMoneyPic = Go("NoMoney", d.transform, false);
            d.m_EquipObj = Btn("EquipBtn", d.transform, d.ClickUseBtn).gameObject;
            shop.PlayerlList.Add(d);
        }
        // The rod cell that cell_1..cell_14 are made from: buy, or use an owned rod; a box-only rod cannot be bought.
        shop.FishRodTransformParent = Go("RodCells", p).transform;
        GameObject cell = Prefab("FishRodCell");
        Transform c = cell.transform;
        UI_FishRodData r = shop.FishRodPrefab = cell.AddComponent<UI_FishRodData>();
        r.m_NameText = Txt("Name", c);
        r.m_PropUpText = Txt("About", c);
        r.m_PriceText = Txt("Price", c);
        r.m_RodImage = Img("RodImage", c);
        r.m_UnpurchasedBtn = Btn("BuyBtn", c, r.ClickBuyBtn).gameObject;
        r.m_PurchasedNotUseBtn = Btn("UseBtn", c, r.ClickUseBtn).gameObject;
        r.m_NotHaveMoneyPic = Go("NoMoney", c, false);
        r.m_BoxHuode = Go("FromBox", c, false);
        r.m_FunAnimator = cell.AddComponent<Animator>();
        r.m_FunText = Txt("FunText", c);

        // The role and theme shop, opened from the main UI; its red dot tells of fish that can be got.
        GameObject roles = Go("RoleShop", s.Canvas, false);
        Transform t = roles.transform;
        Button open = Btn("RoleShopBtn", s.Ui, () => roles.SetActive(true));
        JudgeCanGetNewFish judge = open.gameObject.AddComponent<JudgeCanGetNewFish>();
        judge.RedObj = Go("RoleShopRedDot", open.transform, false);
        Panel_Shop ps = roles.AddComponent<Panel_Shop>();
        ps.ThemeBg = Img("ThemeBg", t);
        ps.GoldRMBCount = Txt("RoleCoins", t);
        for (int id = 1; id <= 4; id++)
        {
            Button b = Btn("Theme" + id, t);
            ShopThemeItem item = b.gameObject.AddComponent<ShopThemeItem>();
            b.onClick.AddListener(item.Btn_OnClick);
            item.ThemeID = id;
            item.StateTrans = Go("State", b.transform).transform;
            item.StateText = Txt("StateText", item.StateTrans);
            item.MaskImg = Go("Mask", b.transform).transform;
            ps.ThemeItemList.Add(item);
        }
        // The roles 1..7 (a child Image named "lock" each), centre 4 shown big; a swipe moves the centre.
        Panel_Shop_RoleWindow w = Add<Panel_Shop_RoleWindow>("RoleWindow", t);
        w.m_ContentTable = Go("Roles", w.transform).transform;
        for (int id = 1; id <= AppConfig.ShopMaxRoleCount; id++)
        {
            Button b = Btn("Role" + id, w.m_ContentTable);
            Panel_Shop_RoleItem item = b.gameObject.AddComponent<Panel_Shop_RoleItem>();
            item.RoleID = id;
            item.m_Icon = Img("Icon", b.transform, "Role_" + id);
            Img("lock", b.transform);
            w.m_RoleItemList.Add(item);
            if (id == 4) w.m_BtnDefaultBig = b;
        }
        w.m_BtnBuy = Btn("RoleBuyBtn", w.transform);
        w.m_BtnBuyText = Txt("RoleBuyText", w.m_BtnBuy.transform, AppConfig.BuyRolePrice.ToString());
        w.m_GoldRMBIcon = Img("GoldIcon", w.m_BtnBuy.transform, "GoldIcon");
        // A timeline per swipe between neighbours, keyed by the two centre ids ("45" is 4 to 5).
        PlayableDirectorBO bo = Add<PlayableDirectorBO>("Timelines", t);
        bo.Log = Txt("TimelineLog", bo.transform);
        for (int a = 1; a <= AppConfig.ShopMaxRoleCount; a++)
            for (int b = a - 1; b <= a + 1; b += 2)
                if (b >= 1 && b <= AppConfig.ShopMaxRoleCount)
                    bo.AnimList.Add(new AnimPlayableInfo { ID = a * 10 + b, Cur_PlayableDirector = bo.gameObject.AddComponent<PlayableDirector>() });
        // The head icons scroll sideways (ScrollRect and Scrollbar value events).
        Panel_RoleHeadIcon head = Add<Panel_RoleHeadIcon>("RoleHeadIcon", t);
        UI_ScrollDrag scroll = Add<UI_ScrollDrag>("HeadIconScroll", head.transform);
        scroll.content = (RectTransform)Go("HeadIcons", scroll.transform).transform;
        for (int id = 1; id <= AppConfig.ShopMaxRoleCount; id++) Img("Head" + id, scroll.content, "RoleHead_" + id);
        scroll.m_Jiantou = Go("Arrow", scroll.transform);
        head.CurrentScrollRect = scroll;
        scroll.onValueChanged.AddListener(v => head.OnValueChanged_Click());
        head.CurrentScrollbar = Add<Scrollbar>("HeadIconScrollbar", head.transform);
        head.CurrentScrollbar.onValueChanged.AddListener(v => head.OnValueChanged_ScrollbarClick());

        // The fish shop's leftovers: the buy box (buy fish 3, then Start), Return, and one figure per fish id
        // (FishList[id - 1], lit when owned) with its red dot; the fish that can be caught are on show.
        DragShopBg drag = s.Bg.GetComponent<DragShopBg>();
        Btn("RoleShopReturnBtn", t, drag.ReturnBtn);
        BugFishAndShow bug = s.Managers.gameObject.AddComponent<BugFishAndShow>();
        bug.BugFishId = 3;
        bug.LightMaterial = new Material { name = "FishLight" };
        bug.AnMaterial = new Material { name = "FishDark" };
        JugdeCanGetFishRedShow red = s.Managers.gameObject.AddComponent<JugdeCanGetFishRedShow>();
        Transform k = (drag.ShowKuang = Go("FishBuyBox", t)).transform;
        drag.CoinBg = Go("CoinBg", k);
        drag.SpecailCoinBg = Go("SpecailCoinBg", k, false);
        drag.OtherBg = Go("OtherBg", k, false);
        drag.StartGame = Btn("FishStartBtn", k, drag.ClickStartBtn).gameObject;
        drag.StartGame.SetActive(false);
        drag.StartGameBtn = Go("FishStartMask", k, false);
        Btn("BuyFishBtn", k, bug.OnClickBug);
        Btn("CloseFishBoxBtn", k, drag.TuichuKuang);
        // The fish on show: the scene's Inspector data.
        var onShow = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8, 60, 101, 102, 103, 104 };
        Transform fishes = Go("ShopFishes", k).transform;
        for (int id = 1; id <= onShow[onShow.Count - 1]; id++)
        {
            SkeletonGraphic fish = Add<SkeletonGraphic>("ShopFish" + id, fishes);
            fish.material = bug.AnMaterial;
            fish.gameObject.SetActive(onShow.Contains(id));
            bug.FishList.Add(fish);
            red.AllRedList.Add(Go("RedDot", fish.transform, false));
        }
        red.FishIdList = new List<int>(onShow);
        judge.FishIdList = new List<int>(onShow);
    }
}
