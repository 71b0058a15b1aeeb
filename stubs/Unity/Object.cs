// Stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour):
// written from what the game's scripts call, not Unity's code. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public enum HideFlags { None, DontSave }

    public class Object
    {
        static int lastId;
        [NonSerialized] internal readonly int id = ++lastId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName = "";

        public virtual string name { get => objectName; set => objectName = value; }
        public HideFlags hideFlags { get; set; }

        internal virtual bool Dead => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

        // Unity's rule: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static void Destroy(Object obj) => World.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // This marks the root of any object as kept. Unity applies DontDestroyOnLoad only to
            // root GameObjects or components on them, and only warns for objects that have a
            // parent.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            World.Clone(source, position, rotation, out var map);
            return (T)map[original];
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in World.Objects.ToList())
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool kept, prefab;
        internal bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (register) World.Register(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => !Dead && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            World.ActiveChanged(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (activeInHierarchy) World.Awaken(this);
            return c;
        }

        /// <summary>
        /// Names are compared whole. Unity's GameObject.Find instead reads a name containing '/' as
        /// a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) =>
            World.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) =>
            World.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            World.Objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public string tag => owner.tag;
        public override string name { get => owner.name; set => owner.name = value; }
        internal override bool Dead => destroyed || owner == null || owner.destroyed;

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            // This walk includes components on inactive children. Unity's GetComponentsInChildren
            // without an argument returns only components on active GameObjects.
            void Walk(Transform t)
            {
                found.AddRange(t.gameObject.components.Where(c => !c.destroyed).OfType<T>());
                foreach (Transform child in t.children) Walk(child);
            }
            Walk(transform);
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        [NonSerialized] internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, Messages.Flags, null, Type.EmptyTypes, null);
            return Coroutines.Start(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Coroutines.Stop(this, methodName);
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
