// Stand-in for the Unity engine, which is not on these machines: the host driver that plays the
// engine's frame loop. Only the example and the tests call it; the game's scripts never do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Invocation
        {
            public readonly MonoBehaviour target;
            public readonly string method;
            public double due;
            public readonly float repeat;

            public Invocation(MonoBehaviour target, string method, double due, float repeat)
            {
                this.target = target;
                this.method = method;
                this.due = due;
                this.repeat = repeat;
            }
        }

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<Invocation> s_invokes = new List<Invocation>();
        internal static double s_time;
        private static readonly List<GameObject> s_destroy = new List<GameObject>();
        private static HashSet<(Collider, Collider)> s_touching = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame: pending Starts, FixedUpdate, rigidbody motion, trigger enter/exit, Update, due
        /// invokes, then the destroys.
        /// </summary>
        public static void Frame(float seconds)
        {
            s_time += seconds;
            Time.frameCount++;
            // Objects made by a Start get theirs in the same frame.
            for (bool started = true; started;)
            {
                started = false;
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                {
                    if (!b.m_started && !b.m_destroyed && b.gameObject.activeInHierarchy)
                    {
                        b.m_started = started = true;
                        Send(b, "Start");
                    }
                }
            }
            // FixedUpdate is sent once a frame, whatever the frame's length, whereas Unity runs it
            // on a fixed timestep, zero or more times a frame.
            SendStarted("FixedUpdate");
            // Bodies only move by velocity times the frame's seconds, with no gravity, unlike a
            // Unity Rigidbody, which uses gravity by default.
            foreach (Rigidbody body in Live<Rigidbody>())
                body.transform.position += body.velocity * seconds;
            Triggers();
            SendStarted("Update");
            RunInvokes();
            foreach (GameObject go in s_destroy)
                DestroyNow(go);
            s_destroy.Clear();
            Input.EndFrame();
        }

        /// <summary>Empties the scene, the clock, the input and the registered prefabs.</summary>
        public static void Clear()
        {
            foreach (GameObject go in s_objects.ToArray())
                MarkDestroyed(go);
            s_objects.Clear();
            s_invokes.Clear();
            s_destroy.Clear();
            s_touching.Clear();
            s_time = 0;
            Time.frameCount = 0;
            Input.Clear();
            Resources.s_assets.Clear();
            PlayerPrefs.s_values = null;
        }

        private static List<T> Live<T>()
        {
            List<T> list = new List<T>();
            foreach (GameObject go in s_objects.ToArray())
            {
                if (go.activeInHierarchy)
                    list.AddRange(go.m_components.OfType<T>());
            }
            return list;
        }

        private static void SendStarted(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.m_started && !b.m_destroyed && b.gameObject.activeInHierarchy)
                    Send(b, message);
            }
        }

        /// <summary>Calls a message by name, as the engine does; an exception is logged.</summary>
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!s_methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                s_methods[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == args.Length ? args : null);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(type.Name + "." + message + ": " + inner.GetType().Name + ": " + inner.Message);
            }
        }

        internal static void Enable(MonoBehaviour b)
        {
            if (!b.m_awake)
            {
                b.m_awake = true;
                Send(b, "Awake");
            }
            Send(b, "OnEnable");
        }

        internal static void Propagate(GameObject go, bool enable)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is MonoBehaviour b)
                {
                    if (enable)
                        Enable(b);
                    else if (b.m_awake)
                        Send(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.gameObject.m_active)
                    Propagate(child.gameObject, enable);
            }
        }

        internal static Object Find(Type type)
        {
            foreach (GameObject go in s_objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component c in go.m_components)
                {
                    if (type.IsInstanceOfType(c))
                        return c;
                }
            }
            return null;
        }

        internal static void DestroyLater(GameObject go)
        {
            s_destroy.Add(go);
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.m_destroyed)
                return;
            if (go.activeInHierarchy)
                Propagate(go, false);
            foreach (MonoBehaviour b in go.transform.GetComponentsInChildren<MonoBehaviour>())
            {
                if (b.m_awake)
                    Send(b, "OnDestroy");
            }
            go.transform.SetParent(null);
            MarkDestroyed(go);
        }

        private static void MarkDestroyed(GameObject go)
        {
            go.m_destroyed = true;
            s_objects.Remove(go);
            foreach (Component c in go.m_components)
                c.m_destroyed = true;
            foreach (Transform child in go.transform.m_children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>Takes a prefab out of the scene: it gets no messages until it is cloned.</summary>
        internal static void Forget(GameObject go)
        {
            s_objects.Remove(go);
            foreach (Transform child in go.transform.m_children)
                Forget(child.gameObject);
        }

        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, copies);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component source && !(source is Transform))
                    CopyFields(source, (Component)pair.Value, copies);
            }
            if (root.m_active)
                Propagate(root, true);
            return root;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.m_active = source.m_active;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.m_parent = parent;
            parent?.m_children.Add(copy.transform);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (Component c in source.m_components.Skip(1))
            {
                Component cc = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(cc);
                copies[c] = cc;
            }
            foreach (Transform child in source.transform.m_children)
                CopyTree(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>
        /// Copies the values, strings and object references a script holds; references inside the
        /// cloned hierarchy point at the copies.
        /// </summary>
        private static void CopyFields(Component source, Component copy, Dictionary<Object, Object> copies)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(source);
                    if (value is Object o)
                        f.SetValue(copy, copies.TryGetValue(o, out Object mapped) ? mapped : o);
                    else if (f.FieldType.IsValueType || f.FieldType == typeof(string))
                        f.SetValue(copy, value);
                }
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter/Exit to both sides when a trigger's bounds start or stop overlapping
        /// another collider's, where one side has a Rigidbody and not the same one.
        /// </summary>
        private static void Triggers()
        {
            List<Collider> colliders = Live<Collider>();
            List<(Collider c, Bounds b, Rigidbody body)> items = colliders
                .Select(c => (c, c.bounds, Body(c.transform)))
                .OrderBy(i => i.Item2.min.x).ToList();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < items.Count; i++)
            {
                for (int j = i + 1; j < items.Count && items[j].b.min.x <= items[i].b.max.x; j++)
                {
                    var a = items[i];
                    var b = items[j];
                    // Overlap is tested on axis-aligned bounds, not on the colliders' shapes as
                    // Unity's physics does, and only once a frame, after motion.
                    if ((a.c.isTrigger || b.c.isTrigger) && (a.body != null || b.body != null) && a.body != b.body && a.b.Intersects(b.b))
                        touching.Add(a.c.m_id < b.c.m_id ? (a.c, b.c) : (b.c, a.c));
                }
            }
            foreach ((Collider, Collider) pair in touching.Except(s_touching).ToList())
                SendPair(pair, "OnTriggerEnter");
            foreach ((Collider, Collider) pair in s_touching.Except(touching).ToList())
                SendPair(pair, "OnTriggerExit");
            s_touching = touching;
        }

        private static Rigidbody Body(Transform t)
        {
            for (; t != null; t = t.m_parent)
            {
                Rigidbody body = t.GetComponent<Rigidbody>();
                if (body != null)
                    return body;
            }
            return null;
        }

        private static void SendPair((Collider, Collider) pair, string message)
        {
            SendAll(pair.Item1, message, pair.Item2);
            SendAll(pair.Item2, message, pair.Item1);
        }

        private static void SendAll(Collider self, string message, Collider other)
        {
            if (self.m_destroyed || !self.gameObject.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in self.gameObject.m_components.OfType<MonoBehaviour>().ToList())
                Send(b, message, other);
        }

        /// <summary>Invokes run in order of time, also on inactive objects, until none is due.</summary>
        private static void RunInvokes()
        {
            while (true)
            {
                List<Invocation> due = s_invokes.Where(i => i.due <= s_time + 1e-4).OrderBy(i => i.due).ToList();
                if (due.Count == 0)
                    return;
                foreach (Invocation invocation in due)
                {
                    if (!s_invokes.Contains(invocation))
                        continue;
                    if (invocation.repeat > 0 && !invocation.target.m_destroyed)
                        invocation.due += invocation.repeat;
                    else
                        s_invokes.Remove(invocation);
                    if (!invocation.target.m_destroyed)
                        Send(invocation.target, invocation.method);
                }
            }
        }
    }
}
