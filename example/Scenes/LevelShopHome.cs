using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Level_Shop's fish home (the collection), the Christmas event panel and the first-catch guide.
public static partial class Scenes
{
    static partial void ShopHomePanels(ShopScene s)
    {
        UI_GameController g = s.Game;

        // The fish home: DragHomeBg and CreatHomeFish on the panel (Return hides it), the cells in the content.
        GameObject home = Go("FishHomePanel", s.Canvas, false);
        g.m_FishHomePanel = home;
        DragHomeBg drag = home.AddComponent<DragHomeBg>();
        CreatHomeFish creat = home.AddComponent<CreatHomeFish>();
        Transform content = Go("FishContent", home.transform).transform;
        drag.BgMove = creat.FishContentParent = content;
        creat.m_CoinText = Txt("Coins", home.transform);
        creat.m_FishCountText = Txt("FishCount", home.transform);
        // Return also shows the sea again (ClickFishHomeBtn hid it; ReturnBtn itself does not).
        Btn("ReturnBtn", home.transform, drag.ReturnBtn).onClick.AddListener(() => g.m_MainBgObj.SetActive(true));
        GameObject swim = Go("SwimmingFish", home.transform);
        swim.AddComponent<UI_FishHomeFreeMove>().Fish = Img("Fish", swim.transform, "HomeFish").transform;

        // The opened fish's description, shared by every cell.
        GameObject about = Go("FishDataPanel", home.transform, false);
        drag.m_FishDataPanel = about;
        Btn("CloseBtn", about.transform, drag.ClickClose);

        // A cell: child 0 the fish, child 1 the red dot (StartLoadAB takes it from there); a tap opens it.
        GameObject cell = Prefab("UI_FishHomeData");
        UI_FishHomeData data = cell.AddComponent<UI_FishHomeData>();
        cell.AddComponent<Image>();
        cell.AddComponent<Button>().onClick.AddListener(data.ClickFish);
        data.SelfImage = Img("Fish", cell.transform);
        data.m_NewRed = Go("NewRed", cell.transform, false);
        data.m_Tanhao = Go("SpecialMark", cell.transform, false);
        data.DirctionBg = about;
        data.m_FishImage = Img("FishImage", about.transform);
        data.m_NameText = Txt("FishName", about.transform);
        data.m_SpecailImage = Img("SpecialFishImage", about.transform);
        creat.FishHomePrefab = data;

        // Christmas: the days, the ten fish and Back over collecting, congratulations (OK, equip, shop) or event over.
        GameObject chri = Go("ChristmasPanel", s.Canvas, false);
        g.m_ChriPanel = chri;
        ChristmasController c = chri.AddComponent<ChristmasController>();
        c.m_HaveDayText = Txt("Days", chri.transform);
        c.m_AllFishObjList = new List<GameObject>();
        c.m_AllFishAnimatorList = new List<Animator>();
        for (int i = 0; i < LimitActivity.FishCount; i++)
        {
            GameObject fish = Img("ChristmasFish" + i, chri.transform, "FishSprite_" + (LimitActivity.FirstFishId + i)).gameObject;
            fish.SetActive(false);
            c.m_AllFishObjList.Add(fish);
            c.m_AllFishAnimatorList.Add(fish.AddComponent<Animator>());
        }
        c.m_ReturnBut = Btn("BackBtn", chri.transform);
        c.m_collectObj = Go("Collect", chri.transform);
        Transform congra = (c.m_CongraObj = Go("Congratulations", chri.transform, false)).transform;
        c.m_OkBtn = Btn("OkBtn", congra);
        c.m_EquipBtn = Btn("EquipBtn", congra);
        c.m_GoShopBtn = Btn("GoShopBtn", congra);
        c.m_SorryObj = Go("EventOver", chri.transform, false);

        // The guide: page 0 points at the fish home, pages 1-4 (with the next button) explain it.
        GameObject guide = Go("ZhiYinPanel", s.Canvas, false);
        g.m_ZhiYinPanel = guide;
        ZhiYinPlayer z = g.m_ZhiYinPlayer = Add<ZhiYinPlayer>("ZhiYinPlayer", guide.transform);
        for (int i = 0; i < 5; i++) z.ZhiYinList.Add(Go("Page" + i, z.transform, false));
        z.BtnPanel = Go("BtnPanel", z.transform, false);
        Btn("NextBtn", z.BtnPanel.transform, z.ClickPanelBtn);
        z.m_Player = Go("GuidePlayer", z.transform, false);
        z.jiantoushouzhi = Go("PointerHint", guide.transform, false);
    }
}
