// Stand-in for the Unity engine's player loop: it plays Unity's part in running the scripts
// (object lifecycle, frames, coroutines, Invoke, Destroy, scene loads). The example and the tests
// drive it; the scripts of src/ never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityStub
{
    public static class Engine
    {
        /// <summary>
        /// Every Step advances time by exactly this much, so a run's timing is the same each time,
        /// while Unity's frames last as long as the hardware takes.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int frame;
        internal static bool loading;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(UnityEngine.Object obj, double due)> destroyQueue = new List<(UnityEngine.Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;

        /// <summary>Builds the named scene; set by the example.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Every line the scripts and stand-ins print.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool Echo = true;
        public static string CurrentScene;
        /// <summary>
        /// A fixed 1080 by 1920 screen that Camera.ScreenPointToRay reads; Unity reports the real
        /// display's size instead.
        /// </summary>
        public static int ScreenWidth = 1080, ScreenHeight = 1920;

        /// <summary>
        /// Game time is the frame count times FrameTime, so three Steps give 0.05 seconds whatever
        /// the wall clock did, unlike Unity, whose time follows real elapsed time.
        /// </summary>
        internal static double Now => frame * (double)FrameTime;
        /// <summary>The scene's root objects, in creation order.</summary>
        public static IReadOnlyList<GameObject> Roots => roots;

        public static void Print(string line)
        {
            Log.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        /// <summary>Forgets every object, coroutine and pending call.</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            pendingScene = null; frame = 0; Log.Clear();
            Input.Clear();
        }

        /// <summary>While loading, new objects get no callbacks; EndLoad wakes the scene as Unity does after reading a scene file.</summary>
        public static void BeginLoad() { loading = true; }
        public static void EndLoad()
        {
            loading = false;
            foreach (var r in roots.ToArray()) Refresh(r);
        }

        /// <summary>Ends the scene's objects and builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            CurrentScene = name;
            BeginLoad();
            try { SceneBuilder?.Invoke(name); }
            finally { EndLoad(); }
        }

        /// <summary>Marks an object as an asset (a prefab): out of the scene, no callbacks.</summary>
        public static GameObject AsPrefab(GameObject go)
        {
            roots.Remove(go);
            go.isAsset = true;
            return go;
        }

        internal static IEnumerable<GameObject> All()
        {
            var list = new List<GameObject>();
            foreach (var r in roots.ToArray()) Collect(r, list);
            return list;
        }

        internal static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (var c in go.transform.children.ToArray()) Collect(c.gameObject, list);
        }

        internal static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in All())
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb && mb.live) list.Add(mb);
            return list;
        }

        /// <summary>Brings the callbacks of a subtree in line with its active state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (loading || go.destroyed) return;
            var list = new List<GameObject>();
            Collect(go, list);
            foreach (var g in list)
                foreach (var c in g.components.ToArray())
                    Sync(c);
        }

        internal static void Sync(Component c)
        {
            if (loading || c.destroyed) return;
            bool active = c.gameObject.activeInHierarchy;
            if (c is MonoBehaviour mb)
            {
                if (active && !mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                bool live = c.gameObject.activeInHierarchy && mb.enabled && !mb.destroyed;
                if (live && !mb.live)
                {
                    mb.live = true;
                    Call(mb, "OnEnable");
                }
                else if (!live && mb.live)
                {
                    mb.live = false;
                    Call(mb, "OnDisable");
                    if (!c.gameObject.activeInHierarchy) mb.StopAllCoroutines();
                }
            }
            else c.SetLive(active && (!(c is Behaviour b) || b.enabled));
        }

        internal static MethodInfo Method(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out var m)) return m;
            for (var k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
            {
                foreach (var mi in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
                if (m != null) break;
            }
            methods[(t, name)] = m;
            return m;
        }

        /// <summary>Calls a script's method by name; an exception is printed with the script's name.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) return null;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Exception(mb, e.InnerException); }
            catch (Exception e) { Exception(mb, e); }
            return null;
        }

        internal static void Exception(MonoBehaviour mb, Exception e)
        {
            Print(e.GetType().Name + ": " + e.Message + " (in " + mb.GetType().Name + " on " + mb.name + ")");
        }

        /// <summary>Runs an event system callback (a press, a scroll); as Unity logs an exception there and goes on, it is printed with the script's name.</summary>
        public static void Guard(Action callback)
        {
            try { callback(); }
            catch (Exception e)
            {
                var script = new System.Diagnostics.StackTrace(e).GetFrames().Select(f => f.GetMethod()?.DeclaringType)
                    .Select(t => { while (t?.DeclaringType != null) t = t.DeclaringType; return t; })
                    .FirstOrDefault(t => typeof(MonoBehaviour).IsAssignableFrom(t));
                Print(e.GetType().Name + ": " + e.Message + " (in " + (script?.Name ?? "an event listener") + ")");
            }
        }

        internal static object Convert(object arg, Type t)
        {
            if (arg == null || t.IsInstanceOfType(arg)) return arg;
            if (arg is string s)
            {
                if (t == typeof(int)) return int.Parse(s);
                if (t == typeof(float)) return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
                if (t == typeof(bool)) return bool.Parse(s);
            }
            return System.Convert.ChangeType(arg, t);
        }

        /// <summary>One frame: Start, Update, coroutines, Invoke, audio, end-of-frame destroys and scene loads.</summary>
        public static void Step()
        {
            frame++;
            foreach (var mb in LiveBehaviours())
                if (!mb.started && mb.live) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in LiveBehaviours())
                if (mb.live && mb.started) Call(mb, "Update");
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.lastFrame == frame) continue;
                if (co.Ready()) co.Advance();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.due > Now + 1e-6) continue;
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(inv.owner, inv.method);
            }
            foreach (var go in All())
                foreach (var c in go.components)
                    if (c.live) c.Tick(FrameTime);
            foreach (var d in destroyQueue.ToArray())
            {
                if (d.due > Now + 1e-6) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null)
            {
                var s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < n; i++) Step();
        }

        internal static void DestroyNow(UnityEngine.Object o)
        {
            if (o == null || o.destroyed) return;
            if (o is GameObject go)
            {
                var list = new List<GameObject>();
                Collect(go, list);
                foreach (var g in list)
                    foreach (var c in g.components.ToArray()) Remove(c);
                go.transform.DetachFromParent();
                roots.Remove(go);
                foreach (var g in list) g.destroyed = true;
            }
            else if (o is Component c)
            {
                Remove(c);
                c.gameObject.components.Remove(c);
            }
        }

        static void Remove(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
                invokes.RemoveAll(i => i.owner == mb);
            }
            else c.SetLive(false);
            c.destroyed = true;
        }
    }
}
