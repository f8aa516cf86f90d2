// Stand-in for the Unity engine (not the engine's code): objects, components and their messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool Dead => destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Dead;

        /// <summary>
        /// Only a GameObject is accepted here, and the cast throws for a component; Unity also
        /// takes a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Component =>
            GameObject.all.Where(g => g.live).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>Copies the object with its children and components; fields that point into the
        /// copied tree point at the copies, and each Renderer gets its own material.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = ((GameObject)original).Copy(copies, null);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Component c in copies.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && copies.TryGetValue(o, out Object to))
                            f.SetValue(c, to);
            copy.Wake();
            return copy;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        internal bool live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.live);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
        IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public static GameObject Find(string path)
        {
            string[] names = path.TrimStart('/').Split('/');
            foreach (GameObject go in all.Where(g => g.live && g.name == names[0] && (path[0] != '/' || g.transform.parent == null)).ToArray())
            {
                Transform found = go.transform.Find(string.Join("/", names.Skip(1)));
                if (found != null && found.gameObject.live)
                    return found.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.live && g.tag == tag);

        /// <summary>
        /// A message that no behaviour receives is silently ignored in this stub, while Unity logs
        /// an error by default.
        /// </summary>
        public void SendMessage(string method, object value = null)
        {
            if (this)
                foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
                    b.Call(method, value);
        }

        /// <summary>Runs Awake and OnEnable, once, on the live behaviours of this object and its children.</summary>
        internal void Wake()
        {
            if (!live)
                return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Call("Awake");
                // OnEnable runs here regardless of enabled and only once per behaviour, while
                // Unity skips it for a disabled behaviour and runs it again each time the object
                // becomes active.
                b.Call("OnEnable");
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Wake();
        }

        internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
        {
            var go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copies[this] = go;
            copies[transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = transform.localPosition;
            go.transform.localRotation = transform.localRotation;
            go.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                var copy = (Component)c.Clone();
                copy.gameObject = go;
                if (copy is MonoBehaviour b)
                    b.awoken = b.started = false;
                if (copy is Renderer r)
                    r.material = new Material(r.material);
                go.components.Add(copy);
                copies[c] = copy;
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copies, go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal override bool Dead => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled here calls neither OnEnable nor OnDisable, unlike Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken, started;

        /// <summary>Calls the message method of that name, at any visibility, with no parameter or one.</summary>
        internal void Call(string method, object value = null)
        {
            if (!methods.TryGetValue((GetType(), method), out MethodInfo m))
                methods[(GetType(), method)] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    /// <summary>The glow that a host can give a button; CenterSelection looks it up by the name "Halo".</summary>
    public class Halo : Behaviour
    {
    }
}
