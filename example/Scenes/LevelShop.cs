using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Level_Shop: the fishing game, UI_GameController's scene. The core (camera, canvas, background, line and
// hook, fisherman, main buttons, managers) is built here; each group of panels in its own file.
public static partial class Scenes
{
    // What the parts of the Level_Shop scene share.
    public class ShopScene
    {
        public Transform Canvas, Managers, Ui;
        public UI_GameController Game;
        public BgMove Bg;
        public Gou Gou;
        public bool LevelListOpen;
    }

    // Canvas pixels to world units: a camera of orthographic size 5 sees the screen's 1920 pixels as 10 units.
    public const float CanvasScale = 5f / 960f;

    static void BuildLevelShop(bool levelListOpen)
    {
        var s = new ShopScene { LevelListOpen = levelListOpen };
        BuildShopCore(s);
        ShopRoundPanels(s);
        ShopAdPanels(s);
        ShopTaskPanels(s);
        ShopStorePanels(s);
        ShopHomePanels(s);
        ShopSurvey(s);
    }

    static void BuildShopCore(ShopScene s)
    {
        Camera camera = Add<Camera>("Main Camera");
        camera.tag = "MainCamera";
        camera.orthographicSize = 5;
        // The camera's screen-sized trigger: what leaves the view is hidden, what enters is shown (not the hook).
        Rect(camera.gameObject, 1080 * CanvasScale, 1920 * CanvasScale).gameObject.AddComponent<BoxCollider2D>();
        camera.gameObject.AddComponent<ControllerCameraCollider>();
        GameObject canvas = Go("Canvas");
        canvas.transform.localScale = Vector3.one * CanvasScale;
        Rect(canvas, 1080, 1920);
        s.Canvas = canvas.transform;
        s.Managers = Go("Managers").transform;
        Transform m = s.Managers;
        m.gameObject.AddComponent<LoadGameConfigDB>();
        // The effects' source and the music source; the settings switch them (HandleSystemCommonEvent).
        VoiceContorller voice = m.gameObject.AddComponent<VoiceContorller>();
        voice.m_AudioSource = Add<AudioSource>("Sound", m);
        BgMusicController music = m.gameObject.AddComponent<BgMusicController>();
        music.m_AudioSource = Add<AudioSource>("BgMusic", m);
        m.gameObject.AddComponent<UmengAnalytics>();
        m.gameObject.AddComponent<AdmobModeCeShi>();
        m.gameObject.AddComponent<SimpletonDemo>();
        m.gameObject.AddComponent<ControllerCreatFish>();
        ControllerFlyFish flyFish = m.gameObject.AddComponent<ControllerFlyFish>();
        m.gameObject.AddComponent<ControllerDayTask>();
        m.gameObject.AddComponent<ControllerAchiveTask>();
        m.gameObject.AddComponent<LimitActivity>();
        m.gameObject.AddComponent<GameConTask>();
        m.gameObject.AddComponent<UI_UnityAds>();
        m.gameObject.AddComponent<UnityStoreKitMgr>();
        m.gameObject.AddComponent<LoginOut>();
        HandleSystemCommonEvent handle = m.gameObject.AddComponent<HandleSystemCommonEvent>();
        handle.AudioSourceMusic = music.m_AudioSource;
        handle.AudioSourceSound = voice.m_AudioSource;
        m.gameObject.AddComponent<QuitGame>();

        // The sea: the background that scrolls while the line goes down and up.
        GameObject bgRoot = Go("BgPanel", s.Canvas);
        Rect(bgRoot, 1080, 1920);
        RectTransform bg = Rect(Go("Bg", bgRoot.transform), 1080, 8000);
        bg.localPosition = new Vector3(0, 386, 0);
        s.Bg = bgRoot.AddComponent<BgMove>();
        s.Bg.m_bg = bg;
        GameObject box = Img("Box", bg, "Box").gameObject;
        Rect(box, 150, 120);
        box.AddComponent<FishData>().FishId = 90;
        box.AddComponent<BoxCollider2D>();
        box.SetActive(false);
        s.Bg.m_Box = box;
        s.Bg.m_DepthTextObj = Go("DepthPanel", bgRoot.transform, false);
        s.Bg.m_DepthTest = Txt("Depth", s.Bg.m_DepthTextObj.transform);
        s.Bg.m_ShouZhiYinObj = Go("DragHint", bgRoot.transform, false);

        // The game's screen.
        GameObject game = Go("Game", s.Canvas);
        s.Game = game.AddComponent<UI_GameController>();
        UI_GameController g = s.Game;
        g.m_Canvas = s.Canvas;
        g.m_pansentCanvas = s.Canvas;
        g.m_pansentBg = bg;
        g.m_MainBgObj = bgRoot;
        s.Bg.m_UI_GameController = g;
        // The sea's music, the Christmas music (ChangeBgMusic picks one by the event's days) and the deep-water track.
        g.m_audioSourceBG1 = g.m_currentAudioSouceBG = Add<AudioSource>("Music", game.transform);
        g.m_AudioSouceBG2 = Add<AudioSource>("ChristmasMusic", game.transform);
        g.m_AudioSouceBG3 = Add<AudioSource>("DeepMusic", game.transform);
        Btn("TapBackground", game.transform, g.ClickEnegy);
        Transform ui = Go("MainUI", game.transform).transform;
        s.Ui = ui;
        g.m_UIObj = ui.gameObject;
        g.m_CD = Go("CD", game.transform);
        g.m_EnegyImage = Img("PowerBar", game.transform);
        g.m_EnegyImage.fillAmount = 0;
        for (int i = 0; i < 4; i++) g.PowerResultSpriteList.Add(new Sprite { name = "Power" + i });
        g.m_FishCountText = Txt("FishCount", game.transform);
        g.m_FishCountText.gameObject.SetActive(false);
        // The power result (band picture and +30M / +15M / -15M) and the round's coins counting up.
        g.m_PowerImage = Img("PowerResult", game.transform);
        g.m_PowerAnimator = g.m_PowerImage.gameObject.AddComponent<Animator>();
        g.m_text = Txt("PowerText", g.m_PowerImage.transform);
        g.m_getCoinText = Txt("RoundCoins", game.transform);
        g.m_CoinAnimator = g.m_getCoinText.gameObject.AddComponent<Animator>();
        g.m_CurrentCoinText = Txt("Coins", ui);
        Btn("ShopBtn", ui, g.ClickShopBtn);
        Btn("TaskBtn", ui, g.ClickTaskBtn);
        Btn("FishHomeBtn", ui, g.ClickFishHomeBtn);
        g.m_ChriBtn = Btn("ChristmasBtn", ui, g.ClickChriBtn).gameObject;
        g.m_ChriDayText = Txt("ChristmasDays", g.m_ChriBtn.transform);
        g.m_RedPic = Go("FishHomeRedDot", ui);
        g.m_DepthNumText = Txt("DepthValue", ui);
        g.m_NetNumText = Txt("NetValue", ui);
        g.m_LosNumText = Txt("OfflineValue", ui);
        g.Depth_buySetValue = BuyButton("DepthUpgrade", ui, 2, g.ClickAddDepth, out g.m_DepthNeedText);
        g.Net_buySetValue = BuyButton("NetUpgrade", ui, 1, g.ClickAddNet, out g.m_NetNeedText);
        g.Lost_buySetValue = BuyButton("OfflineUpgrade", ui, 3, g.ClickAddLostCoin, out g.m_LostNeedText);
        g.m_CoinPansent = Go("CoinPopups", game.transform).transform;
        g.m_CoinPrefab = CoinPopup("CoinPopup");
        g.m_SpecialFishCoinPrefab = CoinPopup("SpecialCoinPopup");
        g.m_BestFishCoinPrefab = CoinPopup("BestCoinPopup");
        g.currentCoinPrefab = g.m_CoinPrefab;
        // The caught fish hang on its points; it rides on the hook and at the end flies off with them (PictureFly).
        g.m_FishPictureObj = Go("CaughtFishPicture", game.transform);
        g.m_PstFlyAnimator = g.m_FishPictureObj.AddComponent<Animator>();
        g.m_PerfactTx = Go("Perfect", game.transform, false);
        g.m_TXYuPiao = Go("CoinRain", game.transform, false);
        flyFish.m_FlyFish = Go("FlyFish", game.transform, false);

        // The fishermen: 50, 51, 52, each with a child per rod id holding its four poses.
        Transform players = Go("Players", game.transform).transform;
        g.m_Player = Go("NoPlayer", players, false);
        m.gameObject.AddComponent<ControllerPlayerCreat>();
        for (int id = 50; id <= 52; id++)
        {
            GameObject parent = Go("Fisherman" + id, players, false);
            g.PlayerParentList.Add(parent);
            for (int rod = 0; rod <= 14; rod++)
            {
                GameObject holder = Go("Rod" + rod, parent.transform, false);
                var poses = holder.AddComponent<ControllerFishRod>();
                foreach (string pose in new[] { "Idle", "Cast", "PerfectCast", "Catch" })
                    poses.PlayerList.Add(Go(pose, holder.transform, pose == "Idle"));
            }
        }

        // The line and the hook: the rope's end goes 800 below the rope while the line is let out.
        GameObject line = Go("LineAndHook", s.Canvas);
        line.transform.localPosition = new Vector3(0, 840, 0);
        g.m_YuXianAndGou = line;
        GameObject ropeGo = Go("Rope", line.transform);
        Rope rope = ropeGo.AddComponent<Rope>();
        rope.m_line = ropeGo.AddComponent<LineRenderer>();
        rope.m_line.positionCount = 2;
        // Child 0 is the rope's end that goes down with the hook (and is reeled back in); 1 and 2 follow it.
        Transform end = Go("RopeEnd", ropeGo.transform).transform;
        var rp1 = end.gameObject.AddComponent<RopePointToBase>();
        RopePoint last = end.gameObject.AddComponent<RopePoint>();
        Go("RopeMiddle", ropeGo.transform).AddComponent<RopePointToBase>();
        rope.rp = Go("RopeToHook", ropeGo.transform).AddComponent<RopePointToBase>();
        rope.m_firstRp1 = rp1;
        rope.m_tra = end;
        SimplePlayerCtrl ctrl = Go("HookControl", line.transform).AddComponent<SimplePlayerCtrl>();
        // The drag is read through the UI camera, whose world units are screen pixels.
        ctrl.m_cam = Add<Camera>("UICamera", line.transform.parent);
        ctrl.m_lastRP = last;
        ctrl.m_targetTran = end;
        ctrl.m_ShouObj = s.Bg.m_ShouZhiYinObj;
        rope.m_ctrl = ctrl;
        GameObject hook = Img("Hook", end, "Hook").gameObject;
        hook.tag = "YuGou";
        Rect(hook, 120, 120);
        s.Gou = hook.AddComponent<Gou>();
        s.Gou.m_GouBoxCollider = hook.AddComponent<BoxCollider2D>();
        s.Gou.m_GouImage = hook.GetComponent<Image>();
        s.Gou.m_firstRp1 = rp1;
        s.Gou.m_Point = rp1.transform;
        s.Gou.pointPansent = line.transform;
        s.Gou.m_uiPanel = g.m_CoinPansent;
        s.Gou.m_CoinPrefab = g.m_CoinPrefab;
        s.Gou.m_SpecialFishCoinPrefab = g.m_SpecialFishCoinPrefab;
        s.Gou.m_BestFishCoinPrefab = g.m_BestFishCoinPrefab;
        s.Gou.currentCoinPrefab = g.m_CoinPrefab;
        s.Gou.m_GoldSprite = new Sprite { name = "GoldHook" };
        for (int i = 0; i < 3; i++)
        {
            Transform pst = Go("PicturePoint" + i, g.m_FishPictureObj.transform).transform;
            pst.localPosition = new Vector3(i * 40 - 40, -30, 0);
            s.Gou.PicturePstList.Add(pst);
        }
        for (int i = 0; i < 8; i++) s.Gou.TX_TuoWeiList.Add(Go("Trail" + i, hook.transform, false));
        GameObject point = Prefab("RopePoint");
        s.Gou.m_PointPrefab = point.AddComponent<SpRopePoint>();
        rope.m_fishTran = hook.transform;
        g.m_YuGou = hook.transform;

        // Drag the sea sideways to steer the hook.
        DragShopBg drag = bgRoot.AddComponent<DragShopBg>();
        drag.BgPanel = (RectTransform)bgRoot.transform;
        drag.m_UIPanelTra = (RectTransform)canvas.transform;
        drag.gouAndXian = line.transform;
        drag.m_target = end;

    }

    // An upgrade button: BuySetValue shows can-buy / too dear / max / watch an ad (id 1 net, 2 depth, 3 offline).
    static BuySetValue BuyButton(string name, Transform parent, int id, UnityEngine.Events.UnityAction click, out Text needText)
    {
        GameObject go = Go(name, parent);
        BuySetValue b = go.AddComponent<BuySetValue>();
        b.id = id;
        b.m_clickBtn = Btn(name + "Btn", go.transform, click);
        b.m_NeedCoinText = needText = Txt(name + "Cost", go.transform);
        b.m_MaxObj = Go("Max", go.transform, false);
        b.m_AdObj = Go("WatchAd", go.transform, false);
        b.m_coinObj = Go("Cost", go.transform);
        return b;
    }

    // A coin pop-up (ChangeImageToNum shows the amount, the "new" badge and the fish).
    static GameObject CoinPopup(string name)
    {
        GameObject p = Prefab(name);
        ChangeImageToNum c = p.AddComponent<ChangeImageToNum>();
        c.m_DamageText = Txt("Amount", p.transform);
        c.m_NewObj = Go("New", p.transform, false);
        c.m_FishImage = Img("Fish", p.transform);
        return p;
    }

    // The fish of the fish table (registered when the game starts, before any scene loads a table): the swimming fish (FishData, picture, trigger) and the caught-fish picture.
    static void RegisterFishPrefabs()
    {
        foreach (GameFishDataTableInfo info in Resources.Load<GameFishDataTable>("GameFishDataTable").FishDataTable)
        {
            GameObject fish = Prefab("SceneFish_" + info.Id);
            Rect(fish, 150, 80);
            fish.AddComponent<Image>();
            fish.AddComponent<FishData>().FishId = info.Id;
            fish.AddComponent<BoxCollider2D>();
            Engine.RegisterAsset(fish.name, fish);
            GameObject picture = Prefab("Fish_" + info.Id);
            picture.AddComponent<FishPictureSet>();
            Img("Picture", picture.transform);
            Engine.RegisterAsset(picture.name, picture);
        }
    }
}
