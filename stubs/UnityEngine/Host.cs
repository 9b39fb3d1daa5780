// The host's part, not Unity API: a plain stand-in for Unity's player loop, its scene list and the event delivery the example and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    // The scenes by name, as Unity's build settings list them: each builds its objects.
    public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
    public static readonly List<GameObject> Objects = new List<GameObject>();
    public static string Scene;
    public static bool Running = true;
    internal static readonly List<Object> doomed = new List<Object>();
    internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
    internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
    internal static string pendingScene;

    // Takes an object and its children out of the scene: an asset, for Instantiate only.
    public static GameObject Prefab(GameObject root)
    {
        Objects.Remove(root);
        foreach (Transform child in root.transform.children) Prefab(child.gameObject);
        return root;
    }

    public static void Release(KeyCode key) => released.Add(key);

    public static void Step()
    {
        Time.time += Time.deltaTime;
        foreach (MonoBehaviour script in Scripts()) Run(script, null);
        // FixedUpdate runs exactly once per step here, after Start and before Update; Unity's
        // fixed-rate loop can run it several times or not at all in a frame.
        foreach (MonoBehaviour script in Scripts()) Run(script, "FixedUpdate");
        foreach (MonoBehaviour script in Scripts()) Run(script, "Update");
        foreach (var (owner, routine) in routines.ToArray())
        {
            if (!owner || ((routine.Current as YieldInstruction)?.ready() ?? true) && !routine.MoveNext())
                routines.Remove((owner, routine));
        }
        released.Clear();
        foreach (Object o in doomed) Kill(o);
        doomed.Clear();
        if (pendingScene != null)
        {
            foreach (GameObject g in Objects.ToArray()) if (!g.kept) Kill(g);
            Scene = pendingScene;
            pendingScene = null;
            Debug.Log("Scene " + Scene);
            Scenes[Scene]();
        }
    }

    static MonoBehaviour[] Scripts() => Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

    static void Run(MonoBehaviour script, string method)
    {
        if (!script || !script.enabled) return;
        if (!script.started)
        {
            script.started = true;
            Send(script, "Start", null);
        }
        if (method != null) Send(script, method, null);
    }

    internal static void Send(Component c, string method, object value)
    {
        MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }

    static void Kill(Object o)
    {
        o.destroyed = true;
        if (o is Component c) c.gameObject.components.Remove(c);
        if (o is GameObject g)
        {
            Objects.Remove(g);
            foreach (Component part in g.components) part.destroyed = true;
            foreach (Transform child in g.transform.children) Kill(child.gameObject);
        }
    }
}
