using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The example host: registers a builder for each scene the game loads, builds the first one, runs the
// engine stand-in's loop and carries out the player's typed commands.
public static class Host
{
    public class Settings
    {
        public string FirstScene = "Loading";
        public string PrefsFile = "playerprefs.json";
        public string SurveyIp = "127.0.0.1";
        public int SurveyPort = 9100;
        public bool AdFill = true;
        public bool Network = true;
        public int ScreenWidth = 1080, ScreenHeight = 1920;
        public SystemLanguage Language = SystemLanguage.English;
        public int Seed = 1;

        public static Settings FromArgs(string[] args)
        {
            var s = new Settings();
            var values = new Dictionary<string, string>();
            // Environment variables are read first and command-line pairs second, so an argument
            // overrides a variable with the same key; FISH_SURVEY_PORT becomes the key
            // "survey_port".
            foreach (System.Collections.DictionaryEntry e in Environment.GetEnvironmentVariables())
                if (((string)e.Key).StartsWith("FISH_")) values[((string)e.Key).Substring(5).ToLowerInvariant()] = (string)e.Value;
            // Arguments are taken two at a time, so "--seed 7" gives key "seed" and value "7"; a
            // trailing argument without a value is ignored.
            for (int i = 0; i + 1 < args.Length; i += 2) values[args[i].TrimStart('-').ToLowerInvariant()] = args[i + 1];
            // Keys that no case matches are skipped without an error.
            foreach (var kv in values)
            {
                switch (kv.Key)
                {
                    case "scene": s.FirstScene = kv.Value; break;
                    case "prefs": s.PrefsFile = kv.Value; break;
                    case "survey_ip": case "survey-ip": s.SurveyIp = kv.Value; break;
                    // int.Parse throws on a non-numeric value, which stops startup.
                    case "survey_port": case "survey-port": s.SurveyPort = int.Parse(kv.Value); break;
                    // Only the exact value "off" disables ad fill; any other value, including
                    // "OFF", turns it on.
                    case "ad_fill": case "ad-fill": s.AdFill = kv.Value != "off"; break;
                    case "network": s.Network = kv.Value != "off"; break;
                    case "screen":
                        // "720x1280" gives 720 and 1280; a value with no 'x' leaves wh with one
                        // element, and reading wh[1] throws.
                        string[] wh = kv.Value.Split('x');
                        s.ScreenWidth = int.Parse(wh[0]); s.ScreenHeight = int.Parse(wh[1]);
                        break;
                    // The name is matched ignoring case, so "french" parses; a name that is not in
                    // the enum throws.
                    case "language": s.Language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), kv.Value, true); break;
                    case "seed": s.Seed = int.Parse(kv.Value); break;
                }
            }
            return s;
        }
    }

    // A fresh start of the game, as a new process would be: statics of the hub and engine are new.
    public static void Start(Settings s)
    {
        Engine.Reset();
        ResetStatics();
        // A new event hub replaces the shared Instance, so handlers attached to the previous hub
        // are no longer reached through it.
        SystemCommonEvent.Instance = new SystemCommonEvent();
        PlayerPrefs.FilePath = s.PrefsFile;
        GameClient.sm_serIp = s.SurveyIp;
        GameClient.sm_serPort = s.SurveyPort;
        Simpleton.Simpleton.Fill = s.AdFill;
        Application.internetReachability = s.Network ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        Application.systemLanguage = s.Language;
        Screen.width = s.ScreenWidth; Screen.height = s.ScreenHeight;
        UnityEngine.Random.InitState(s.Seed);
        // The hook is set before StartScene so that the first scene built also gets its
        // placeholders.
        Engine.SceneBuilt = Placeholders.Fill;
        // Builders must be registered before StartScene looks up the first scene by name.
        Scenes.Register();
        Engine.StartScene(s.FirstScene);
    }

    // A new process starts the game's static values (PlayerAccountDB's caches, flags kept in memory) afresh.
    static List<KeyValuePair<FieldInfo, object>> s_Statics;
    static void ResetStatics()
    {
        // The snapshot is taken only on the first call, and those values become the baseline that
        // every later call restores. Only value-typed and string statics are kept; const and
        // readonly fields are skipped, and so are open generic types, whose fields cannot be read
        // without type arguments.
        if (s_Statics == null)
        {
            s_Statics = new List<KeyValuePair<FieldInfo, object>>();
            foreach (Type t in typeof(PlayerAccountDB).Assembly.GetTypes())
                if (!(t.Namespace ?? "").StartsWith("UnityEngine") && !t.ContainsGenericParameters)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.IsLiteral && !f.IsInitOnly && (f.FieldType.IsValueType || f.FieldType == typeof(string)))
                            s_Statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
        }
        foreach (var kv in s_Statics) kv.Key.SetValue(null, kv.Value);
    }

    public static string Command(string line)
    {
        // Runs of spaces split the line into words; a blank line or one starting with '#' does
        // nothing. A null return means success, and Main prints only non-empty results.
        string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return null;
        switch (p[0])
        {
            // The argument is parsed with F, so "wait 2.5" calls Engine.Run(2.5f) in any locale.
            case "wait": Engine.Run(F(p[1])); return null;
            case "click": return Click(p[1]) ? null : "no active button " + p[1];
            // The key name is matched ignoring case, so "key escape" finds KeyCode.Escape.
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); Engine.Step(); return null;
            case "drag": return Drag(p[1], F(p[2]), F(p[3])) ? null : "nothing to drag at " + p[1];
            case "press": Input.PressMouse(new Vector3(F(p[1]), F(p[2]), 0)); Engine.Step(); return null;
            case "move": Input.mousePosition = new Vector3(F(p[1]), F(p[2]), 0); Engine.Step(); return null;
            case "release": Input.ReleaseMouse(); Engine.Step(); return null;
            // Pause and resume only send the message to all objects and do not step the engine.
            case "pause": Engine.SendToAll("OnApplicationPause", true); return null;
            case "resume": Engine.SendToAll("OnApplicationPause", false); return null;
            case "scene": UnityEngine.SceneManagement.SceneManager.LoadScene(p[1]); Engine.Step(); return null;
            case "select": return Select(p[1], int.Parse(p[2])) ? null : "no active dropdown " + p[1];
            case "show": return Show();
            case "prefs": return Prefs();
            default: return "unknown command " + p[0];
        }
    }
    /// <summary>
    /// InvariantCulture makes "0.5" parse the same way whatever the machine's locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // The active object with that name, or whose path ends with it ("Panel/Button").
    public static GameObject Find(string nameOrPath, Predicate<GameObject> fit = null)
    {
        // The first match in depth-first order wins. "Panel/Button" matches "Canvas/Panel/Button"
        // but not "Canvas/MyPanel/Button", because the suffix must follow a '/'.
        foreach (GameObject go in Active())
            if ((Path(go) == nameOrPath || Path(go).EndsWith("/" + nameOrPath)) && (fit == null || fit(go))) return go;
        return null;
    }

    public static bool Click(string name)
    {
        // A button that is inactive or disabled is never clicked, and the caller gets false.
        GameObject go = Find(name, g => g.GetComponent<Button>() != null && g.GetComponent<Button>().isActiveAndEnabled);
        if (go == null) return false;
        go.GetComponent<Button>().Click();
        Engine.Step();
        return true;
    }

    // A pick from a dropdown's list: its value changes and its value-changed event fires.
    public static bool Select(string name, int index)
    {
        GameObject go = Find(name, g => g.GetComponent<Dropdown>() != null && g.GetComponent<Dropdown>().isActiveAndEnabled);
        if (go == null) return false;
        go.GetComponent<Dropdown>().value = index;
        Engine.Step();
        return true;
    }

    // A finger drag: begin, ten steps a frame apart, end; the mouse position follows.
    public static bool Drag(string name, float dx, float dy)
    {
        // Only an IDragHandler is required; begin and end handlers are called only if the object
        // has them.
        GameObject go = Find(name, g => g.GetComponent<IDragHandler>() != null);
        if (go == null) return false;
        var data = new PointerEventData();
        data.pointerCurrentRaycast.gameObject = go;
        data.pointerPressRaycast.gameObject = go;
        // The drag always starts at the centre of the screen, wherever the object is.
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.mousePosition = start;
        foreach (IBeginDragHandler h in go.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(data);
        // With dx = 100, the mouse moves to +10, +20 … +100, and each step reports a delta of 10.
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = start + new Vector3(dx * i / 10, dy * i / 10, 0);
            data.delta = new Vector2(dx / 10, dy / 10);
            data.position = Input.mousePosition;
            foreach (IDragHandler h in go.GetComponents<IDragHandler>()) h.OnDrag(data);
            Engine.Step();
        }
        foreach (IEndDragHandler h in go.GetComponents<IEndDragHandler>()) h.OnEndDrag(data);
        Engine.Step();
        return true;
    }

    public static IEnumerable<GameObject> Active()
    {
        // A new list is built on each call, so it is a snapshot and not a live view.
        var list = new List<GameObject>();
        foreach (GameObject root in Engine.Roots()) Collect(root, list);
        return list;
    }
    static void Collect(GameObject go, List<GameObject> list)
    {
        // An inactive object is skipped along with its whole subtree.
        if (!go.activeInHierarchy) return;
        list.Add(go);
        for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, list);
    }
    public static string Path(GameObject go)
    {
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    // What is on screen: the active objects, their texts, pictures and buttons.
    public static string Show()
    {
        var sb = new StringBuilder("scene " + Engine.ActiveScene + "\n");
        foreach (GameObject go in Active())
        {
            // "Canvas/Game/Coins" has three parts, giving depth 2 and an indent of four spaces.
            int depth = Path(go).Split('/').Length - 1;
            sb.Append(' ', depth * 2).Append(go.name);
            Text t = go.GetComponent<Text>();
            // Newlines are escaped so that each object stays on one output line.
            if (t != null && t.enabled && t.text != "") sb.Append(" \"").Append(t.text.Replace("\n", "\\n")).Append('"');
            // Character positions are listed only when a BaseMeshEffect component is present and
            // the text has a mesh.
            if (t != null && t.enabled && t.mesh != null && go.GetComponent<BaseMeshEffect>() != null) sb.Append(CharacterPositions(t));
            Image img = go.GetComponent<Image>();
            if (img != null && img.enabled && img.sprite != null) sb.Append(" [").Append(img.sprite.name).Append(']');
            AudioSource a = go.GetComponent<AudioSource>();
            if (a != null)
                sb.Append(" (audio ").Append(a.enabled ? "on" : "off").Append(", volume ").Append(a.volume.ToString(CultureInfo.InvariantCulture))
                  .Append(", played ").Append(a.LastPlayed != null ? a.LastPlayed.name : "nothing").Append(')');
            Button b = go.GetComponent<Button>();
            if (b != null && b.enabled) sb.Append(" <button>");
            sb.Append('\n');
        }
        return sb.ToString().TrimEnd();
    }

    // Where a text's characters stand after its mesh effects: each line's left edges, lines split by " / ".
    static string CharacterPositions(Text t)
    {
        var sb = new StringBuilder(" x:");
        var v = new UIVertex();
        // Each character uses four vertices, so character c starts at vertex c*4; the loop stops
        // once the mesh has no vertex for c.
        for (int c = 0; c < t.text.Length && c * 4 < t.mesh.currentVertCount; c++)
        {
            // A newline prints " /"; its own index c*4 is skipped, and the next character still
            // reads at its own c*4.
            if (t.text[c] == '\n') { sb.Append(" /"); continue; }
            t.mesh.PopulateUIVertex(ref v, c * 4);
            sb.Append(' ').Append(v.position.x.ToString(CultureInfo.InvariantCulture));
        }
        return sb.ToString();
    }

    public static string Prefs()
    {
        var sb = new StringBuilder();
        // Each preference is printed as one "key = value" line, and the final newline is trimmed.
        foreach (var kv in PlayerPrefs.All()) sb.Append(kv.Key).Append(" = ").Append(kv.Value).Append('\n');
        return sb.ToString().TrimEnd();
    }
}
