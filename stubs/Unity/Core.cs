// Stand-in for the Unity engine's static services (Time, Input, Screen, Application, SystemInfo, Debug,
// PlayerPrefs, Resources, SceneManager): a plain replacement that lets the game's scripts run without
// Unity. Settings that a device would give (screen, network, language, ...) are set by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        UpArrow, DownArrow, LeftArrow, RightArrow, F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
    }

    // The host sets the keys and the mouse for the next frame.
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static bool s_MouseDown, s_MouseHeld;
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        /// <summary>
        /// Only button 0 ever reports a press; Unity also reports the right (1) and middle (2)
        /// mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }

        public static void PressKey(KeyCode key) { s_Down.Add(key); }
        public static void PressMouse(Vector3 position) { mousePosition = position; s_MouseDown = true; s_MouseHeld = true; }
        public static void ReleaseMouse() { s_MouseHeld = false; }
        internal static void EndFrame() { s_Down.Clear(); s_MouseDown = false; }
        internal static void Clear() { EndFrame(); s_MouseHeld = false; mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are writable fields with a fixed portrait size, unlike Unity, where the screen
        /// size is read-only and reports the real display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese, English, ChineseSimplified, ChineseTraditional, Unknown }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// The process keeps running: the call logs a line and sets Engine.Quit for the host to
        /// read, while Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); Engine.Quit = true; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Every run reports this same identifier, unlike Unity, which gives one per device.
        /// </summary>
        public static string deviceUniqueIdentifier = "standin-device";
    }

    public static class Debug
    {
        static void Write(string level, object message)
        {
            string line = level + (message == null ? "Null" : message.ToString());
            Engine.LogLines.Add(line);
            Console.WriteLine(line);
        }
        public static void Log(object message) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
    }

    // Saved values live in a JSON file; the host names the file (PlayerPrefs.FilePath).
    public static class PlayerPrefs
    {
        static string s_Path;
        static Dictionary<string, JsonElement> s_Values = new Dictionary<string, JsonElement>();

        public static string FilePath
        {
            get { return s_Path; }
            set
            {
                s_Path = value;
                // An empty file (as mktemp makes it) holds no saved values.
                s_Values = value != null && File.Exists(value) && new FileInfo(value).Length > 0
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(value))
                    : new Dictionary<string, JsonElement>();
            }
        }
        static void Put(string key, object v)
        {
            s_Values[key] = JsonSerializer.SerializeToElement(v);
            // Each set rewrites the whole file at once, whereas Unity keeps changes in memory
            // until Save is called or the application quits.
            if (s_Path != null) File.WriteAllText(s_Path, JsonSerializer.Serialize(s_Values));
        }
        static bool Get(string key, JsonValueKind kind, out JsonElement e) { return s_Values.TryGetValue(key, out e) && e.ValueKind == kind; }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, JsonValueKind.Number, out var e) && e.TryGetInt32(out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Get(key, JsonValueKind.String, out var e) ? e.GetString() : defaultValue; }
        public static void SetInt(string key, int value) { Put(key, value); }
        public static void SetString(string key, string value) { Put(key, value); }
        public static IEnumerable<KeyValuePair<string, string>> All()
        {
            foreach (var kv in s_Values) yield return new KeyValuePair<string, string>(kv.Key, kv.Value.ToString());
        }
    }

    // Tables are JSON files in Resources/ beside the game; a field naming an engine asset holds its name.
    public static class Resources
    {
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)))
            {
                string file = Path.Combine(Folder, path + ".json");
                if (!File.Exists(file)) return null;
                var table = (T)ReadValue(typeof(T), JsonNode.Parse(File.ReadAllText(file)));
                table.name = path;
                return table;
            }
            return (T)Asset(typeof(T), path);
        }

        // A registered prefab or asset of that name, else a blank placeholder.
        internal static Object Asset(Type type, string name)
        {
            if (name == null) return null;
            Object o = Engine.FindAsset<Object>(name);
            if (o != null && type.IsInstanceOfType(o)) return o;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            // A name with no registered asset gives a new blank object or placeholder instead of
            // null, which Unity's Resources.Load returns when nothing is at the path.
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var blank = Engine.MakeAsset(new GameObject(name));
                Engine.RegisterAsset(name, blank);
                return type == typeof(GameObject) ? blank : blank.AddComponent(type);
            }
            var placeholder = (Object)Activator.CreateInstance(type, true);
            placeholder.name = name;
            return placeholder;
        }

        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() }
        };

        static object ReadValue(Type type, JsonNode node)
        {
            if (node == null) return null;
            if (typeof(Object).IsAssignableFrom(type) && !typeof(ScriptableObject).IsAssignableFrom(type))
                return Asset(type, node.GetValue<string>());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (JsonNode item in node.AsArray()) list.Add(ReadValue(type.GetGenericArguments()[0], item));
                return list;
            }
            if (type.IsArray)
            {
                JsonArray arr = node.AsArray();
                Array a = Array.CreateInstance(type.GetElementType(), arr.Count);
                for (int i = 0; i < arr.Count; i++) a.SetValue(ReadValue(type.GetElementType(), arr[i]), i);
                return a;
            }
            if (type.IsClass && type != typeof(string))
            {
                object obj = Activator.CreateInstance(type, true);
                foreach (var kv in node.AsObject())
                {
                    FieldInfo f = type.GetField(kv.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (f == null) throw new InvalidDataException(type.Name + " has no field " + kv.Key);
                    f.SetValue(obj, ReadValue(f.FieldType, kv.Value));
                }
                return obj;
            }
            return node.Deserialize(type, s_Options);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation : YieldInstruction { }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        /// <summary>
        /// The scene switches at the end of the current Step just as with LoadScene, and the
        /// returned operation carries no progress or done state, unlike Unity's.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { Engine.LoadScene(sceneName); return new AsyncOperation(); }
    }
}
