// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement):
// only the members the scripts in src/ call, plus Engine, the part the host (example/) drives:
// scene loading by build index, frames that call Start and Update, and Invoke on game time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// Only sets the flag: unlike Unity, no OnEnable or OnDisable runs; the next frame simply
        /// leaves the object's behaviours out.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }
        /// <summary>
        /// Unlike Unity, where AddComponent runs the new behaviour's Awake at once, nothing runs
        /// here until the next Engine.Frame calls Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }
        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        /// <summary>World position; a child does not move with its parent.</summary>
        public Vector3 position;
        public Transform parent;
        readonly List<Transform> children = new List<Transform>();

        public Transform root { get { return parent == null ? this : parent.root; } }
        public Transform GetChild(int index)
        {
            return children[index];
        }
        /// <summary>
        /// Unlike Unity, the old parent keeps this transform in its child list, and a null parent
        /// throws here, where Unity would make the object a root.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>The saved values, kept in memory for the run.</summary>
        public static readonly Dictionary<string, int> Saved = new Dictionary<string, int>();
        public static int GetInt(string key)
        {
            int value;
            return Saved.TryGetValue(key, out value) ? value : 0;
        }
        public static void SetInt(string key, int value)
        {
            Saved[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index)
        {
            Engine.Load(index);
        }
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
        /// <summary>
        /// Unlike Unity, nothing stops at once: the flag only ends the host's command loop and its
        /// run of frames.
        /// </summary>
        public static void Quit()
        {
            Engine.Quitted = true;
        }
    }

    /// <summary>The scene loads once allowSceneActivation is set true.</summary>
    public class AsyncOperation
    {
        readonly int scene;
        bool allow;
        internal AsyncOperation(int scene) { this.scene = scene; }
        public bool allowSceneActivation
        {
            get { return allow; }
            set { allow = value; if (value) Engine.Load(scene); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
        /// <summary>
        /// Draws nothing, unlike Unity, which draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public struct AnimatorStateInfo
    {
        internal string tag;
        public bool IsTag(string tag) { return this.tag == tag; }
    }

    public class Animator : Component
    {
        public bool applyRootMotion;
        /// <summary>The tag of the layer-0 state, set by the host: no animator controller exists.</summary>
        public string StateTag = "";
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { Parameters[name] = value; }
        public void SetInteger(string name, int value) { Parameters[name] = value; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { tag = StateTag };
        }
    }

    public class AudioSource : Component
    {
        public bool Paused;
        public void Pause() { Paused = true; }
    }

    public class BoxCollider : Component
    {
        public Vector3 center, size;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>Nearest hit on an axis-aligned box of an active object; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null) continue;
                Vector3 c = box.transform.position + box.center;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int a = 0; a < 3; a++)
                {
                    float t1 = (c[a] - box.size[a] / 2 - origin[a]) / direction[a];
                    float t2 = (c[a] + box.size[a] / 2 - origin[a]) / direction[a];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near >= 0 && near <= far && near <= maxDistance && near < best)
                {
                    best = near;
                    hitInfo.point = origin + direction * near;
                }
            }
            return best <= maxDistance;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position, deltaPosition;
    }

    public static class Input
    {
        /// <summary>The touches that frames report, set by the host.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    /// <summary>The engine's own part, driven by the host: scenes, frames and invokes.</summary>
    public static class Engine
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>Lays out the scene of a build index, as its scene file would.</summary>
        public static Action<int> LayOut;
        public static bool Quitted;
        static int next = -1;
        static float time;
        static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

        public static bool Loading { get { return next >= 0; } }
        public static void Load(int index)
        {
            next = index;
        }
        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(Tuple.Create(target, method, time + delay));
        }
        public static void Frame(float seconds)
        {
            if (next >= 0)
            {
                Objects.Clear();
                invokes.Clear();
                Application.loadedLevel = next;
                next = -1;
                LayOut(Application.loadedLevel);
            }
            time += seconds * Time.timeScale;
            List<MonoBehaviour> live = Objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live) Call(b, "Update");
            foreach (var due in invokes.Where(v => v.Item3 <= time).ToList())
            {
                invokes.Remove(due);
                Call(due.Item1, due.Item2);
            }
        }
        static void Call(MonoBehaviour target, string method)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e)
            {
                Debug.Log(target.GetType().Name + "." + method + ": " + e.InnerException.Message);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }
        /// <summary>
        /// Unlike Unity, where allowSceneActivation starts true and the load goes ahead on its own,
        /// nothing loads here until the caller sets it true.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return new AsyncOperation(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
