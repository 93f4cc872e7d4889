using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// MainScene: the running game's parts that this code holds.
public static partial class Scenes
{
    static void BuildMainScene()
    {
        Add<LoadGameConfigDB>("LoadGameConfigDB");
        Add<LoadPlayerPrafabs>("LoadPlayerPrafabs");
        Add<VoiceContorller>("VoiceContorller");
        Add<BgMusicController>("BgMusicController");
        Add<QuitGame>("QuitGame");

        // The play field: one world unit is one screen pixel around the camera.
        Transform game = Go("Game").transform;
        GameObject cam = Go("Main Camera", game);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<ControllerCameraCollider>();
        Rect(cam, 1080, 1920);
        cam.AddComponent<BoxCollider2D>();

        var rabbit = Add<SkeletonAnimation>("Rabbit", game);
        rabbit.gameObject.AddComponent<PlayAnimRabbit>().attackAnimation1 = "daiji";
        Add<GameElement>("GameElement", game).Player = rabbit.transform;

        // The exit slots: the wall (second child) gives way to the exit effect.
        var exit = Add<SetExit>("SetExit", game);
        exit.PowerEffect = Prefab("TX_TaoShengMen");
        exit.PowerEffect.AddComponent<Image>().sprite = new Sprite { name = "TaoShengMen" };
        for (int i = 0; i < 4; i++)
        {
            Transform slot = Go("Exit_" + i, exit.transform).transform;
            Img("Frame", slot, "ExitFrame");
            Img("Wall", slot, "ExitWall");
            exit.PowerList.Add(slot);
        }

        // The power net: each slot holds a piece but the last, the gap the effect moves through.
        var power = Add<PowerController>("PowerController", game);
        for (int i = 0; i < power.PowerEffectCount; i++)
        {
            Transform slot = Go("Power_" + i, power.transform).transform;
            slot.localPosition = new Vector3(-400 + i * 100, -600, 0);
            Img("Base", slot, "PowerBase");
            if (i < power.PowerEffectCount - 1) Img("Power", slot, "Power");
            power.PowerList.Add(slot);
        }

        // Swimming fish: the free fish swim past the screen edges, so the camera hides and shows them.
        Transform fish = Go("FishLayer", game).transform;
        FreeFish(fish, "FreeFish", 0, false).gameObject.AddComponent<Image>().sprite = new Sprite { name = "Fish_1" };
        FreeFish(fish, "FreeFishSkeleton", 400, true).gameObject.AddComponent<SkeletonGraphic>();
        var menu = Img("MenuFish", fish, "Fish_2").gameObject.AddComponent<FishFreeMove>();
        menu.Fish = menu.transform;
        menu.transform.localPosition = new Vector3(0, 200, 0);
        var home = Add<UI_FishHomeFreeMove>("HomeFish", fish);
        home.transform.localPosition = new Vector3(0, -200, 0);
        home.Fish = Img("Fish", home.transform, "Fish_3").transform;
        Image hook = Img("YuGou", game, "Gou");
        hook.tag = "YuGou";
        hook.transform.localPosition = new Vector3(0, 700, 0);
        Rect(hook.gameObject, 60, 100);
        hook.gameObject.AddComponent<BoxCollider2D>();

        // The guide page, dragged up and down, and the main page it returns to.
        Transform ui = Go("UI").transform;
        var page = Add<UI_GamePage>("UI_GamePage", ui);
        page.ShowPanel = Go("GamePanel", ui, false);
        Txt("Title", page.ShowPanel.transform, "Running Fish");
        GameObject guide = Go("ZhiNanPanel", ui);
        page.ZhiNanAnimator = guide.AddComponent<Animator>();
        var drag = Add<UI_DragElementDirction>("DragBg", guide.transform);
        drag.ZhiNanObj = drag.ZhiNanPanel = guide;
        drag.SetBgObj = Go("SetBg", ui, false);
        drag.BgMove = Rect(Go("BgMove", drag.transform), 1080, 2400);
        drag.BgMove.localPosition = new Vector3(0, 151, 0);
        // The guide's text, its letters spread by a TextSpacing.
        Txt("Guide", drag.BgMove, "Guide\nDrag the page up and down").gameObject.AddComponent<TextSpacing>()._textSpacing = 4;
        Btn("TuiChu", guide.transform, drag.TuiChuClick);
        Btn("ShouYeTuiChu", guide.transform, drag.ShouYeTuiChuClick);
    }

    static ControllerFreeFish FreeFish(Transform parent, string name, float y, bool right)
    {
        var f = Add<ControllerFreeFish>(name, parent);
        f.LeftMax = -800; f.RightMax = 800; f.speed = 200; f.IsRight = right;
        f.transform.localPosition = new Vector3(0, y, 0);
        if (right) f.transform.localEulerAngles = new Vector3(0, 180, 0);
        Rect(f.gameObject, 100, 60);
        f.gameObject.AddComponent<BoxCollider2D>();
        return f;
    }
}
