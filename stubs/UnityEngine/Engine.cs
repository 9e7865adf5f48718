// Stand-in of the Unity engine (Unity cannot run here): one scene of GameObjects and components,
// messages found by name, and the frame loop on simulated time. Only what the game's scripts and
// the host (example/) call. The host hands Engine.Start the builder of scene 0 and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static float time;
        public static bool quit;
        internal static bool loadPending;
        static bool loading;
        static int frame;
        static Action builder;
        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

        // A start of the game: the old scene is gone, PlayerPrefs are read again, scene 0 is built.
        public static void Start(Action build)
        {
            foreach (GameObject g in objects.ToList()) DestroyNow(g);
            invokes.Clear(); routines.Clear(); toDestroy.Clear();
            frame = 0; time = 0; quit = loadPending = false;
            Input.mouseHeld = Input.mouseDown = false;
            PlayerPrefs.Load();
            builder = build;
            Load();
        }

        // A prefab: kept out of the scene (never found, never updated) until Instantiate copies it.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        internal static void Add(GameObject g) { objects.Add(g); }

        // The active objects of the scene, in the order they came into it.
        public static List<GameObject> Live()
        {
            return objects.Where(g => g.activeInHierarchy && !g.Root().prefab).ToList();
        }

        public static GameObject[] Find(string name)
        {
            return Live().Where(g => g.name == name).ToArray();
        }

        // Sends a message to every script of the object; false when none of them has that method.
        public static bool Send(GameObject g, string method, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                found |= Call(b, method, args);
            return found;
        }

        // Calls a method by name, public or private, with as many parameters as args; a string
        // stands for a number, or for the name of an object where a GameObject is asked.
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                for (int i = 0; i < args.Length; i++)
                    if (args[i] is string s && ps[i].ParameterType != typeof(string) && ps[i].ParameterType != typeof(object))
                        args[i] = ps[i].ParameterType == typeof(GameObject) ? Find(s).FirstOrDefault()
                            : Convert.ChangeType(s, ps[i].ParameterType, CultureInfo.InvariantCulture);
                if (m.Invoke(b, args) is IEnumerator e) StartRoutine(b, e);
            }
            catch (Exception e)
            {
                Report(b.GetType().Name + "." + name, e is TargetInvocationException ? e.InnerException : e);
            }
            return true;
        }

        static void Report(string where, Exception e)
        {
            Console.WriteLine(e.GetType().Name + " in " + where + ": " + e.Message);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // Awake for each script that has come into the scene active; held back while a scene is built.
        internal static void Wake()
        {
            if (loading) return;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awake && b.gameObject.activeInHierarchy)
                {
                    b.awake = true;
                    Call(b, "Awake");
                }
        }

        static void Load()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.ddl).ToList()) DestroyNow(g);
            loading = true;
            try { builder(); }
            finally { loading = false; }
            Wake();
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            g.transform.parent?.children.Remove(g.transform);
            Gone(g);
        }

        static void Gone(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform c in g.transform.children.ToList()) Gone(c.gameObject);
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
                if (b.awake) Call(b, "OnDestroy");
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component) || pair.Key is Transform) continue;
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, v is Object o && map.TryGetValue(o, out Object mapped) ? mapped : v);
                    }
            }
            Wake();
            return copy;
        }

        static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
            map[g] = c;
            map[g.transform] = c.transform;
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localScale = g.transform.localScale;
            c.transform.eulerAngles = g.transform.eulerAngles;
            c.transform.parent = parent;
            parent?.children.Add(c.transform);
            foreach (Component comp in g.components.Where(x => !(x is Transform)))
            {
                var n = (Component)Activator.CreateInstance(comp.GetType(), true);
                n.gameObject = c;
                c.components.Add(n);
                map[comp] = n;
            }
            foreach (Transform child in g.transform.children) CopyTree(child.gameObject, c.transform, map);
            return c;
        }

        static void Starts()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.awake && !b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(r.owner.GetType().Name + " coroutine", e);
                return false;
            }
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0f;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });
        }

        // One frame: Starts, FixedUpdate, Rigidbody step, Update, due Invokes, coroutines, then
        // Destroy and LoadLevel at the end of the frame (a loaded scene gets its Starts at once:
        // Unity shows nothing between the two).
        public static void Frame()
        {
            Starts();
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "FixedUpdate");
            // Physics here is only velocity and gravity: no collisions are detected or resolved,
            // unlike Unity, so contact messages come only from what the host sends.
            foreach (Rigidbody rb in Live().Select(g => g.GetComponent<Rigidbody>()).Where(rb => rb != null && !rb.isKinematic))
            {
                if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0f, -9.81f * step, 0f);
                rb.transform.position = rb.transform.position + rb.velocity * step;
            }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Invocation i in invokes.ToList())
            {
                if (i.at > time + 0.001f) continue;
                if (i.rate > 0f) i.at += i.rate;
                else invokes.Remove(i);
                if (!i.owner.gameObject.destroyed) Call(i.owner, i.method);
            }
            invokes.RemoveAll(i => i.owner.gameObject.destroyed);
            foreach (Routine r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy || r.owner.gameObject.destroyed) routines.Remove(r);
                else if (r.frame < frame && r.until <= time + 0.001f && !Advance(r)) routines.Remove(r);
            }
            while (toDestroy.Count > 0)
            {
                List<Object> list = toDestroy.ToList();
                toDestroy.Clear();
                foreach (GameObject g in list.OfType<GameObject>()) DestroyNow(g);
            }
            if (loadPending)
            {
                loadPending = false;
                Load();
                Starts();
            }
            Input.mouseDown = false;
            Input.keysDown.Clear();
            frame++;
            time = frame * step;
        }
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be copied in this stub; any other Object reaches Engine.Clone as
        /// null and throws, while Unity also takes a component and copies its whole object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Clone(original as GameObject);
        }

        /// <summary>
        /// Only GameObjects in this queue are destroyed at the end of the frame; a component or
        /// other Object passed here is dropped, whereas Unity destroys components too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.toDestroy.Add(obj);
        }

        /// <summary>
        /// Takes only a GameObject: a component throws InvalidCastException here, where Unity keeps
        /// the component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).ddl = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Live().SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Invoke(this, methodName, time, repeatRate);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when a tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, ddl, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal GameObject Root()
        {
            return transform.parent == null ? this : transform.parent.gameObject.Root();
        }

        /// <summary>
        /// No OnEnable or OnDisable is called here, unlike Unity; turning an object on only wakes
        /// scripts that have not had Awake.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.Wake();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // The components of this object and of its active children, as Unity gives them.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>(components.OfType<T>());
            foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
                found.AddRange(child.gameObject.GetComponentsInChildren<T>());
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            Engine.Wake();
            return c;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// eulerAngles is a plain field here, set and read as given; in Unity it is a world-space
        /// view of the rotation, which a parent's turn also changes.
        /// </summary>
        public Vector3 localPosition, eulerAngles;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; internal set; }
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // World position is just the sum of the parents' local positions, with no rotation or
            // scale applied, unlike Unity.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }

        public void Translate(Vector3 translation)
        {
            localPosition = localPosition + translation;
        }

        public void Rotate(Vector3 eulers)
        {
            // Rotate only adds to the stored angles, while Unity turns in local space and keeps
            // the result as a rotation, so combined turns can read differently.
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class RectTransform : Transform
    {
    }
}
