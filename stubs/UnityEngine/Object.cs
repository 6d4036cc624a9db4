// Stand-in for Unity's object model (not Unity's code): Object, GameObject, Component, Behaviour, MonoBehaviour, Resources, attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    public class Object
    {
        static int count;
        internal readonly int id = ++count;
        internal bool destroyed;
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        static bool Dead(Object o) => o is null || o.destroyed;

        /// <summary>A destroyed object equals null and is false, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (!Dead(obj)) FrameLoop.destroyQueue.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent, false, default, default);

        /// <summary>Deep-copies the hierarchy; component fields are copied shallowly, references into the original point at the copy.</summary>
        static T Clone<T>(T original, Transform parent, bool place, Vector3 position, Quaternion rotation) where T : Object
        {
            if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(src, map);
            copy.name = src.name + "(Clone)";
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            }
            if (place)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            if (parent != null) copy.transform.SetParent(parent, false);
            copy.Wake();
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var d = new GameObject(s.name) { tag = s.tag, layer = s.layer, activeSelf = s.activeSelf };
            map[s] = d;
            if (s.transform is RectTransform sr) d.ReplaceTransform(new RectTransform { sizeDelta = sr.sizeDelta });
            Transform st = s.transform, dt = d.transform;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            map[st] = dt;
            foreach (var c in s.comps.Skip(1)) map[c] = d.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var child in st.children)
            {
                var ct = CopyTree(child.gameObject, map).transform;
                ct._parent = dt;
                dt.children.Add(ct);
            }
            return d;
        }

        static void CopyFields(Component s, Component d, Dictionary<Object, Object> map)
        {
            for (var t = s.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // The copy keeps its own (new, empty) events.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    var v = f.GetValue(s);
                    if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                    f.SetValue(d, v);
                }
            }
            d.OnCloned();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool asset;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;
        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            FrameLoop.objects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        /// <summary>Under an asset root (Host.Asset) an object is off-scene.</summary>
        internal bool InScene
        {
            get
            {
                var t = transform;
                while (!(t._parent is null)) t = t._parent;
                return !t.gameObject.asset && !destroyed;
            }
        }

        public bool activeInHierarchy => activeSelf && (transform._parent is null || transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Wake();
        }

        /// <summary>Awake for each behaviour not yet awoken, once the object is active in the scene.</summary>
        internal void Wake()
        {
            if (InScene && activeInHierarchy) WakeDown();
        }

        void WakeDown()
        {
            if (!activeSelf) return;
            foreach (var c in comps.ToArray()) FrameLoop.Awake(c);
            foreach (var t in transform.children.ToArray()) t.gameObject.WakeDown();
        }

        internal void ReplaceTransform(Transform n)
        {
            var o = transform;
            n.gameObject = this;
            comps[0] = n;
            n.localPosition = o.localPosition;
            n.localRotation = o.localRotation;
            n.localScale = o.localScale;
            n._parent = o._parent;
            if (!(n._parent is null)) n._parent.children[n._parent.children.IndexOf(o)] = n;
            n.children.AddRange(o.children);
            foreach (var c in n.children) c._parent = n;
            o.destroyed = true;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>A UI graphic or a RectTransform gives the object a RectTransform in place of its Transform.</summary>
        public Component AddComponent(Type type)
        {
            if ((type == typeof(RectTransform) || typeof(UI.Graphic).IsAssignableFrom(type)) && !(transform is RectTransform)) ReplaceTransform(new RectTransform());
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = Attach((Component)Activator.CreateInstance(type, true));
            if (InScene && activeInHierarchy) FrameLoop.Awake(c);
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        /// <summary>Depth first; inactive children are skipped unless includeInactive (the object itself is always searched).</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>(comps.OfType<T>());
            foreach (var t in transform.children) list.AddRange(t.gameObject.InChildren<T>(includeInactive));
            return list.ToArray();
        }

        IEnumerable<T> InChildren<T>(bool all) => all || activeSelf ? GetComponentsInChildren<T>(all) : new T[0];

        public bool CompareTag(string tag) => this.tag == tag;

        static IEnumerable<GameObject> Live => FrameLoop.objects.Where(g => g.InScene && g.activeInHierarchy);
        public static GameObject Find(string name) => Live.FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Live.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

        /// <summary>After Instantiate copied the fields: un-share what must not be shared.</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>Gets Awake, Start, Update, LateUpdate, OnDestroy, OnCollisionEnter2D and OnTriggerEnter2D by name.</summary>
    public class MonoBehaviour : Behaviour
    {
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();
        public static T Load<T>(string path) where T : Object => LoadAll<T>(path).FirstOrDefault();
        public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a.FirstOrDefault() : null;
        public static T[] LoadAll<T>(string path) where T : Object => assets.TryGetValue(path, out var a) ? a.OfType<T>().ToArray() : new T[0];
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
