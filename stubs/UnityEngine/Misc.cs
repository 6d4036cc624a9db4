// Stand-in for the rest of Unity's engine API the game uses (not Unity's code): time, input, screen, camera, log, prefs, JSON, renderers, audio, animator, assets, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime => 1 / 60f * timeScale;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int fingerId;
    }

    /// <summary>Touches come from Host.Touch; mouse button 0 follows the first touch.</summary>
    public static class Input
    {
        internal static Vector2[] pending = new Vector2[0];
        static Touch[] touches = new Touch[0];
        static bool held, wasHeld;
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;

        /// <summary>Turns the host's finger positions into this frame's touches; a lifted finger shows as Ended for one frame.</summary>
        internal static void NextFrame()
        {
            var live = touches.Where(t => t.phase != TouchPhase.Ended).ToArray();
            var next = new List<Touch>();
            for (var i = 0; i < pending.Length; i++)
            {
                if (i < live.Length)
                {
                    var d = pending[i] - live[i].position;
                    next.Add(new Touch { fingerId = live[i].fingerId, position = pending[i], deltaPosition = d, phase = d == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved });
                    continue;
                }
                var id = 0;
                while (next.Any(t => t.fingerId == id) || live.Any(t => t.fingerId == id)) id++;
                next.Add(new Touch { fingerId = id, position = pending[i], phase = TouchPhase.Began });
            }
            for (var i = pending.Length; i < live.Length; i++) next.Add(new Touch { fingerId = live[i].fingerId, position = live[i].position, phase = TouchPhase.Ended });
            touches = next.ToArray();
            wasHeld = held;
            held = touches.Length > 0 && touches[0].phase != TouchPhase.Ended;
            if (touches.Length > 0) mousePosition = touches[0].position;
        }

        internal static void Reset()
        {
            pending = new Vector2[0];
            touches = new Touch[0];
            held = wasHeld = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>Orthographic, looking down +z without rotation.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main => FrameLoop.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var p = transform.position;
            return new Vector3(p.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2 * orthographicSize, p.z + v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log(message == null ? "Null" : message.ToString());
    }

    /// <summary>In memory.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void DeleteAll() => values.Clear();

        /// <summary>A string that parses as an int counts too.</summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            values.TryGetValue(key, out var v);
            if (v is int i) return i;
            return v is string s && int.TryParse(s, out var p) ? p : defaultValue;
        }
    }

    /// <summary>Public fields, through System.Text.Json.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    /// <summary>Bounds: a size (1x1 by default) around the position, times the lossy scale.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Vector2 size = Vector2.one;
        public Material material = new Material();

        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y), 0));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
        internal override void OnCloned() => points = (Vector3[])points.Clone();
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    /// <summary>The speaker's stand-in: playing a clip logs its name.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Host.Log("[sound] " + clip?.name);
    }

    /// <summary>Keeps the parameters set on it, readable for printing.</summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, object> Parameters { get; private set; } = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => Parameters[name] = value;
        public void SetTrigger(string name) => Parameters[name] = "trigger";
        internal override void OnCloned() => Parameters = new Dictionary<string, object>(Parameters);
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    /// <summary>LoadScene takes effect at the end of the frame (Host.Frame).</summary>
    public static class SceneManager
    {
        internal static string active = "", pending;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;
        internal static void Loaded() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
    }
}
