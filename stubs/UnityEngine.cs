// Stand-in for the Unity engine, which can't run here: only the members that the scripts, the
// other stand-ins, the example program and the tests call. Nothing is rendered and there is no
// physics; Engine plays the engine's part (scenes, frames, keys, clicks) and prints what a player
// would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Engine.Clone(original, null);

        /// <summary>
        /// Here the object and its children go at once, OnDestroy included, and only a GameObject
        /// can be passed, since anything else fails the cast; Unity destroys at the end of the
        /// frame and also accepts a single component.
        /// </summary>
        public static void Destroy(Object o) => Engine.Remove((GameObject)o);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Activating only runs Awake here; Unity also sends OnEnable, and OnDisable on
        /// deactivating, which this stub never calls.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>
        /// Only a plain name is matched here; Unity's Find also takes a hierarchy path such as
        /// Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// Any name is stored here; Unity's Animator accepts only parameters defined in its
        /// controller and warns about any other.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>
    /// Kept in memory for the run; Unity keeps it on the device.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.SceneName;
        /// <summary>
        /// A fixed folder under the system temp folder here, not Unity's per-application folder on
        /// the device.
        /// </summary>
        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "Game");

        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void LoadLevel(string name) => Engine.pending = name;

        /// <summary>
        /// Only prints the address; no browser is opened.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("Opening page " + url);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    /// <summary>
    /// The engine's part, for the example program and the tests: registers scene builders, loads
    /// scenes, runs frames, presses keys and clicks buttons. Everything printed is kept in Output.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> Output = new List<string>();
        public static string SceneName { get; private set; } = "";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static string pending;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static double clock;

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(g => g.activeInHierarchy).ToList();

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Output.Add(line);
        }

        public static void Scene(string name, Action build) => builders[name] = build;

        /// <summary>
        /// Removes every object of the scene and builds the named one; an unknown name gives an
        /// empty scene.
        /// </summary>
        public static void Load(string name)
        {
            foreach (var g in objects.ToList())
            {
                Remove(g);
            }
            invokes.Clear();
            pending = null;
            SceneName = name;
            Print("Scene " + name);
            if (builders.TryGetValue(name, out var build))
            {
                build();
            }
        }

        /// <summary>
        /// Keeps an object out of the scene until it is instantiated.
        /// </summary>
        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (var child in g.transform.children)
            {
                Prefab(child.gameObject);
            }
            return g;
        }

        public static void Press(KeyCode key) => pressed.Add(key);

        public static bool Click(string name)
        {
            var button = objects.Where(g => g.name == name && g.activeInHierarchy)
                .Select(g => g.GetComponent<UI.Selectable>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
            if (button == null)
            {
                Print("Nothing to click: " + name);
                return false;
            }
            Print("Clicked " + name);
            Call(button.onClick.Invoke);
            return true;
        }

        /// <summary>
        /// Runs frames for that many seconds of real time, at least one.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int frame = Math.Max(1, (int)Math.Round(seconds / FrameTime)); frame > 0; frame--)
            {
                Frame();
            }
        }

        static void Frame()
        {
            keys.UnionWith(pressed);
            pressed.Clear();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                if (Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            Send("Update");
            clock += FrameTime * Time.timeScale;
            foreach (var call in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(call);
                var method = call.target.GetType().GetMethod(call.method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method == null)
                {
                    Print(call.target.GetType().Name + "." + call.method + " couldn't be called: no such method");
                }
                else if (call.target)
                {
                    Call(() => method.Invoke(call.target, null));
                }
            }
            Send("LateUpdate");
            keys.Clear();
            if (pending != null)
            {
                Load(pending);
            }
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static void Send(string message)
        {
            foreach (var b in Behaviours())
            {
                if (Live(b))
                {
                    Send(b, message);
                }
            }
        }

        static void Send(MonoBehaviour b, string message)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
            {
                Call(() => method.Invoke(b, null));
            }
        }

        /// <summary>
        /// An error in a script is printed and the game goes on, as in Unity's console.
        /// </summary>
        static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException ? e.InnerException : e;
                Print("Error: " + error.GetType().Name + ": " + error.Message);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, clock + delay));

        /// <summary>
        /// Awake for the behaviours of an object that has become active, once each.
        /// </summary>
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var child in g.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// OnDestroy for the behaviours that have had Awake, as Unity calls it when an object or its
        /// scene goes.
        /// </summary>
        internal static void Remove(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoken && !b.destroyed))
            {
                Send(b, "OnDestroy");
            }
            g.destroyed = true;
            objects.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
            foreach (var child in g.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.transform.parent = parent;
            copy.SetActive(original.activeSelf);
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                // The copy is shallow: every field, private ones too, keeps its value, and
                // references still point into the original; Unity's Instantiate copies only
                // serialized fields and points references inside the cloned hierarchy at their
                // copies.
                var c = component.Copy();
                c.gameObject = copy;
                if (c is Behaviour b)
                {
                    b.awoken = b.started = false;
                }
                copy.components.Add(c);
            }
            foreach (var child in original.transform.children)
            {
                Clone(child.gameObject, copy.transform);
            }
            Wake(copy);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Button and Toggle: what a click on them runs, as a scene's OnClick list would.
    /// </summary>
    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);

        public void Invoke() => calls.ForEach(call => call());
    }
}
