// A plain stand-in for Unity's engine: input, the camera, scene loading and the frame loop that
// the example drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        D,
        E,
        F,
        Q,
        W,
        Space,
        Mouse0,
        Mouse1,
    }

    /// <summary>Keys held in this frame; GetKeyDown and GetKeyUp compare with the frame before.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        /// <summary>
        /// This is a settable field here, so the example can place the cursor; in Unity,
        /// Input.mousePosition is read-only.
        /// </summary>
        public static Vector3 mousePosition;
        public static bool anyKey => held.Count > 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
    }

    /// <summary>Orthographic, 5 units half-height on an 800×600 screen.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent(typeof(Camera)) as Camera).FirstOrDefault(c => c != null);
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            // The mapping is fixed at 60 pixels a unit around (400, 300). The result keeps the
            // camera's z and ignores position.z, unlike Unity, where an orthographic camera puts
            // the point position.z units in front of it. For example, (700, 150) with the camera
            // at (0, 0, -10) gives (5, -2.5, -10).
            return new Vector3(p.x + (position.x - 400) / 60, p.y + (position.y - 300) / 60, p.z);
        }
    }

    /// <summary>Runs the scenes that the example registers, one frame at a time.</summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static List<GameObject> Objects { get; private set; } = new List<GameObject>();
        public static string Scene { get; private set; }
        internal static string next;
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static List<(Collider2D, Collider2D)> meeting = new List<(Collider2D, Collider2D)>();

        public static void Load(string scene)
        {
            Objects = new List<GameObject>();
            meeting.Clear();
            started.Clear();
            doomed.Clear();
            next = null;
            Scene = scene;
            Scenes[scene]();
        }

        public static void Frame(params KeyCode[] keys)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            StartNew();
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
                body.Move();
            Triggers();
            StartNew();
            Call("Update");
            foreach (Object o in doomed)
            {
                if (o is GameObject g)
                    g.Family().ForEach(d => Objects.Remove(d));
                else if (o is Component c)
                    c.gameObject.components.Remove(c);
            }
            doomed.Clear();
            if (next != null)
                Load(next);
        }

        static List<T> Active<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void StartNew()
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.enabled && b.gameObject.activeInHierarchy && started.Add(b))
                    Send(b, "Start");
        }

        static void Call(string method)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>())
                if (b.enabled && b.gameObject.activeInHierarchy && started.Contains(b))
                    Send(b, method);
        }

        /// <summary>
        /// A pair that starts meeting gets OnTriggerEnter2D on each side; one that stops, also by
        /// destruction, deactivation or a side no longer a trigger, gets OnTriggerExit2D.
        /// </summary>
        static void Triggers()
        {
            List<Collider2D> colliders = Active<Collider2D>();
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Meets(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in meeting.Except(now).ToList())
            {
                Tell(a, "OnTriggerExit2D", b);
                Tell(b, "OnTriggerExit2D", a);
            }
            foreach (var (a, b) in now.Except(meeting).ToList())
            {
                Tell(a, "OnTriggerEnter2D", b);
                Tell(b, "OnTriggerEnter2D", a);
            }
            meeting = now;
        }

        static void Tell(Collider2D to, string method, Collider2D other)
        {
            GameObject o = to.gameObject;
            if (Objects.Contains(o) && o.activeInHierarchy)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    Send(b, method, other);
        }

        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scene loads at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
