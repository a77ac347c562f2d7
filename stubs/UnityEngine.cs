// Stand-in for the Unity engine (UnityEngine), not a rebuild: objects, components, the life cycle,
// coroutines and the host's frame loop, holding only what the game's scripts, example/ and tests/ call.
// Nothing is rendered and physics is not simulated; see shared/DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// True for any non-null reference. Unity's operator also gives false for a destroyed
        /// object, which this stub does not track.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name };
            component.gameObject = this;
            components.Add(component);
            (component as Behaviour)?.Refresh();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value)
        {
            // A method that no behaviour has is skipped silently here, while Unity's SendMessage
            // by default logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) Host.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>()
        {
            if (gameObject.activeInHierarchy && GetComponent<T>() is T found) return found;
            foreach (Transform child in transform)
            {
                if (child.GetComponentInChildren<T>() is T inChild) return inChild;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.GetComponent<T>() is T found) return found;
            }
            return default;
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        /// <summary>
        /// Only the child lists change: behaviours are not refreshed, so a move that changes
        /// activeInHierarchy sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; Refresh(); }
        }

        // Sends Awake the first time the object is active in a running scene, then OnEnable or
        // OnDisable whenever the behaviour turns on or off.
        internal void Refresh()
        {
            if (!Host.running || !gameObject.activeInHierarchy && !live) return;
            if (!awoken && gameObject.activeInHierarchy)
            {
                awoken = true;
                Host.Send(this, "Awake");
            }
            bool on = _enabled && gameObject.activeInHierarchy;
            if (on == live) return;
            live = on;
            Host.Send(this, on ? "OnEnable" : "OnDisable");
            if (!gameObject.activeInHierarchy) Host.coroutines.ForEach(c => c.done |= c.owner == this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Send(this, methodName);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        object wait;
        double due;
        int frame;

        internal bool Ready => wait switch
        {
            WaitForSeconds _ => Host.time >= due - 1e-6,
            AsyncOperation operation => operation.isDone,
            _ => Host.frameCount > frame,
        };

        internal void Step()
        {
            try
            {
                done |= !routine.MoveNext();
            }
            catch (Exception e)
            {
                done = true;
                Debug.Log(e.ToString());
            }
            wait = routine.Current;
            frame = Host.frameCount;
            if (wait is WaitForSeconds seconds) due = Host.time + seconds.seconds;
        }
    }

    // The host's side of the engine: the loaded scene's objects, the frame loop and scene loads.
    public static class Host
    {
        public const float step = 1f / 60;
        public static Action[] scenes = new Action[0];
        public static int scene = -1;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool running;
        internal static double time;
        internal static int frameCount;
        internal static int pending = -1;
        internal static AsyncOperation loading;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void Refresh(GameObject gameObject)
        {
            foreach (Behaviour behaviour in gameObject.GetComponents<Behaviour>()) behaviour.Refresh();
            foreach (Transform child in gameObject.transform) Refresh(child.gameObject);
        }

        internal static void Send(Object target, string methodName, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                methods[(type, methodName)] = method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.ToString());
            }
        }

        internal static void Request(int index)
        {
            pending = index;
        }

        // Loads the scene that the code asked for, building it anew; its objects start once built,
        // and it runs its first frame before anything else is seen, as in Unity.
        public static void LoadPending()
        {
            if (pending < 0) return;
            int index = pending;
            pending = -1;
            if (index >= scenes.Length || scenes[index] == null)
            {
                Console.WriteLine("scene " + index + " is not in this build");
                return;
            }
            running = false;
            objects.Clear();
            coroutines.Clear();
            scene = index;
            scenes[index]();
            running = true;
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) Refresh(root);
            if (loading != null) loading.isDone = true;
            loading = null;
            Frame();
        }

        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            List<MonoBehaviour> behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.live && !b.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.live && b.started)) Send(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.Ready) coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.live && b.started)) Send(behaviour, "LateUpdate");
            keys.Clear();
            LoadPending();
        }
    }
}
