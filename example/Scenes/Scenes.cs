using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The scene builders: each creates what the scene would hold in Unity, wires the references and button
// listeners, and builds the prefabs the game instantiates.
public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Loading", BuildLoading);
        Engine.RegisterScene("Level_Shop", () => BuildLevelShop(false));
        Engine.RegisterScene("Level_SelectLevel", () => BuildLevelShop(true));
        Engine.RegisterScene("Level_01", BuildLevel01);
        Engine.RegisterScene("MainScene", BuildMainScene);
        Engine.RegisterScene("GameOver", BuildGameOver);
        RegisterFishPrefabs();
    }

    static void BuildLoading()
    {
        Go("LoadShopScene").AddComponent<LoadShopScene>();
        Txt("Loading", null, "Loading...");
    }

    // ---- small builders ----
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }
    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }
    public static Text Txt(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }
    public static Image Img(string name, Transform parent, string sprite = null)
    {
        Image i = Add<Image>(name, parent);
        if (sprite != null) i.sprite = new Sprite { name = sprite };
        return i;
    }
    public static Button Btn(string name, Transform parent, UnityAction onClick = null)
    {
        Button b = Add<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }
    // A prefab: built like a scene object, kept out of the scene; Instantiate makes the live copies.
    public static GameObject Prefab(string name)
    {
        return Engine.MakeAsset(new GameObject(name));
    }
    public static RectTransform Rect(GameObject go, float w, float h)
    {
        var rt = (RectTransform)go.transform;
        rt.sizeDelta = new Vector2(w, h);
        return rt;
    }
}
