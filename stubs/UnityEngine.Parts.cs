// Stand-in for the rest of UnityEngine that the game's scripts call, not a rebuild: time, screen and
// input set by the host, PlayerPrefs in a small file, physics state without simulation (box colliders
// and Physics.Raycast), the orthographic camera, and sound, renderer, UI and event parts that hold
// state only; also UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.SceneManagement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Host.step * timeScale;
    }

    public static class Screen
    {
        public static int width, height;
    }

    public enum KeyCode
    {
        G,
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    // Ints that last between runs in the file that the host names; without a file they live in memory.
    public static class PlayerPrefs
    {
        public static string path;
        static Dictionary<string, int> values;

        public static IReadOnlyDictionary<string, int> all => Values;

        static Dictionary<string, int> Values => values ??= path != null && File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        /// <summary>
        /// The whole file is written on every SetInt and DeleteAll. Unity keeps changes in memory
        /// until PlayerPrefs.Save or quit.
        /// </summary>
        static void Save()
        {
            if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        /// <summary>
        /// Nothing is drawn here, whereas Unity shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName)
        {
        }
    }

    public class RequireComponentAttribute : Attribute
    {
        /// <summary>
        /// The argument is ignored, so AddComponent adds no required component, which Unity would
        /// add.
        /// </summary>
        public RequireComponentAttribute(Type requiredComponent)
        {
        }
    }

    public enum ForceMode
    {
        Impulse,
        VelocityChange,
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;
        public float maxAngularVelocity = 7;

        // Mass 1: an impulse and a velocity change add the same.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
        /// <summary>
        /// The mode is ignored, and the result is not clamped to maxAngularVelocity as Unity clamps
        /// it. Both this and AddForce change a kinematic body, where Unity has no effect.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += torque;
    }

    // A box of the given size centred on the object's position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint[] contacts { get; }

        public Collision(GameObject other)
        {
            gameObject = other;
            // There is one contact at the other object's position, where Unity reports the actual
            // touching points.
            contacts = new[] { new ContactPoint { point = other.transform.position } };
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest active collider box along the ray within the distance, skipping boxes that
        // hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider collider in Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c))
            {
                // Boxes stay aligned with the world axes and unscaled, while Unity turns and
                // scales a box collider with its transform. Only the first Collider of each object
                // counts.
                Vector3 min = collider.transform.position - collider.size / 2, max = collider.transform.position + collider.size / 2;
                float near = 0, far = found ? hitInfo.distance : maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    inside &= origin[axis] > min[axis] && origin[axis] < max[axis];
                    if (MathF.Abs(d[axis]) < 1e-9f)
                    {
                        if (origin[axis] < min[axis] || origin[axis] > max[axis]) far = -1;
                        continue;
                    }
                    float t1 = (min[axis] - origin[axis]) / d[axis], t2 = (max[axis] - origin[axis]) / d[axis];
                    near = MathF.Max(near, MathF.Min(t1, t2));
                    far = MathF.Min(far, MathF.Max(t1, t2));
                }
                if (inside || near > far) continue;
                found = true;
                hitInfo = new RaycastHit { collider = collider, distance = near, point = origin + d * near };
            }
            return found;
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main => Host.objects
            .Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        // One world unit is Screen.height / (2 * orthographicSize) pixels; the camera's position
        // sits at the screen's centre, and z is the depth in front of the camera.
        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = position - transform.position;
            // The projection is always orthographic and ignores the camera's rotation. Unity
            // projects by perspective when orthographic is false.
            return new Vector3(Screen.width / 2f + offset.x * PixelsPerUnit, Screen.height / 2f + offset.y * PixelsPerUnit, offset.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(
            (position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true after Play, whereas in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class TrailRenderer : Component
    {
        public float time = 5;

        public void Clear()
        {
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    // The state lengths come from the scene, as the clips would.
    public class Animator : Behaviour
    {
        public string state = "";
        public Dictionary<string, float> lengths = new Dictionary<string, float>();

        public void Play(string stateName) => state = stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { length = lengths.TryGetValue(state, out float length) ? length : 0 };
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    // The request is kept; the host loads the scene after the current frame.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Host.Request(sceneBuildIndex);

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Host.Request(sceneBuildIndex);
            return Host.loading = new AsyncOperation();
        }
    }
}
