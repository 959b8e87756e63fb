// Stand-in for the Unity engine's core (UnityEngine): game objects, their transform hierarchy and
// components, and a MonoBehaviour's life (Awake, OnEnable, Start, Update, OnDisable, coroutines, Invoke,
// trigger messages). No renderer, physics or sound. Engine is the host-facing part that player/ drives:
// it starts the scenes that the player builds, steps frames, presses keys and begins and ends contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destroy acts at once in this stub: the object is flagged, detached and dropped
        /// immediately, while Unity defers destruction to the end of the current frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                go.Remove();
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                (c as MonoBehaviour)?.Sync();
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Sync();
            return component;
        }

        /// <summary>
        /// Matches the whole name only; unlike Unity, a name with slashes is not read as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Any tag string is accepted here and an unmatched one gives null; Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// A message that no script handles passes silently here; Unity's SendMessage requires a
        /// receiver by default and logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Engine.Call(script, methodName, value);
        }

        internal void Remove()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
            destroyed = true;
            foreach (var script in components.OfType<MonoBehaviour>()) script.Sync();
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Includes components on inactive children, which Unity's GetComponentsInChildren leaves
        /// out unless asked to include them.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set { on = value; (this as MonoBehaviour)?.Sync(); }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double at;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public Coroutine StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName));

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Engine.clock + time, this, methodName));

        public static void print(object message) => Debug.Log(message);

        // Unity's messages as this behaviour's object goes active or inactive, or the behaviour on or off.
        internal void Sync()
        {
            if (!Engine.started) return;
            bool live = !destroyed && gameObject.activeInHierarchy;
            if (live && !awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            bool on = live && enabled;
            if (on && !onEnabled)
            {
                onEnabled = true;
                Engine.Call(this, "OnEnable");
            }
            else if (!on && onEnabled)
            {
                onEnabled = false;
                Engine.Call(this, "OnDisable");
            }
            if (!live) Engine.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class Transform : Component
    {
        Transform up;
        Vector3 euler;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting the parent keeps localPosition, so the world position shifts; Unity's parent
        /// setter keeps the world position instead.
        /// </summary>
        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// World position here adds the parents' positions only; Unity also applies their rotation
        /// and scale.
        /// </summary>
        public Vector3 position
        {
            get => up != null ? up.position + localPosition : localPosition;
            set => localPosition = up != null ? value - up.position : value;
        }

        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => new Quaternion(euler);
            set => eulerAngles = value.eulerAngles;
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Finds a direct child by exact name only; Unity's Transform.Find also takes a
        /// slash-separated path.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public void Rotate(float x, float y, float z) => eulerAngles = euler + new Vector3(x, y, z);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    // The host-facing part: what Unity's player loop does for the scripts.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(double at, MonoBehaviour script, string method)> invokes = new List<(double, MonoBehaviour, string)>();
        static readonly List<(GameObject trigger, GameObject other)> contacts = new List<(GameObject, GameObject)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static bool started;
        internal static string activeScene = "";
        static string pending;
        internal static double clock;
        static int frame;

        // The scenes in build order: the index is the scene's build index.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Reset()
        {
            Unload();
            scenes.Clear();
            pressed.Clear();
            pending = null;
            activeScene = "";
            Time.timeScale = 1f;
        }

        internal static void Load(string name) => pending = name;

        internal static void Load(int index) => pending = scenes[index].name;

        public static IEnumerable<GameObject> Roots() => objects.Where(o => o.transform.parent == null && o.activeInHierarchy).ToList();

        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static void BeginContact(GameObject trigger, GameObject other)
        {
            contacts.Add((trigger, other));
            Tell(trigger, "OnTriggerEnter", other);
        }

        public static bool EndContact(GameObject trigger, GameObject other)
        {
            if (!contacts.Remove((trigger, other))) return false;
            Tell(trigger, "OnTriggerExit", other);
            return true;
        }

        public static void Step(float seconds)
        {
            if (pending != null) StartScene();
            frame++;
            keys.UnionWith(pressed);
            pressed.Clear();
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (var script in Scripts().Where(s => s.onEnabled && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in Scripts().Where(s => s.onEnabled && s.started)) Call(script, "Update");
            foreach (var contact in contacts.ToList())
            {
                if (contact.trigger.activeInHierarchy && contact.other.activeInHierarchy) Tell(contact.trigger, "OnTriggerStay", contact.other);
                else contacts.Remove(contact);
            }
            foreach (var routine in routines.ToList())
            {
                if (routines.Contains(routine) && routine.frame < frame && routine.at <= clock + 1e-6) Advance(routine);
            }
            foreach (var invoke in invokes.ToList().Where(i => i.at <= clock + 1e-6))
            {
                invokes.Remove(invoke);
                if (invoke.script) Call(invoke.script, invoke.method);
            }
            keys.Clear();
        }

        internal static void Refresh(GameObject go)
        {
            if (!started) return;
            foreach (var script in go.components.OfType<MonoBehaviour>().ToList()) script.Sync();
            foreach (var child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        // Calls a script's method by name, public or not, with the value where the method takes one.
        internal static object Call(object target, string name, object value = null)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                methods[key] = method = target.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name);
            }
            return method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        static void Advance(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            coroutine.at = clock + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static void Tell(GameObject trigger, string message, GameObject other)
        {
            var collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            foreach (var script in trigger.components.OfType<MonoBehaviour>().ToList()) Call(script, message, collider);
        }

        static List<MonoBehaviour> Scripts() => objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void StartScene()
        {
            Unload();
            activeScene = pending;
            pending = null;
            scenes.First(s => s.name == activeScene).build();
            started = true;
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Refresh(root);
        }

        static void Unload()
        {
            foreach (var go in objects.ToList()) go.destroyed = true;
            foreach (var script in Scripts()) script.Sync();
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            contacts.Clear();
            keys.Clear();
            started = false;
        }
    }
}
