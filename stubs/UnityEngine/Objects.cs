// Stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, coroutines). Not Unity: only what the game's scripts call; Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var clone = Host.Clone((GameObject)(Object)original, null);
            clone.transform.position = position;
            return (T)(Object)Host.Spawn(clone);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)Host.Spawn(Host.Clone((GameObject)(Object)original, parent));
        }

        /// <summary>Removed at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            Host.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, keep, prefab;

        public GameObject(string name)
        {
            this.name = name;
            Attach(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy)) Host.Toggle(this, value);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.types.Add(c.GetType());
            return c;
        }

        /// <summary>Calls the method on every script of an active object, as contacts do; without a
        /// value, as a tap calls OnMouseUp.</summary>
        public void SendMessage(string methodName, object value) => Send(methodName, value);

        public void SendMessage(string methodName) => Send(methodName);

        void Send(string methodName, params object[] args)
        {
            if (!activeInHierarchy) return;
            foreach (var b in components.ToArray()) if (b is MonoBehaviour) Host.Call(b, methodName, args);
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.Find(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    /// <summary>Positions are world positions; there is no transform maths.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            routines.Add(c);
            Host.Step(this, c);
            return c;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            routines.RemoveAll(c => c.routine == routine);
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.routines = new List<Coroutine>();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    /// <summary>Waits scaled time, so Time.timeScale 0 holds it.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
