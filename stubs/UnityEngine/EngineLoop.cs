// Stand-in for Unity's player loop (not a Unity type): the host calls Frame once a frame; packages add tickers; tests Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Each Frame call runs, in order: due destroys, input and time, Start for enabled scripts not
    /// yet started, Update, LateUpdate, coroutine resumes, Invoke timers, tickers, each component's
    /// EngineStep, triggers, end-of-frame coroutines, a second destroy pass, and then any pending
    /// scene load. Unlike Unity, physics runs once a frame after LateUpdate with the scaled frame
    /// time, not at a fixed step before Update. Coroutines waiting on null or on seconds also
    /// resume after LateUpdate, not before it.
    /// </summary>
    public static class EngineLoop
    {
        internal sealed class Inv { internal MonoBehaviour m; internal string n; internal float at, rate; internal bool dead; }

        internal static readonly List<GameObject> objs = new List<GameObject>();
        internal static readonly List<Component> comps = new List<Component>();
        internal static readonly List<Coroutine> cos = new List<Coroutine>();
        internal static readonly List<Inv> invs = new List<Inv>();
        internal static readonly List<(Object o, float at)> dels = new List<(Object, float)>();
        static readonly List<Action> tickers = new List<Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> found = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int hold; // > 0 while a scene is built or a copy made: Awake waits
        internal static bool inFrame;

        public static void AddTicker(Action tick) => tickers.Add(tick);

        // An asset outside every scene (never active in the hierarchy); Instantiate makes live copies.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void Frame(float dt)
        {
            inFrame = true;
            try
            {
                Flush();
                Input.Begin();
                Time.Step(dt);
                for (int i = 0; i < comps.Count; i++)
                    if (comps[i] is MonoBehaviour m && m.on && !m.started) { m.started = true; Call(m, "Start"); }
                Each("Update");
                Each("LateUpdate");
                Resume(false);
                for (int i = 0; i < invs.Count; i++)
                {
                    Inv v = invs[i];
                    if (v.dead || v.m.dead || Time.time < v.at) continue;
                    if (v.rate > 0f) v.at += v.rate; else v.dead = true;
                    Call(v.m, v.n);
                }
                invs.RemoveAll(v => v.dead || v.m.dead);
                for (int i = 0; i < tickers.Count; i++)
                    try { tickers[i](); } catch (Exception e) { Debug.LogException(e); }
                int n = comps.Count;
                for (int i = 0; i < n; i++)
                {
                    Component c = comps[i];
                    if (!c.dead && c.go.activeInHierarchy && (!(c is Behaviour b) || b.en)) c.EngineStep(Time.deltaTime);
                }
                Physics.Triggers();
                Resume(true);
                Flush();
            }
            finally { inFrame = false; }
            if (SceneManager.pending >= 0) SceneManager.Load(SceneManager.pending);
            Input.End();
        }

        // Destroys every object (assets and DontDestroyOnLoad ones too) and all pending work, ad events and a loaded video too; scenes and tickers stay.
        public static void Reset()
        {
            hold = 0;
            inFrame = false;
            Unload(true);
            objs.Clear(); comps.Clear(); cos.Clear(); invs.Clear(); dels.Clear();
            Time.Reset(); Input.Reset(); SceneManager.Reset(); Physics.Reset();
            Application.quitRequested = false;
            GoogleMobileAds.Api.AdStandIn.Reset();
        }

        static void Each(string msg)
        {
            int n = comps.Count;
            for (int i = 0; i < n; i++) if (comps[i] is MonoBehaviour m && m.on && m.started) Call(m, msg);
        }

        internal static void WakeComp(Component c)
        {
            if (hold > 0 || c.dead || !(c is MonoBehaviour m) || !m.go.activeInHierarchy) return;
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            if (m.en && !m.on && !m.dead && m.go.activeInHierarchy) { m.on = true; Call(m, "OnEnable"); }
        }

        internal static void WakeAll() { foreach (GameObject g in objs.ToArray()) if (g.tr.par is null) g.Wake(); }

        // The most-derived method of that name (public or private) with argc parameters.
        internal static MethodInfo Find(Type t, string n, int argc)
        {
            if (found.TryGetValue((t, n, argc), out MethodInfo r)) return r;
            for (Type b = t; r == null && b != typeof(MonoBehaviour); b = b.BaseType)
                foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == n && mi.GetParameters().Length == argc) { r = mi; break; }
            return found[(t, n, argc)] = r;
        }

        // Calls a message; an exception is logged and the loop goes on, as in Unity. A returned IEnumerator runs as a coroutine.
        internal static bool Call(MonoBehaviour m, string n, object arg = null)
        {
            MethodInfo mi = arg == null ? null : Find(m.GetType(), n, 1);
            object[] a = mi == null ? Array.Empty<object>() : new[] { arg };
            if ((mi ??= Find(m.GetType(), n, 0)) == null) return false;
            try
            {
                // Here any message that returns an IEnumerator runs as a coroutine, Awake and
                // Update included, unlike Unity, which does not run those two as coroutines.
                if (mi.Invoke(m, BindingFlags.DoNotWrapExceptions, null, a, null) is IEnumerator e && m.go.activeInHierarchy) m.StartCoroutine(e);
            }
            catch (Exception e) { Debug.LogException(e); }
            return true;
        }

        internal static bool Send(GameObject g, string n, object arg)
        {
            bool any = false;
            foreach (Component c in g.cs.ToArray()) if (c is MonoBehaviour m && !m.dead && Call(m, n, arg)) any = true;
            return any;
        }

        internal static void StopAll(MonoBehaviour m) { foreach (Coroutine c in cos) if (c.m == m) c.done = true; }

        // Runs a coroutine to its next yield; a yielded IEnumerator runs nested.
        internal static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.m.dead) { c.done = true; break; }
                IEnumerator e = c.st.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); c.done = true; break; }
                if (c.done) break;
                if (!more) { c.st.Pop(); c.done = c.st.Count == 0; continue; }
                if (e.Current is IEnumerator sub) { c.st.Push(sub); continue; }
                c.wait = e.Current;
                c.frame = Time.frameCount;
                if (c.wait is WaitForSeconds w) c.at = Time.time + w.s;
                break;
            }
        }

        static void Resume(bool endOfFrame)
        {
            int n = cos.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine c = cos[i];
                object w = c.wait;
                if (!c.done && (w is WaitForEndOfFrame ? endOfFrame : !endOfFrame && c.frame < Time.frameCount && (w is WaitForSeconds
                    ? Time.time >= c.at : w is Coroutine o ? o.done : !(w is AsyncOperation op) || op.isDone))) Step(c);
            }
            cos.RemoveAll(c => c.done);
        }

        // Destroys what is due (OnDisable, OnDestroy); from then on the object reads as null.
        static void Flush()
        {
            for (int i = 0; i < dels.Count; i++)
                if (dels[i].at <= Time.time) { Object o = dels[i].o; dels.RemoveAt(i--); Kill(o); }
            objs.RemoveAll(g => g.dead);
            comps.RemoveAll(c => c.dead);
        }

        internal static void Kill(Object o)
        {
            if (o is GameObject g && !g.dead)
            {
                if (g.activeInHierarchy) g.Sleep();
                Bye(g);
                g.tr.par?.kids.Remove(g.tr);
            }
            else if (o is Component c && !c.dead && !(c is Transform))
            {
                if (c is MonoBehaviour m)
                {
                    if (m.on) { m.on = false; Call(m, "OnDisable"); }
                    if (m.awoken) Call(m, "OnDestroy");
                }
                c.dead = true;
                c.go.cs.Remove(c);
            }
            else if (!(o is GameObject || o is Component)) o.dead = true;
        }

        static void Bye(GameObject g)
        {
            foreach (Component c in g.cs.ToArray())
            {
                if (c is MonoBehaviour m && m.awoken && !m.dead) Call(m, "OnDestroy");
                c.dead = true;
            }
            foreach (Transform k in g.tr.kids.ToArray()) Bye(k.go);
            g.dead = true;
        }

        // Scene change: every root object that is not an asset or DontDestroyOnLoad (all of them for Reset).
        internal static void Unload(bool all)
        {
            foreach (GameObject g in objs.ToArray()) if (!g.dead && g.tr.par is null && (all || !g.prefab && !g.ddol)) Kill(g);
            Flush();
        }
    }
}
