using UnityEngine;
using UnityEngine.UI;

// Level_Shop's task panels: daily tasks and achievements (ControllerTaskPanel), the level task line on the
// main screen and the level list (Panel_SelectLevel), open at the start when built as Level_SelectLevel.
public static partial class Scenes
{
    static partial void ShopTaskPanels(ShopScene s)
    {
        UI_GameController g = s.Game;
        GameObject list = LevelList(s);
        // The level task line; tapping it opens the level list (ClickReturn undoes this).
        Button levelBtn = Btn("LevelBtn", s.Ui, () => { list.SetActive(true); g.m_MainBgObj.SetActive(false); });
        s.Managers.GetComponent<GameConTask>().m_TaskText = Txt("TaskText", levelBtn.transform);
        if (s.LevelListOpen) g.m_MainBgObj.SetActive(false);

        // The task panel: a slot per row (day title, 3 daily tasks, achievements title, 12 achievements).
        GameObject panel = Go("TaskPanel", s.Canvas, false);
        g.m_TaskPanel = panel;
        Transform p = panel.transform;
        ControllerTaskPanel tp = panel.AddComponent<ControllerTaskPanel>();
        tp.m_TaskPanel = p;
        tp.m_AllCoinText = Txt("AllCoins", p);
        Btn("CloseBtn", p, () => panel.SetActive(false));
        tp.m_getAllAwardObj = Go("GetAll", p);
        tp.m_getAllClickBtn = Btn("GetAllBtn", tp.m_getAllAwardObj.transform);
        Transform content = Go("Content", p).transform;
        tp.m_ItemPansentTransformList = new System.Collections.Generic.List<Transform>();
        for (int i = 0; i < 17; i++) tp.m_ItemPansentTransformList.Add(Go("Slot" + i, content).transform);
        tp.m_dayTitle = Txt("DailyTasks", content, "Daily tasks").transform;
        tp.m_achiveTitle = Txt("Achievements", content, "Achievements").transform;
        tp.m_CoinAnimator = Prefab("TaskCoin").AddComponent<Animator>();
        // The one claim dialog of the panel and every item (its own Awake listens to its button).
        GameObject dialog = Go("GotTaskAward", p, false);
        GotTaskAward award = dialog.AddComponent<GotTaskAward>();
        award.m_CoinText = Txt("AwardCoins", dialog.transform);
        award.m_GetButton = Btn("GetBtn", dialog.transform);
        tp.m_GotTaskAward = award;
        tp.m_AddCoinPanel = dialog;

        for (int i = 0; i < 3; i++)
        {
            DayTaskItem d = Add<DayTaskItem>("DayTask" + i, content);
            d.dayTaskIndex = i;
            Transform t = d.transform;
            d.m_TastDirctionText = Txt("Direction", t);
            d.m_SliderText = Txt("Progress", t);
            d.m_awardCoinText = Txt("Award", t);
            d.m_DrawButton = Btn("GetBtn", t);
            d.m_CanGetImageObj = d.m_DrawButton.gameObject;
            d.m_NotFinishImageObj = Go("NotFinish", t);
            d.m_AllCoinText = tp.m_AllCoinText;
            d.m_AddCoinPanel = dialog;
            d.m_GotTaskAward = award;
            d.m_DayTaskText = tp.m_dayTitle.gameObject;
            d.m_CoinAnimator = tp.m_CoinAnimator;
            d.m_TaskPanel = p;
        }
        for (int id = 1; id <= 12; id++)
        {
            AchiveTaskItem a = Add<AchiveTaskItem>("Achieve" + id, content);
            a.SelfId = id;
            Transform t = a.transform;
            a.m_TastDirctionText = Txt("Direction", t);
            a.m_SliderText = Txt("Progress", t);
            a.m_awardCoinText = Txt("Award", t);
            a.m_DrawButton = Btn("GetBtn", t);
            a.m_CanGetImageObj = a.m_DrawButton.gameObject;
            a.m_NotFinishImageObj = Go("NotFinish", t);
            a.m_AllCoinText = tp.m_AllCoinText;
            a.m_AddCoinPanel = dialog;
            a.m_GotTaskAward = award;
            a.m_DayTaskText = tp.m_achiveTitle.gameObject;
            a.m_CoinAnimator = tp.m_CoinAnimator;
            a.m_TaskPanel = p;
            // Claim-all counts finished tasks, then refreshes the "claim task rewards" achievement.
            if (a.SelfId == 6) tp.m_FinishTaskItem = a;
        }
    }

    // The level list: one SelectLevelCell per level 1..14, made from the cell prefab, on a scroll area.
    static GameObject LevelList(ShopScene s)
    {
        GameObject list = Go("Panel_SelectLevel", s.Canvas, s.LevelListOpen);
        Panel_SelectLevel sl = list.AddComponent<Panel_SelectLevel>();
        Btn("ReturnBtn", list.transform, sl.ClickReturn);
        Btn("MainPageBtn", list.transform, sl.OnClick_BackMainPage);
        sl.RowBgTransform = Go("RowBg", list.transform).transform;
        sl.cellLevelPrefabParent_1 = Go("Cells", sl.RowBgTransform).transform;
        GameObject cell = Prefab("SelectLevelCell");
        SelectLevelCell c = cell.AddComponent<SelectLevelCell>();
        Transform t = cell.transform;
        c.m_idText = Txt("Id", t);
        c.m_TastDirction = Txt("Direction", t);
        c.m_CoinText = Txt("Coin", Btn("AwardBtn", t, c.ClickGetAward).transform);
        c.m_CanGetImageObj = Go("CanGet", t);
        c.m_Coin2Text = Txt("Coin", c.m_CanGetImageObj.transform);
        c.m_GotImageObj = Go("Got", t);
        c.m_NotFinishImageObj = Go("NotFinish", t);
        c.m_ProgressObj = Go("Progress", t);
        c.m_proPst = Rect(c.m_ProgressObj, 300, 40);
        c.m_firtImage = Img("FirstFish", c.m_proPst);
        c.m_SecoendImage = Img("SecondFish", c.m_proPst);
        c.m_ProgressText1 = Txt("Progress1", c.m_proPst);
        c.m_ProgressText2 = Txt("Progress2", c.m_proPst);
        sl.cellLevelPrefab = sl.cell720Prefab = sl.cell960Prefab = c;
        return list;
    }
}
