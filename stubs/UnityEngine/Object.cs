// Stand-in for the Unity engine, which is not on these machines: the object model
// (Object, GameObject, Component, Transform, Behaviour, MonoBehaviour). It renders nothing;
// Host.cs drives its frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;
        internal readonly int m_id = ++s_nextId;
        internal bool m_destroyed;

        public string name { get; set; }

        /// <summary>Clones a GameObject hierarchy; references inside it point at the copies.</summary>
        public static Object Instantiate(Object original)
        {
            // Only GameObjects can be cloned in this stub, and passing a Component throws an
            // InvalidCastException. Unity also accepts a Component and returns the matching
            // component on the copy.
            return Host.Clone((GameObject)original);
        }

        /// <summary>Destroys a GameObject at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Passing a Component throws an InvalidCastException here. Unity's Destroy also
            // removes a single component from its GameObject.
            Host.DestroyLater((GameObject)obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.Find(type);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.m_destroyed;
            bool bNull = b is null || b.m_destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && m_destroyed;
        }

        public override int GetHashCode()
        {
            return m_id;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new Transform());
            Host.s_objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform => (Transform)m_components[0];
        public bool activeSelf => m_active;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.m_parent)
                {
                    if (!t.gameObject.m_active || t.m_destroyed)
                        return false;
                }
                return true;
            }
        }

        /// <summary>Sends OnEnable (after Awake, the first time) or OnDisable to the hierarchy.</summary>
        public void SetActive(bool value)
        {
            if (m_active == value)
                return;
            bool was = activeInHierarchy;
            m_active = value;
            if (was != activeInHierarchy && Host.s_objects.Contains(this))
                Host.Propagate(this, value);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T));
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && Host.s_objects.Contains(this))
                Host.Enable(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        internal void Attach(Component component)
        {
            component.m_gameObject = this;
            m_components.Add(component);
        }
    }

    public class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject.transform;

        public string tag
        {
            get { return m_gameObject.tag; }
            set { m_gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        /// <summary>This object's and its active descendants' components of type T.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            foreach (Component c in t.gameObject.m_components)
            {
                if (c is T item)
                    found.Add(item);
            }
            foreach (Transform child in t.m_children)
                Collect(child, found);
        }
    }

    /// <summary>World position is the parent's plus the local one; rotations add their angles.</summary>
    public class Transform : Component
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => m_children.Count;

        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale do not move or stretch the child's
            // world position here.
            get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
            set { localPosition = m_parent == null ? value : value - m_parent.position; }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : Quaternion.Euler(m_parent.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = m_parent == null ? value : Quaternion.Euler(value.eulerAngles - m_parent.rotation.eulerAngles); }
        }

        public Transform GetChild(int index)
        {
            return m_children[index];
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (m_parent != null)
                m_parent.m_children.Remove(this);
            m_parent = newParent;
            if (newParent != null)
                newParent.m_children.Add(this);
            // Only the world position is kept here; localRotation and localScale stay as they
            // were. Unity's SetParent also keeps the world rotation and scale.
            position = world;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awake;
        internal bool m_started;

        public void Invoke(string methodName, float time)
        {
            Host.s_invokes.Add(new Host.Invocation(this, methodName, Host.s_time + time, 0));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.s_invokes.Add(new Host.Invocation(this, methodName, Host.s_time + time, repeatRate));
        }

        public void CancelInvoke(string methodName)
        {
            Host.s_invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }
    }
}
