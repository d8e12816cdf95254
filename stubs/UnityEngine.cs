// Stand-in for the Unity engine: only what the game's scripts and the other stand-ins call.
// Engine plays the frames on a fixed step and a clock of its own, so a minute of play runs at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// This takes effect at once and ignores anything but a GameObject, unlike Unity, which
        /// destroys at the end of the frame and also removes components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            (obj as GameObject)?.destroy();
        }

        public static Object Instantiate(Object original)
        {
            Object copy = original.copy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        internal virtual Object copy()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = (Transform)add(new Transform());
            if (inScene) scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Only Awake is sent on activation here; Unity also sends OnEnable, and OnDisable on
            // deactivation.
            active = value;
            if (activeInHierarchy) wake();
        }

        // Awake, for the behaviours that have not had it, here and in the active children.
        void wake()
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.awake();
            foreach (var child in transform.children.ToList()) if (child.gameObject.active) child.gameObject.wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)add(new T());
        }

        Component add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy) behaviour.awake();
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(b => Engine.method(b, methodName) != null).ToList();
            if (receivers.Count == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (var behaviour in receivers) Engine.send(behaviour, methodName);
        }

        public static GameObject Find(string name)
        {
            // Matches the exact name only; Unity also accepts a path with slashes.
            return scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Here any tag is accepted, and one that no object carries gives null; Unity throws
            // for a tag that is not defined in the project.
            return scene.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        internal void destroy()
        {
            if (destroyed) return;
            destroyed = true;
            scene.Remove(this);
            transform.parent?.children.Remove(transform);
            foreach (var child in transform.children.ToList()) child.gameObject.destroy();
        }

        // A prefab's copy: its own transform values and a copy of each component; prefabs here have no children.
        internal override Object copy()
        {
            var clone = new GameObject(name) { tag = tag };
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1)) clone.add((Component)component.copy());
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // As in the engine, a new parent keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 scale = parentTransform.lossyScale;
                Vector3 local = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
            }
        }

        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Transform Find(string name)
        {
            // Looks only at direct children, by exact name; Unity's Transform.Find also takes a
            // path such as a/b.
            return children.FirstOrDefault(c => c.name == name);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void awake()
        {
            if (awoken) return;
            awoken = true;
            Engine.send(this, "Awake");
        }

        public void StartCoroutine(string methodName)
        {
            Engine.advance(new Engine.Routine { owner = this, body = (IEnumerator)Engine.send(this, methodName) });
        }

        public void Invoke(string methodName, float time)
        {
            Engine.schedule(this, methodName, time);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Animator : Component
    {
        /// <summary>The state that Play last asked for.</summary>
        public string playing;

        public void Play(string stateName)
        {
            playing = stateName;
        }

        // Parameters drive no animation here.
        public void SetBool(string name, bool value) { }
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return prefs.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            prefs[key] = value;
        }

        /// <summary>
        /// Nothing is written to disk, so the values last only as long as the process.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll()
        {
            prefs.Clear();
        }
    }

    /// <summary>Blank placeholders for the game's assets, named after the path's last part:
    /// a texture under Textures/, else a prefab that holds an Animator.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            // This never returns null, unlike Unity, which returns null when no asset is at the
            // path.
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (path.StartsWith("Textures/")) return new Texture2D { name = name };
            var prefab = new GameObject(name, false);
            prefab.AddComponent<Animator>();
            return prefab;
        }
    }

    /// <summary>Plays the frames: Start before a behaviour's first Update, then FixedUpdate and Update
    /// while its object is active, then the coroutines and Invokes that are due.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame here is exactly 0.02 s, with one FixedUpdate per Update; in Unity the frame
        /// time varies, and FixedUpdate may run zero or several times a frame.
        /// </summary>
        public const float step = 0.02f;
        static int frame;
        static readonly List<Routine> routines = new List<Routine>();

        public static double time => frame * (double)step;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public bool invoked;
            public double at;
            public int frame;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--) tick();
        }

        /// <summary>Empties the scene and PlayerPrefs, for a new test.</summary>
        public static void Clear()
        {
            foreach (var g in GameObject.scene.ToList()) g.destroy();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.requested = null;
        }

        static void tick()
        {
            frame++;
            foreach (var b in live())
            {
                if (b.started || !b.gameObject.activeInHierarchy) continue;
                b.started = true;
                send(b, "Start");
            }
            each("FixedUpdate");
            each("Update");
            foreach (var routine in routines.ToList())
            {
                bool stopped = routine.owner.gameObject.destroyed || (!routine.invoked && !routine.owner.gameObject.activeInHierarchy);
                bool due = routine.frame < frame && time >= routine.at - 1e-6;
                if (stopped || due) routines.Remove(routine);
                if (due && !stopped) advance(routine);
            }
        }

        static List<MonoBehaviour> live()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void each(string methodName)
        {
            foreach (var b in live()) if (b.started && b.gameObject.activeInHierarchy) send(b, methodName);
        }

        // Runs a coroutine to its next yield and keeps it until its wait is over.
        internal static void advance(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frame;
            routines.Add(routine);
        }

        internal static void schedule(MonoBehaviour owner, string methodName, float delay)
        {
            routines.Add(new Routine { owner = owner, body = once(owner, methodName), invoked = true, at = time + delay, frame = frame });
        }

        static IEnumerator once(MonoBehaviour owner, string methodName)
        {
            send(owner, methodName);
            yield break;
        }

        internal static MethodInfo method(MonoBehaviour behaviour, string name)
        {
            return behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        internal static object send(MonoBehaviour behaviour, string name)
        {
            try
            {
                return method(behaviour, name)?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
