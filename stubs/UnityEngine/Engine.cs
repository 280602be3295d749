// Stand-in for Unity's player loop (UnityEngine internals): the frame loop, object registry, life-cycle
// messages, coroutines and destruction. Engine is the stand-in's own API for the host (Player) and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal enum Phase { Outside, Start, Fixed, Update, Coroutines, Late, GUI, End, Destroy }

    /// <summary>Runs Unity's part: frames of 1/30 s virtual time, life-cycle calls, coroutines, destroys.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> updatables = new List<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<string> guiPresses = new List<string>();
        static Phase phase = Phase.Outside;
        static int frameCount;
        static bool resetting;

        /// <summary>Folder that Resources.Load reads (views *.prefab, text assets).</summary>
        public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        /// <summary>Set by Application.Quit(); the host stops on it.</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>The root GameObjects alive in the scene, in creation order.</summary>
        public static GameObject[] Roots
        {
            get { return objects.Where(o => !o.destroyed && !o.isAsset && o.transform.parentT == null).ToArray(); }
        }
        /// <summary>Number of frames run since start or Reset.</summary>
        public static int FrameCount { get { return frameCount; } }

        /// <summary>One frame: pending Starts, FixedUpdate, Update, coroutines, LateUpdate, OnGUI, end-of-frame waits, destroys.</summary>
        public static void Frame()
        {
            WWW.AwaitInFlight();
            frameCount++;
            Time.Advance();
            phase = Phase.Start;
            RunStarts();
            phase = Phase.Fixed;
            if (Time.timeScale > 0f) // no fixed step runs while time is frozen, as in Unity
            {
                // FixedUpdate and WaitForFixedUpdate run exactly once in each frame that has
                // timeScale above 0. Unity runs as many fixed steps as its fixed timestep fits
                // into the elapsed time, which can be none or several in one frame.
                ForEachActive("FixedUpdate");
                StepCoroutines(c => c.wait is WaitForFixedUpdate);
            }
            phase = Phase.Update;
            foreach (Component c in updatables.ToArray())
            {
                if (c.destroyed || !c.started && c is MonoBehaviour) continue;
                if (c is MonoBehaviour mb) { if (mb.isActiveAndEnabled) Call(mb, "Update"); }
                else if (c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Guard(c.EngineUpdate);
            }
            phase = Phase.Coroutines;
            StepCoroutines(c => !(c.wait is WaitForFixedUpdate || c.wait is WaitForEndOfFrame || c.wait is Coroutine));
            phase = Phase.Late;
            ForEachActive("LateUpdate");
            phase = Phase.GUI;
            ForEachActive("OnGUI");
            phase = Phase.End;
            StepCoroutines(c => c.wait is WaitForEndOfFrame);
            phase = Phase.Destroy;
            RunDestroys();
            phase = Phase.Outside;
        }

        /// <summary>Presses the immediate-mode GUI button with that text: the next GUI.Button(rect, text)
        /// call inside an OnGUI returns true (one press, consumed by that call).</summary>
        public static void PressGUIButton(string text) { guiPresses.Add(text); }
        internal static bool InGUI { get { return phase == Phase.GUI; } }
        internal static bool TakeGUIPress(string text) { return guiPresses.Remove(text); }

        /// <summary>A touch at that screen point as the mouse gives it: Input.mousePosition moves there now,
        /// GetMouseButtonDown(0) holds in the next frame and GetMouseButtonUp(0) in the frame after; a touch
        /// already released was pressed and let go in the frame that has run.</summary>
        public static void Touch(Vector3 screenPoint, bool released = false) { Input.Touch(screenPoint, released); }

        /// <summary>Runs frames for that much virtual (unscaled) time.</summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs frames until cond() holds or maxSeconds of virtual time passed; returns cond().</summary>
        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            int n = (int)Math.Ceiling(maxSeconds / FrameTime - 1e-4);
            for (int i = 0; i < n && !cond(); i++) Frame();
            return cond();
        }

        /// <summary>Destroys every object, clears PlayerPrefs and resource caches, resets time and pending work.</summary>
        public static void Reset()
        {
            resetting = true;
            try
            {
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parentT == null) DestroyNow(go);
            }
            finally { resetting = false; }
            objects.Clear();
            updatables.Clear();
            coroutines.Clear();
            destroys.Clear();
            guiPresses.Clear();
            PlayerPrefs.DeleteAll();
            Resources.ClearCache();
            WWW.ForgetInFlight();
            Time.Reset();
            Input.Reset();
            frameCount = 0;
            phase = Phase.Outside;
            QuitRequested = false;
        }

        // ---- registry ----
        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> AllObjects() { return objects.Where(o => !o.destroyed).ToArray(); }
        internal static void RegisterComponent(Component c)
        {
            if (c.HasEngineUpdate || c is MonoBehaviour && Magic.Has(c.GetType(), "Start", "Update", "FixedUpdate", "LateUpdate", "OnGUI"))
                updatables.Add(c);
            else c.started = true;
        }
        internal static T[] Cast<T>(Component[] a) where T : Component
        {
            T[] r = new T[a.Length];
            for (int i = 0; i < a.Length; i++) r[i] = (T)a[i];
            return r;
        }
        internal static List<GameObject> Subtree(GameObject root)
        {
            List<GameObject> r = new List<GameObject>();
            AddSubtree(root.transform, r);
            return r;
        }
        static void AddSubtree(Transform t, List<GameObject> r)
        {
            r.Add(t.go);
            foreach (Transform c in t.children.ToArray()) AddSubtree(c, r);
        }

        // ---- messages ----
        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { LogException(e); }
        }
        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogError(e.GetType().FullName + ": " + e.Message + "\n" + e.StackTrace);
        }
        /// <summary>Calls a parameterless magic method on a MonoBehaviour if its class (or a base) declares it.</summary>
        internal static void Call(Component c, string method)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = Magic.Find(c.GetType(), method, null);
            if (m == null) return;
            try
            {
                object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[m.GetParameters().Length]);
                // A Start written as an IEnumerator runs as a coroutine.
                if (r is IEnumerator routine && method == "Start") ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (Exception e) { LogException(e); }
        }
        /// <summary>SendMessage: calls the named method on every MonoBehaviour of go; returns whether one had it.</summary>
        internal static bool Message(GameObject go, string method, object value)
        {
            if (go.destroyed || !go.activeInHierarchy) return false; // messages are not sent to inactive objects
            bool found = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo m = Magic.Find(c.GetType(), method, value);
                if (m == null) continue;
                found = true;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { value ?? Magic.Default(ps[0].ParameterType) };
                try { m.Invoke(c, args); }
                catch (Exception e) { LogException(e); }
            }
            return found;
        }
        static void ForEachActive(string method)
        {
            foreach (Component c in updatables.ToArray())
                if (c is MonoBehaviour mb && mb.started && mb.isActiveAndEnabled) Call(mb, method);
        }
        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (Component c in updatables.ToArray())
                {
                    if (c.started || !(c is MonoBehaviour mb) || !mb.isActiveAndEnabled) continue;
                    c.started = true;
                    again = true;
                    Call(mb, "Start");
                }
            }
        }

        // ---- activation ----
        internal static void AwakeAndEnable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (c is MonoBehaviour mb && mb.enabled && !c.destroyed && c.go.activeInHierarchy) Call(mb, "OnEnable");
        }
        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject root)
        {
            return Subtree(root).Select(g => new KeyValuePair<GameObject, bool>(g, g.activeInHierarchy)).ToList();
        }
        /// <summary>Runs Awake/OnEnable or OnDisable where activeInHierarchy changed; deactivation stops coroutines.</summary>
        internal static void ApplyActiveChanges(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (KeyValuePair<GameObject, bool> kv in before)
            {
                GameObject go = kv.Key;
                if (go.destroyed || go.activeInHierarchy == kv.Value) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (c.destroyed || go.activeInHierarchy == kv.Value) continue;
                    if (!kv.Value) AwakeAndEnable(c);
                    else if (c is MonoBehaviour mb)
                    {
                        if (mb.enabled && mb.awoken) Call(mb, "OnDisable");
                        StopCoroutines(mb);
                    }
                }
            }
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float at)
        {
            if (!destroys.Any(d => ReferenceEquals(d.Key, obj) && d.Value <= at))
                destroys.Add(new KeyValuePair<Object, float>(obj, at));
        }
        static void RunDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                List<KeyValuePair<Object, float>> due = destroys.Where(d => d.Value <= Time.time).ToList();
                if (due.Count == 0) break;
                destroys.RemoveAll(d => d.Value <= Time.time);
                foreach (KeyValuePair<Object, float> d in due) DestroyNow(d.Key);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken && mb.enabled && c.go.activeInHierarchy) Call(mb, "OnDisable");
                StopCoroutines(mb);
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            c.go.components.Remove(c);
            updatables.Remove(c);
        }
        static void DestroyGameObject(GameObject go)
        {
            List<GameObject> all = Subtree(go);
            foreach (GameObject g in all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !c.destroyed) Call(mb, "OnDisable");
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour mb) { StopCoroutines(mb); if (mb.awoken && !c.destroyed) Call(mb, "OnDestroy"); }
                    c.destroyed = true;
                }
            Transform p = go.transform.parentT;
            if (p != null) p.children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                if (!resetting) objects.Remove(g);
            }
            if (!resetting) updatables.RemoveAll(c => c.destroyed);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour host, IEnumerator routine)
        {
            Coroutine c = new Coroutine { host = host, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour host)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (c.host == host) { c.done = true; coroutines.Remove(c); }
        }
        static void StepCoroutines(Func<Coroutine, bool> kind)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && kind(c) && Ready(c)) Step(c);
        }
        static bool Ready(Coroutine c)
        {
            object w = c.wait;
            if (w is WaitForEndOfFrame) return frameCount > c.yieldFrame || c.yieldPhase < Phase.End && c.yieldPhase != Phase.Outside;
            if (frameCount <= c.yieldFrame) return false;
            if (w is WaitForSeconds ws) return Time.time >= c.waitUntil - 1e-5f;
            if (w is WWW www) return www.isDone;
            return true;
        }
        static void Step(Coroutine c)
        {
            while (true)
            {
                if (c.done) return;
                if (c.host.destroyed || !c.host.go.activeInHierarchy) { c.done = true; coroutines.Remove(c); return; }
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; }
                if (c.done) return; // stopped from inside
                if (!more)
                {
                    c.done = true;
                    coroutines.Remove(c);
                    foreach (Coroutine w in c.waiters.ToArray()) if (!w.done) Step(w);
                    c.waiters.Clear();
                    return;
                }
                object y = c.routine.Current;
                c.wait = y;
                c.yieldFrame = frameCount;
                c.yieldPhase = phase;
                if (y is WaitForSeconds s) c.waitUntil = Time.time + s.seconds;
                if (y is Coroutine inner)
                {
                    if (!inner.done) { inner.waiters.Add(c); return; }
                    continue;
                }
                return;
            }
        }

        /// <summary>Magic-method lookup by reflection, public or not, most derived declaration first.</summary>
        static class Magic
        {
            static readonly Dictionary<(Type, string, Type), MethodInfo> cache = new Dictionary<(Type, string, Type), MethodInfo>();
            const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            internal static bool Has(Type t, params string[] names) { return names.Any(n => Find(t, n, null) != null); }

            /// <summary>Prefers a one-parameter overload that accepts value, else a parameterless one.</summary>
            internal static MethodInfo Find(Type type, string name, object value)
            {
                Type vt = value?.GetType();
                var key = (type, name, vt ?? typeof(void));
                if (cache.TryGetValue(key, out MethodInfo hit)) return hit;
                MethodInfo best = null;
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    MethodInfo one = null, none = null;
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name != name || m.IsGenericMethodDefinition) continue;
                        ParameterInfo[] ps = m.GetParameters();
                        if (ps.Length == 0) none = m;
                        else if (ps.Length == 1 && (vt == null ? true : ps[0].ParameterType.IsAssignableFrom(vt))) one = one ?? m;
                    }
                    best = vt != null ? one ?? none : none ?? one;
                    if (best != null) break;
                }
                cache[key] = best;
                return best;
            }
            internal static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        }
    }

    public class YieldInstruction { }

    /// <summary>Handle of a running coroutine; yield it to wait until the routine has finished.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour host;
        internal IEnumerator routine;
        internal bool done;
        internal object wait;
        internal int yieldFrame;
        internal Phase yieldPhase;
        internal float waitUntil;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
