// Stand-in for the Unity engine (UnityEngine): the frame loop and component lifecycle that Unity's player runs (host-facing)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();     // live game objects, creation order
        internal static List<Component> scripts = new List<Component>();       // components with Start/Update/LateUpdate
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<(Object obj, float time)> delayed = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // One frame: time, pending Start()s, Update()s, coroutines, LateUpdate()s, end-of-frame coroutines,
        // destroys, then a pending scene load.
        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            for (bool any = true; any;)
            {
                any = false;
                foreach (var c in scripts.ToArray())
                    if (!c.started && Runnable(c))
                    {
                        c.started = any = true;
                        if (Call(c, "Start") is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                    }
            }
            foreach (var c in scripts.ToArray()) if (c.started && Runnable(c)) Call(c, "Update");
            foreach (var co in coroutines.ToArray()) if (Ready(co)) Resume(co);
            foreach (var c in scripts.ToArray()) if (c.started && Runnable(c)) Call(c, "LateUpdate");
            foreach (var co in coroutines.ToArray()) if (co.wait is WaitForEndOfFrame && Alive(co)) Resume(co);
            coroutines.RemoveAll(co => co.done);

            var due = delayed.FindAll(d => d.time <= Time.time);
            delayed.RemoveAll(d => d.time <= Time.time);
            foreach (var d in due) Object.Destroy(d.obj);
            var list = pendingDestroy.ToArray();
            pendingDestroy.Clear();
            foreach (var o in list) DestroyNow(o);
            Input.EndFrame();
            SceneManager.ApplyPending();
            objects.RemoveAll(g => g.destroyed);
            scripts.RemoveAll(c => c.destroyed);
        }

        // Destroys every object at once (no callbacks) and clears the engine's statics, for a fresh game.
        public static void Reset()
        {
            foreach (var g in objects)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear(); scripts.Clear(); coroutines.Clear(); pendingDestroy.Clear(); delayed.Clear();
            Time.Reset();
            Input.Reset();
            Camera.all.Clear();
            EventSystems.EventSystem.current = null;
            Social.Active = null;
            SceneManager.Reset();
            PlayerPrefs.Reset();
            Resources.Reset();
        }

        static bool Runnable(Component c)
        {
            if (c.destroyed || c.pending || (c is Behaviour b && !b.enabledFlag) || !c.go.activeInHierarchy) return false;
            for (var t = c.go.transform; t != null; t = t.parentT) if (t.go.pending) return false;
            return true;
        }

        internal static object Call(Component c, string method)
        {
            var m = Method(c.GetType(), method);
            if (m == null) return null;
            try { return m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // Lifecycle methods of any access level, looked up through the class chain.
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.components.Add(c);
            var t = c.GetType();
            // Only Start, Update and LateUpdate are scheduled. Unity's player loop also calls
            // FixedUpdate and the physics and rendering callbacks, and nothing here calls them.
            if (Method(t, "Start") != null || Method(t, "Update") != null || Method(t, "LateUpdate") != null) scripts.Add(c);
        }

        // Awake once, then OnEnable if enabled, while the object is active in the hierarchy.
        internal static void Wake(Component c)
        {
            if (c.destroyed || !c.go.activeInHierarchy) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (!c.onEnabled && !c.destroyed && (!(c is Behaviour b) || b.enabledFlag) && c.go.activeInHierarchy)
            {
                c.onEnabled = true;
                Call(c, "OnEnable");
            }
        }

        internal static void SetEnabledState(Component c, bool on)
        {
            if (on) Wake(c);
            else if (c.onEnabled) { c.onEnabled = false; Call(c, "OnDisable"); }
        }

        // Called after a change of activeSelf or parent: wakes or puts to sleep the subtree, parents first.
        internal static void ActivationChanged(GameObject g, bool wasActive)
        {
            if (g.activeInHierarchy == wasActive) return;
            if (wasActive) Sleep(g); else WakeTree(g);
        }

        static void WakeTree(GameObject g)
        {
            foreach (var c in g.components.ToArray())
            {
                if (!g.activeInHierarchy) return;
                Wake(c);
            }
            foreach (var t in g.transform.children.ToArray())
                if (t.go.selfActive && g.activeInHierarchy) WakeTree(t.go);
        }

        static void Sleep(GameObject g)
        {
            foreach (var c in g.components.ToArray())
            {
                SetEnabledState(c, false);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (var t in g.transform.children.ToArray()) if (t.go.selfActive) Sleep(t.go);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                DestroyTree(g);
                g.transform.Unlink();
            }
            else if (o is Component c)
            {
                SetEnabledState(c, false);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true;
                c.go.components.RemoveAll(x => ReferenceEquals(x, c));
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.components.ToArray())
            {
                SetEnabledState(c, false);
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (var t in g.transform.children.ToArray()) DestroyTree(t.go);
            foreach (var c in g.components.ToArray())
            {
                if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
                c.destroyed = true;
            }
            g.destroyed = true;
        }

        internal static List<T> FindAll<T>(bool includeInactive)
        {
            var found = new List<T>();
            foreach (var g in objects.ToArray())
            {
                if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) continue;
                if (g is T t) found.Add(t);
                foreach (var c in g.components) if (c is T ct && !c.destroyed) found.Add(ct);
            }
            return found;
        }

        // Coroutines: a routine's stack of nested enumerators and what its top last yielded.
        internal static void Resume(Coroutine co)
        {
            if (co.done) return;
            while (true)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }   // also CustomYieldInstruction
                co.wait = y;
                co.frame = Time.frameCount;
                if (y is WaitForSeconds w) co.until = Time.now + w.seconds;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            if (!Alive(co) || co.frame >= Time.frameCount) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.now >= co.until;
                case WaitForEndOfFrame _: return false;
                case Coroutine other: return other.done;
                default: return true;
            }
        }

        static bool Alive(Coroutine co)
        {
            if (!co.done && (co.owner.destroyed || !co.owner.go.activeInHierarchy)) co.done = true;
            return !co.done;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines) if (co.owner == (object)owner) co.done = true;
        }
    }
}
