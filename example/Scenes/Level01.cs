/*
 * Builds the Level_01 scene. It registers a settings-panel prefab as a named asset, then creates a
 * Managers object that holds the config loader, the voice and event audio wiring and the quit
 * handling. Next come the title screen UI_Game, with its buttons, a hidden copy of the settings
 * panel and the our-games page, and the main page Panel_Level01, with its logo sprites, coin text
 * and id buttons. SettingsPrefab builds that panel's language dropdown, team page and four element
 * rows.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Level_01: the title screen and the main page.
public static partial class Scenes
{
    static void BuildLevel01()
    {
        // The settings panel that Panel_Level01 instantiates (GameUIDataTable.UISetting_Prefab names it).
        GameObject setting = SettingsPrefab();
        // The prefab is registered under its name, "UI_Setting", so that it can be looked up and
        // instantiated by that name.
        Engine.RegisterAsset(setting.name, setting);

        GameObject m = Go("Managers");
        m.AddComponent<LoadGameConfigDB>();
        VoiceContorller voice = m.AddComponent<VoiceContorller>();
        // Voice and HandleSystemCommonEvent hold the same AudioSource, so a sound switch made
        // through the handler affects what the voice plays.
        voice.m_AudioSource = m.AddComponent<AudioSource>();
        HandleSystemCommonEvent handle = m.AddComponent<HandleSystemCommonEvent>();
        handle.AudioSourceSound = voice.m_AudioSource;
        m.AddComponent<QuitGame>();

        // The title screen (before the main page: it sets the language the main page reads).
        UI_Game game = Add<UI_Game>("UI_Game");
        Transform t = game.transform;
        game.m_LogoAnimator = Add<Animator>("LogoAnimator", t);
        Btn("StartGameBtn", t, game.StartGameBtn);
        Btn("ShopBtn", t, game.ClickShopBtn);
        Btn("SetBtn", t, game.ClickSetBtn);
        Btn("OurGameBtn", t, game.ClickOurGameBtn);
        Btn("RankListBtn", t, game.ClickRankListBtn);
        game.Tx = Go("Tx", t);
        // The title screen gets its own hidden copy of the settings prefab, and the registered
        // original is left untouched.
        game.SetPage = Object.Instantiate(setting, t);
        game.SetPage.name = "SetPage";
        game.SetPage.SetActive(false);
        game.OurGamePage = Go("OurGamePage", t, false);
        Txt("OurGames", game.OurGamePage.transform, "Our games");

        // The main page.
        Panel_Level01 p = Add<Panel_Level01>("Panel_Level01");
        p.m_Logo = Img("Logo", p.transform);
        // The two logo sprites carry distinct names, so Show's "[Logo_En]" or "[Logo_Ch]" shows
        // which one was picked.
        p.LogoEn = new Sprite { name = "Logo_En" };
        p.LogoCh = new Sprite { name = "Logo_Ch" };
        p.CoinText = Txt("Coins", p.transform);
        p.m_MainPageEffect = Go("MainPageEffect", p.transform).transform;
        ImageButtonItem("Item1_Start", p.transform, AppConfig.Button_1_StartGame);
        ImageButtonItem("Item2_Settings", p.transform, AppConfig.Button_2_GameSetting);
        ImageButtonItem("Item3_Shop", p.transform, AppConfig.Button_3_Shop);
        p.m_UI_Setting = Go("UI_Setting", p.transform).transform;
    }

    static GameObject SettingsPrefab()
    {
        GameObject root = Prefab("UI_Setting");
        Transform r = root.transform;
        Panel_GameSettings s = root.AddComponent<Panel_GameSettings>();
        Btn("LanguageBtn", r, s.OnClickChangeLuang);
        s.dropdownLan = Add<Dropdown>("dropdownLan", r);
        s.dropdownLan.options.Add(new Dropdown.OptionData("English"));
        s.dropdownLan.options.Add(new Dropdown.OptionData("中文"));
        // On Value Changed → OnClick_OnValueChanged (bound to the panel, so a copy calls its own panel).
        s.dropdownLan.onValueChanged.AddListener((UnityAction<int>)System.Delegate.CreateDelegate(typeof(UnityAction<int>), s,
            typeof(Scenes).GetMethod(nameof(LanguagePicked), System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)));
        Btn("TeamBtn", r, s.SetTeamActive);
        s.TeamPan = Go("TeamPan", r);
        s.teamInfo = s.TeamPan.transform;
        Txt("Team", s.teamInfo, "Team");
        // Four rows are made, with ids 1 to 4, each with a head image, a name and a direction
        // text.
        for (int id = 1; id <= 4; id++)
        {
            SetElementDirction e = Add<SetElementDirction>("Element" + id, r);
            e.id = id;
            e.HeadImage = Img("Head", e.transform);
            e.nameText = Txt("Name", e.transform);
            e.Dirction = Txt("Dirction", e.transform);
        }
        ImageButtonItem("Item5_MainPage", r, AppConfig.Button_5_GoMainPage);
        return root;
    }
    /// <summary>
    /// The picked index is dropped because OnClick_OnValueChanged takes no argument.
    /// </summary>
    static void LanguagePicked(Panel_GameSettings s, int value) { s.OnClick_OnValueChanged(); }

    // A main-page button: a tap sends its id (UI_ImageButtonItem.Btn_OnClick).
    static void ImageButtonItem(string name, Transform parent, int id)
    {
        // The button is created with no handler; the listener is added once the item component
        // exists to receive the click.
        Button b = Btn(name, parent);
        UI_ImageButtonItem item = b.gameObject.AddComponent<UI_ImageButtonItem>();
        item.ButtonID = id;
        b.onClick.AddListener(item.Btn_OnClick);
    }
}
