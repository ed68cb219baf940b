// Stand-in for the engine (UnityEngine): the player loop, scene loading and coroutines, and the
// calls the host (the example, the tests) makes to drive them. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<string, Action>> builders = new List<KeyValuePair<string, Action>>();
        static bool building;
        static object pendingLoad;
        internal static double time, fixedTime, levelLoadTime;
        internal static string sceneName = string.Empty;
        internal static int sceneIndex = -1;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quitRequested;
        /// <summary>Exceptions thrown by the scripts, printed as the engine's console would.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        public static string loadedScene { get { return sceneName; } }
        public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        /// <summary>Registers the builder of a scene; the order of registration gives the build index.</summary>
        public static void AddScene(string name, Action build)
        {
            builders.RemoveAll(b => b.Key == name);
            builders.Add(new KeyValuePair<string, Action>(name, build));
        }

        /// <summary>Clears the process's engine state: every object, saved key, input and clock.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            objects.Clear(); destroyQueue.Clear(); coroutines.Clear(); exceptions.Clear();
            pendingLoad = null; building = false; quitRequested = false;
            time = fixedTime = levelLoadTime = 0;
            sceneName = string.Empty; sceneIndex = -1;
            Time.timeScale = 1; Time.frameCount = 0; Time.deltaTime = 0;
            Application.targetFrameRate = -1;
            AudioListener.volume = 1;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Screen.SetResolution(1920, 1080, true);
            Social.Active = null;
        }

        internal static void RequestLoad(object scene) { pendingLoad = scene; }

        /// <summary>Loads a scene at once: every object not kept is destroyed and the scene's builder runs.</summary>
        public static void Load(object scene)
        {
            int index = scene is int ? (int)scene : builders.FindIndex(b => b.Key == (string)scene);
            string name = index >= 0 && index < builders.Count ? builders[index].Key : scene.ToString();
            foreach (GameObject go in objects.ToArray())
                if (!go.keep && !go.destroyed) DestroyNow(go);
            sceneName = name;
            sceneIndex = index;
            levelLoadTime = time;
            if (index < 0 || index >= builders.Count)
            {
                // Unlike the engine, which refuses with an error a scene that is not in the build,
                // an unknown name or index here still clears the scene and leaves it empty.
                Debug.Log("Scene '" + name + "' has no builder: an empty scene is loaded");
                return;
            }
            building = true;
            try { builders[index].Value(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) Wake(go);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!building && c.gameObject.activeInHierarchy) WakeComponent(c);
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) WakeComponent(c);
        }

        static void WakeComponent(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null || c.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy) SetLive(b, true);
        }

        internal static void SetLive(Behaviour b, bool live)
        {
            if (b.live == live) return;
            b.live = live;
            Call(b, live ? "OnEnable" : "OnDisable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (building) return;
            List<GameObject> tree = new List<GameObject>();
            Collect(go.transform, tree);
            foreach (GameObject g in tree)
            {
                if (nowActive && g.activeInHierarchy) Wake(g);
                if (!nowActive)
                {
                    foreach (Behaviour b in g.components.OfType<Behaviour>()) SetLive(b, false);
                    coroutines.RemoveAll(co => co.owner.gameObject == g);
                }
            }
        }

        static void Collect(Transform t, List<GameObject> into)
        {
            into.Add(t.gameObject);
            foreach (Transform child in t.children) Collect(child, into);
        }

        /// <summary>
        /// OnDisable is sent but OnDestroy never is, unlike the engine, which calls OnDestroy on
        /// the scripts it destroys.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = new List<GameObject>();
                Collect(go.transform, tree);
                foreach (GameObject g in tree)
                {
                    foreach (Behaviour b in g.components.OfType<Behaviour>()) SetLive(b, false);
                    coroutines.RemoveAll(co => co.owner.gameObject == g);
                    foreach (Component c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                return;
            }
            Component comp = (Component)obj;
            if (comp is Behaviour) SetLive((Behaviour)comp, false);
            coroutines.RemoveAll(co => co.owner == comp);
            comp.destroyed = true;
            comp.gameObject.components.Remove(comp);
        }

        /// <summary>Calls a message by name: public or private, declared here or in a base class, with or without its parameter.</summary>
        internal static object Call(Component target, string method, object value = null)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == method && x.GetParameters().Length <= 1)
                     .OrderByDescending(x => x.GetParameters().Length == 1 && value != null && x.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                     .FirstOrDefault();
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? new object[0] : new[] { value };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                exceptions.Add(e.InnerException);
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + method + ")");
                return null;
            }
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToArray().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => b.live && !b.destroyed);
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Running().ToArray())
                if (b.live && b.started && b.gameObject.activeInHierarchy) Call(b, message);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in Running().Where(b => !b.started).ToArray())
            {
                b.started = true;
                IEnumerator routine = Call(b, "Start") as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
        }

        /// <summary>The game time of one frame at the target frame rate (60 where it is unset), before timeScale.</summary>
        static float FrameStep { get { return Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60f; } }

        /// <summary>One frame: FixedUpdate steps, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            // Game time grows by the same step every frame, whatever real time has passed, unlike
            // the engine, whose deltaTime follows the measured frame time.
            float dt = FrameStep * Time.timeScale;
            Time.frameCount++;
            time += dt;
            RunStarts();
            while (Time.timeScale > 0 && fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Time.deltaTime = dt;
            RunStarts();
            Send("Update");
            // Any yielded value other than WaitForSeconds or WaitForEndOfFrame waits one frame, so
            // yielding a Coroutine does not wait for it to finish as it does in the engine.
            foreach (Coroutine co in coroutines.ToArray())
                if (!(co.wait is WaitForEndOfFrame) && co.frame < Time.frameCount && (!(co.wait is WaitForSeconds) || time >= co.until - 1e-6))
                    Step(co);
            Send("LateUpdate");
            foreach (Coroutine co in coroutines.ToArray())
                if (co.wait is WaitForEndOfFrame) Step(co);
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            Input.EndFrame();
            if (pendingLoad != null)
            {
                object scene = pendingLoad;
                pendingLoad = null;
                Load(scene);
            }
        }

        /// <summary>Runs frames for this much game time at the frame rate (at least one frame).</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < frames && !quitRequested; i++) Frame();
        }

        internal static void Step(Coroutine co)
        {
            if (!coroutines.Contains(co)) return;
            bool more;
            try { more = co.routine != null && co.routine.MoveNext(); }
            catch (Exception e)
            {
                exceptions.Add(e);
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " (coroutine of " + co.owner.GetType().Name + ")");
                more = false;
            }
            if (!more) { coroutines.Remove(co); return; }
            co.wait = co.routine.Current;
            co.frame = Time.frameCount;
            if (co.wait is WaitForSeconds) co.until = time + ((WaitForSeconds)co.wait).seconds;
        }

        // Input from the device.
        public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
        public static void MouseDown(Vector3 position) { Input.mousePosition = position; Input.down[0] = true; }
        public static void MouseUp(Vector3 position) { Input.mousePosition = position; Input.up[0] = true; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal double until;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
