using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// An engine-typed field that a scene builder leaves empty gets a blank placeholder, as missing art
// would: a child object named after the field (with the component the field asks for), or a blank
// sprite, clip or material. Game components are never made up: the builders wire those.
public static class Placeholders
{
    public static void Fill(List<GameObject> roots)
    {
        var seen = new HashSet<GameObject>();
        foreach (GameObject root in roots) FillTree(root, seen);
    }

    static void FillTree(GameObject go, HashSet<GameObject> seen)
    {
        if (!seen.Add(go)) return;
        foreach (Component c in go.GetComponents<Component>()) FillFields(c, seen);
        for (int i = 0; i < go.transform.childCount; i++) FillTree(go.transform.GetChild(i).gameObject, seen);
    }

    static bool EngineType(Type t)
    {
        string ns = t.Namespace ?? "";
        return ns.StartsWith("UnityEngine") || ns.StartsWith("Spine");
    }

    static void FillFields(Component c, HashSet<GameObject> seen)
    {
        for (Type t = c.GetType(); t != null && !EngineType(t); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                Type ft = f.FieldType;
                if (!typeof(UnityEngine.Object).IsAssignableFrom(ft)) { FillList(f.GetValue(c) as System.Collections.IList, seen); continue; }
                var value = (UnityEngine.Object)f.GetValue(c);
                if (value != null) { Follow(value, seen); continue; }
                if (!EngineType(ft)) continue;
                f.SetValue(c, Make(ft, f.Name, c.transform));
            }
        }
    }

    // Prefabs and objects that a field points at get their own empty fields filled too.
    static void FillList(System.Collections.IList list, HashSet<GameObject> seen)
    {
        if (list == null) return;
        foreach (object o in list) if (o is UnityEngine.Object u && u != null) Follow(u, seen);
    }
    static void Follow(UnityEngine.Object value, HashSet<GameObject> seen)
    {
        GameObject go = value as GameObject ?? (value as Component)?.gameObject;
        if (go != null) FillTree(go.transform.root.gameObject, seen);
    }

    public static UnityEngine.Object Make(Type type, string name, Transform parent)
    {
        if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            if (type == typeof(GameObject)) return go;
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            return go.AddComponent(type);
        }
        var blank = (UnityEngine.Object)Activator.CreateInstance(type, true);
        blank.name = name;
        return blank;
    }
}
