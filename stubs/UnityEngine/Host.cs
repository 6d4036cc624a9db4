// Stand-in for Unity's player loop (not Unity's code): the stand-in-only Host API and frame loop, doing what the Unity editor/player does for the game.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host's handle on the engine (frames, assets, touches, layers, scenes, log).</summary>
    public static class Host
    {
        public static Action<string> SceneBuilder;
        public static Action<string> Log = Console.WriteLine;

        public static void Frame() => FrameLoop.Frame();

        /// <summary>A new off-scene root (a prefab): no messages, not found by Find.</summary>
        public static GameObject Asset(string name) => new GameObject(name) { asset = true };

        public static void Register(string path, params Object[] assets) => Resources.assets[path] = assets;
        public static void Touch(params Vector2[] screenPositions) => Input.pending = screenPositions;
        public static void DeclareLayer(string name, int index) => LayerMask.names[name] = index;
        public static List<GameObject> Roots => FrameLoop.objects.Where(g => g.transform._parent is null && g.InScene).ToList();

        /// <summary>Drops every object and asset without messages; clears touches and prefs; time scale 1; no active scene.</summary>
        public static void Reset()
        {
            foreach (var g in FrameLoop.objects)
            {
                g.destroyed = true;
                foreach (var c in g.comps) c.destroyed = true;
            }
            FrameLoop.objects.Clear();
            FrameLoop.destroyQueue.Clear();
            Resources.assets.Clear();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            SceneManager.active = "";
            SceneManager.pending = null;
            Physics2D.touching.Clear();
            EventSystem.fallback = null;
        }
    }

    /// <summary>
    /// Stand-in only (the one class besides Host that Unity has no counterpart of): runs a frame — pending
    /// Starts, a physics step, Update, LateUpdate, end-of-frame destroys, a pending scene load — and sends
    /// messages found by name, logging what they throw.
    /// </summary>
    internal static class FrameLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<T> Live<T>() => objects.Where(g => g.InScene && g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>());

        static bool Ready(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.InScene;

        internal static void Frame()
        {
            Time.time += Time.deltaTime;
            Input.NextFrame();
            for (var pass = 0; pass < 10; pass++)
            {
                var starting = Live<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled).ToList();
                if (starting.Count == 0) break;
                foreach (var b in starting)
                {
                    if (b.started || !Ready(b)) continue;
                    b.started = true;
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0) Physics2D.Step(Time.fixedDeltaTime * Time.timeScale);
            foreach (var message in new[] { "Update", "LateUpdate" })
            {
                foreach (var b in Live<MonoBehaviour>().Where(b => b.started).ToList())
                {
                    if (Ready(b)) Send(b, message);
                }
            }
            Flush();
            if (SceneManager.pending != null) LoadScene();
        }

        internal static void Awake(Component c)
        {
            if (!(c is MonoBehaviour) || c.awoken || c.destroyed) return;
            c.awoken = true;
            Send(c, "Awake");
        }

        /// <summary>Calls the named method (private and inherited ones too) if the behaviour has it.</summary>
        internal static void Send(Component c, string message, object arg = null)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return;
            var type = c.GetType();
            if (!methods.TryGetValue((type, message), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == message);
                }
                methods[(type, message)] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        /// <summary>"Exception: Type: message", plus the innermost frame outside System/UnityEngine when short.</summary>
        internal static void LogException(Exception e)
        {
            var at = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("at ") && !l.StartsWith("at System.") && !l.StartsWith("at UnityEngine."));
            if (at != null && at.Contains(" in ")) at = at.Substring(0, at.IndexOf(" in "));
            Host.Log("Exception: " + e.GetType().Name + ": " + e.Message + (at != null && at.Length <= 100 ? " (" + at + ")" : ""));
        }

        internal static void Flush()
        {
            while (destroyQueue.Count > 0)
            {
                var queue = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in queue)
                {
                    if (o.destroyed) continue;
                    if (o is GameObject g) DestroyNow(g);
                    else if (o is Component c && !(c is Transform))
                    {
                        Kill(c);
                        c.gameObject.comps.Remove(c);
                    }
                }
            }
        }

        static void Kill(Component c)
        {
            if (c.awoken) Send(c, "OnDestroy");
            c.destroyed = true;
        }

        static void DestroyNow(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) Kill(c);
            foreach (var t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
            g.destroyed = true;
            objects.Remove(g);
            g.transform._parent?.children.Remove(g.transform);
        }

        /// <summary>Unloads the scene's objects (OnDestroy), then lets the host build the named scene.</summary>
        static void LoadScene()
        {
            var name = SceneManager.pending;
            SceneManager.pending = null;
            foreach (var g in Host.Roots) DestroyNow(g);
            Flush();
            SceneManager.active = name;
            Host.SceneBuilder?.Invoke(name);
            SceneManager.Loaded();
        }
    }
}
