// Stand-in for the Unity engine, not the engine itself: the frame loop that the host (the example
// or a test) drives, with time, keyboard input, quitting and additive level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        /// <summary>
        /// Set by Application.Quit; Run stops once it is set.
        /// </summary>
        public static bool HasQuit;

        public static void RegisterLevel(string name, Action build)
        {
            levels[name] = build;
        }

        internal static void LoadLevel(string name)
        {
            Action build;
            if (levels.TryGetValue(name, out build))
            {
                build();
            }
            else
            {
                Debug.LogError("No level named " + name);
            }
        }

        /// <summary>
        /// Destroys every object in the scene, as a new start of the program would find it.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray())
            {
                Object.Destroy(root);
            }
            coroutines.Clear();
            Input.Clear();
            HasQuit = false;
        }

        /// <summary>
        /// Every active object, depth first.
        /// </summary>
        public static List<GameObject> ActiveObjects()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                AddActive(root, found);
            }
            return found;
        }

        private static void AddActive(GameObject go, List<GameObject> found)
        {
            if (!go.activeSelf)
            {
                return;
            }
            found.Add(go);
            foreach (Transform child in go.transform.children)
            {
                AddActive(child.gameObject, found);
            }
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 0.0001f;
            while (!HasQuit && Time.time < end)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: time moves on a fixed step; every active and enabled behaviour gets Awake once
        /// and OnEnable, then Start once, then Update; then waiting coroutines resume.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.time = Time.frameCount * Time.deltaTime;
            Input.BeginFrame();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root, true, behaviours);
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b) && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (Live(b) && !b.onEnableCalled)
                {
                    b.onEnableCalled = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour b in behaviours)
            {
                if (Live(b) && b.started)
                {
                    Call(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed)
                {
                    coroutines.Remove(c);
                }
                else if (Live(c.owner) && c.frame < Time.frameCount && Time.time >= c.resumeAt - 0.0001f && coroutines.Contains(c) && !Step(c))
                {
                    coroutines.Remove(c);
                }
            }
        }

        private static void Collect(GameObject go, bool active, List<MonoBehaviour> behaviours)
        {
            active = active && go.activeSelf;
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && active && b.enabled)
                {
                    behaviours.Add(b);
                }
                else if (b != null)
                {
                    b.onEnableCalled = false;
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Collect(child.gameObject, active, behaviours);
            }
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls a method without parameters by name, private ones too; an error in it is logged,
        /// as the engine does, and the frame goes on.
        /// </summary>
        internal static object Call(MonoBehaviour b, string method)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Members, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        return m.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogError(e.InnerException);
                        return null;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the coroutine at once up to its first yield, as the engine does.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.body = body;
            if (Step(c))
            {
                coroutines.Add(c);
            }
        }

        private static bool Step(Coroutine c)
        {
            try
            {
                if (!c.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
            WaitForSeconds wait = c.body.Current as WaitForSeconds;
            c.frame = Time.frameCount;
            c.resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float time;
        public static int frameCount;

        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }
    }

    /// <summary>
    /// The host presses and releases keys; a press shows in GetKeyDown in the next frame only (and
    /// between that frame and the one after), and in GetKey until it is released.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static void PressKey(KeyCode key)
        {
            pending.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            held.Remove(key);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pending);
            held.UnionWith(pending);
            pending.Clear();
        }

        internal static void Clear()
        {
            pending.Clear();
            down.Clear();
            held.Clear();
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.HasQuit = true;
        }

        /// <summary>
        /// Runs the builder that the host registered under that name, beside the current scene.
        /// </summary>
        public static void LoadLevelAdditive(string name)
        {
            Engine.LoadLevel(name);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}
