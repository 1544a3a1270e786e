// Stand-in for the Unity player's engine loop: Unity can't be had here. Host keeps the live objects,
// wakes and enables components, runs one 0.02 s frame at a time (Start, FixedUpdate, physics, Update, coroutines
// and Invokes, LateUpdate, Destroys, a pending scene load), sends messages by name like Unity and prints a
// message's exception as `error: ...` and goes on. The console player (player/) registers the scene
// builders, sets the input and calls Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;

        private static List<GameObject> s_objects = new List<GameObject>();
        private static List<Behaviour> s_behaviours = new List<Behaviour>();
        private static List<Coroutine> s_coroutines = new List<Coroutine>();
        private static List<KeyValuePair<float, Object>> s_destroys = new List<KeyValuePair<float, Object>>();
        private static List<InvokeCall> s_invokes = new List<InvokeCall>();
        private static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
        private static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        private static List<AsyncOperation> s_loads = new List<AsyncOperation>();
        private static string s_pendingScene;

        internal static int s_frame;
        internal static float s_levelLoadTime;
        internal static string s_sceneName = "";

        /// <summary>Set by Application.Quit: the player ends.</summary>
        public static bool QuitRequested;

        /// <summary>Called with the scene's name once it has loaded.</summary>
        public static event Action<string> SceneLoaded;

        private class InvokeCall
        {
            public MonoBehaviour target;
            public string method;
            public float time;
        }

        /// <summary>The live scene objects (DontDestroyOnLoad ones too), oldest first.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get
            {
                s_objects.RemoveAll(go => go.m_destroyed);
                return s_objects.ToArray();
            }
        }

        public static void AddScene(string name, Action build)
        {
            s_scenes[name] = build;
        }

        public static bool HasScene(string name)
        {
            return s_scenes.ContainsKey(name);
        }

        /// <summary>Loads a scene now: the first scene, before any frame.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in Objects)
            {
                if ((object)go.transform.parent == null && !go.m_dontDestroy)
                {
                    DestroyNow(go);
                }
            }
            s_sceneName = name;
            s_levelLoadTime = Time.time;
            s_scenes[name]();
            if (SceneLoaded != null)
            {
                SceneLoaded(name);
            }
        }

        internal static void RequestScene(string name)
        {
            if (!s_scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            s_pendingScene = name;
        }

        internal static AsyncOperation RequestSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.m_scene = name;
            s_loads.Add(op);
            return op;
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            s_frame++;
            foreach (Behaviour b in Live())
            {
                if (!b.m_started && b.isActiveAndEnabled)
                {
                    b.m_started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, because a frame here is one 0.02 s step,
            // the same as Unity's default fixed timestep.
            SendAll("FixedUpdate");
            Physics.Simulate(FrameTime);
            SendAll("Update");
            RunCoroutines();
            SendAll("LateUpdate");
            foreach (KeyValuePair<float, Object> d in s_destroys.ToArray())
            {
                if (Due(d.Key))
                {
                    s_destroys.Remove(d);
                    DestroyNow(d.Value);
                }
            }
            foreach (AsyncOperation op in s_loads.ToArray())
            {
                // Unity loads over several frames, but here an async load reports 0.9 progress on
                // the first frame it sees. When activation is allowed, it finishes and loads the
                // scene at the end of that same frame.
                op.m_progress = 0.9f;
                if (op.allowSceneActivation)
                {
                    s_loads.Remove(op);
                    s_pendingScene = op.m_scene;
                    op.m_done = true;
                    op.m_progress = 1f;
                }
            }
            if (s_pendingScene != null)
            {
                string name = s_pendingScene;
                s_pendingScene = null;
                LoadScene(name);
            }
            Input.EndFrame();
        }

        private static Behaviour[] Live()
        {
            s_behaviours.RemoveAll(b => b.m_destroyed);
            return s_behaviours.ToArray();
        }

        private static void SendAll(string message)
        {
            foreach (Behaviour b in Live())
            {
                if (b.m_started && b.isActiveAndEnabled)
                {
                    Send(b, message);
                }
            }
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        internal static void Register(Component c)
        {
            if (c is Behaviour)
            {
                s_behaviours.Add((Behaviour)c);
            }
        }

        /// <summary>Calls a message by name, private or public, as Unity does; an exception is printed and the frame goes on.</summary>
        internal static void Send(Component target, string message, object arg = null)
        {
            MethodInfo m = FindMessage(target.GetType(), message, arg == null ? null : arg.GetType());
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(target, arg == null ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                PrintError(e.InnerException);
            }
        }

        public static void PrintError(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        private static MethodInfo FindMessage(Type type, string name, Type argType)
        {
            string key = type.FullName + ":" + name + ":" + argType;
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found))
            {
                return found;
            }
            Type[] args = argType == null ? Type.EmptyTypes : new Type[] { argType };
            for (Type t = type; t != null && t != typeof(Behaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
                if (found != null)
                {
                    break;
                }
            }
            s_methods[key] = found;
            return found;
        }

        /// <summary>Awake (once) then OnEnable, for a component whose object is active in the hierarchy.</summary>
        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if ((object)b == null || c.m_destroyed)
            {
                return;
            }
            if (!b.m_awoken)
            {
                b.m_awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy && !b.m_destroyed)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now)
            {
                WakeTree(go);
            }
            else if (was && !now)
            {
                SleepTree(go);
            }
        }

        internal static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_components.ToArray())
            {
                if (go.activeInHierarchy)
                {
                    Wake(c);
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                WakeTree(child.gameObject);
            }
        }

        /// <summary>OnDisable and coroutines stopped under an object that was active (its own flag may have just gone off).</summary>
        private static void SleepTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_awoken && b.enabled && !b.m_destroyed)
                {
                    Send(b, "OnDisable");
                }
                if (c is MonoBehaviour)
                {
                    StopCoroutines((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                if (child.gameObject.m_activeSelf)
                {
                    SleepTree(child.gameObject);
                }
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_destroys.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                if (go.activeInHierarchy)
                {
                    SleepTree(go);
                }
                if ((object)go.transform.parent != null)
                {
                    go.transform.parent.m_children.Remove(go.transform);
                }
                go.transform.m_parent = null;
                Obliterate(go);
                return;
            }
            Component c = obj as Component;
            if ((object)c != null && !(c is Transform))
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_awoken)
                {
                    if (b.isActiveAndEnabled)
                    {
                        Send(b, "OnDisable");
                    }
                    Send(b, "OnDestroy");
                }
                if (c is MonoBehaviour)
                {
                    StopCoroutines((MonoBehaviour)c);
                }
                c.m_destroyed = true;
                c.gameObject.m_components.Remove(c);
            }
        }

        private static void Obliterate(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if ((object)b != null && b.m_awoken && !b.m_destroyed)
                {
                    Send(b, "OnDestroy");
                }
                if (c is MonoBehaviour)
                {
                    StopCoroutines((MonoBehaviour)c);
                }
                c.m_destroyed = true;
            }
            go.m_destroyed = true;
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Obliterate(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.m_owner = owner;
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in s_coroutines)
            {
                if ((object)co.m_owner == (object)owner)
                {
                    co.m_done = true;
                }
            }
        }

        /// <summary>Runs a coroutine to its next yield and notes what it waits on.</summary>
        private static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    PrintError(e);
                    co.m_done = true;
                    return;
                }
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0)
                    {
                        co.m_done = true;
                    }
                    continue;
                }
                object wait = top.Current;
                if (wait is IEnumerator)
                {
                    co.m_stack.Push((IEnumerator)wait);
                    continue;
                }
                co.m_wait = wait;
                co.m_frame = s_frame;
                if (wait is WaitForSeconds)
                {
                    co.m_until = Time.time + ((WaitForSeconds)wait).m_seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            object wait = co.m_wait;
            if (wait is WaitForSeconds)
            {
                return Due(co.m_until);
            }
            if (wait is AsyncOperation)
            {
                return ((AsyncOperation)wait).isDone;
            }
            // A WaitForEndOfFrame, a null yield or any other value resumes in the next frame's
            // coroutine pass after Update. In Unity, WaitForEndOfFrame resumes at the end of the
            // current frame. A yielded Coroutine here also resumes on the next frame, not when
            // that coroutine finishes as in Unity.
            return s_frame > co.m_frame;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (!co.m_done && Ready(co))
                {
                    Advance(co);
                }
            }
            s_coroutines.RemoveAll(co => co.m_done);
            foreach (InvokeCall call in s_invokes.ToArray())
            {
                if (Due(call.time))
                {
                    s_invokes.Remove(call);
                    if (!call.target.m_destroyed)
                    {
                        Send(call.target, call.method);
                    }
                }
            }
        }

        // A time is due in the frame that reaches it, float rounding aside.
        private static bool Due(float time)
        {
            return time <= Time.time + 1e-4f;
        }

        internal static void Invoke(MonoBehaviour target, string method, float time)
        {
            InvokeCall call = new InvokeCall();
            call.target = target;
            call.method = method;
            call.time = Time.time + time;
            s_invokes.Add(call);
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_invokes.RemoveAll(c => (object)c.target == (object)target && c.method == method);
        }

        /// <summary>
        /// A and B meet as physics would report it: both sides get OnTriggerEnter when either collider is a trigger,
        /// else OnCollisionEnter. Messages go to the collider's object and to the object of the Rigidbody it hangs on.
        /// </summary>
        public static bool Touch(GameObject a, GameObject b)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if ((object)ca == null || (object)cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                return false;
            }
            bool trigger = ca.isTrigger || cb.isTrigger;
            Contact(ca, cb, trigger);
            Contact(cb, ca, trigger);
            return true;
        }

        private static void Contact(Collider self, Collider other, bool trigger)
        {
            List<GameObject> targets = new List<GameObject>();
            targets.Add(self.gameObject);
            Rigidbody body = FindBody(self.transform);
            if ((object)body != null && (object)body.gameObject != (object)self.gameObject)
            {
                targets.Add(body.gameObject);
            }
            Rigidbody otherBody = FindBody(other.transform);
            object arg = trigger ? (object)other : new Collision((object)otherBody != null ? otherBody.gameObject : other.gameObject);
            foreach (GameObject go in targets)
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c is MonoBehaviour && ((MonoBehaviour)c).isActiveAndEnabled)
                    {
                        Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", arg);
                    }
                }
            }
        }

        private static Rigidbody FindBody(Transform t)
        {
            for (; (object)t != null; t = t.parent)
            {
                Rigidbody r = t.GetComponent<Rigidbody>();
                if ((object)r != null)
                {
                    return r;
                }
            }
            return null;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Always 0.02 s, the fixed frame length, instead of the measured length of the last frame
        /// as in Unity.
        /// </summary>
        public static float deltaTime { get { return Host.FrameTime; } }
        /// <summary>
        /// The frame count times 0.02 s, so time moves only when the player calls Step, never with
        /// the wall clock as in Unity.
        /// </summary>
        public static float time { get { return (float)(Host.s_frame * (double)Host.FrameTime); } }
        public static int frameCount { get { return Host.s_frame; } }
        public static float timeSinceLevelLoad { get { return time - Host.s_levelLoadTime; } }
    }

    /// <summary>
    /// Only these four keys exist in this stub, unlike Unity's full KeyCode set.
    /// </summary>
    public enum KeyCode
    {
        None,
        Space,
        Escape,
        Q
    }

    public static class Input
    {
        private static bool s_down, s_held, s_up;
        private static List<KeyCode> s_keys = new List<KeyCode>();

        public static Vector3 mousePosition;

        /// <summary>
        /// Only mouse button 0 can be pressed here, so any other button always reads as not
        /// pressed.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
        /// <summary>
        /// True only during the next Step after the player's SetKeyDown, since EndFrame clears the
        /// keys. Unity reports a held key across frames, but no key is held here.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }

        /// <summary>The player presses (true) or releases (false) mouse button 0 for the next frame.</summary>
        public static void SetMouseButton(bool pressed)
        {
            s_down = pressed && !s_held;
            s_up = !pressed && s_held;
            s_held = pressed;
        }

        /// <summary>The player holds a key down for the next frame.</summary>
        public static void SetKeyDown(KeyCode key)
        {
            s_keys.Add(key);
        }

        internal static void EndFrame()
        {
            s_down = false;
            s_up = false;
            s_keys.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + Text(message)); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + Text(message)); }
        public static void LogError(object message) { Console.WriteLine("error: " + Text(message)); }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }

    public enum RuntimePlatform
    {
        Android = 11
    }

    public static class Application
    {
        /// <summary>The player stands in for the phone.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static string streamingAssetsPath
        {
            get
            {
                // A StreamingAssets folder beside the program, created when first read. In Unity
                // the path points into the build, and the getter creates nothing.
                string path = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1080 x 1920 portrait screen, also used by Camera's screen mapping, instead of
        /// the device's real size as in Unity.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, float> s_floats = new Dictionary<string, float>();

        public static bool HasKey(string key) { return s_floats.ContainsKey(key); }

        public static float GetFloat(string key)
        {
            float value;
            return s_floats.TryGetValue(key, out value) ? value : 0f;
        }

        public static void SetFloat(string key, float value) { s_floats[key] = value; }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_frame;
        internal float m_until;
        internal bool m_done;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string m_scene;
        internal float m_progress;
        internal bool m_done;

        public bool allowSceneActivation = true;
        public float progress { get { return m_progress; } }
        public bool isDone { get { return m_done; } }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        private Func<bool> m_predicate;

        public WaitUntil(Func<bool> predicate)
        {
            m_predicate = predicate;
        }

        public override bool keepWaiting { get { return !m_predicate(); } }
    }

    /// <summary>No network here: done at once, with an error and no texture.</summary>
    public class WWW
    {
        public WWW(string url)
        {
        }

        public bool isDone { get { return true; } }
        public Texture2D texture { get { return null; } }
        public string error { get { return "no network here"; } }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Host.s_sceneName; } }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the current frame, as in Unity.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.RequestScene(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Host.RequestSceneAsync(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene();
        }
    }
}
