// Stand-in for the Unity player loop: the live object lists, message calls, Invoke, Destroy and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Invocation
    {
        public MonoBehaviour target;
        public string method;
        public float due;
        public float rate;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> Invokes = new List<Invocation>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_PendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> s_Receivers = new Dictionary<(Type, string, Type), MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject g in Objects)
                if (!g.m_Destroyed && g.m_Transform.m_Parent == null) roots.Add(g);
            return roots;
        }

        // Pre-order walk; with activeOnly, only objects active in the hierarchy.
        internal static List<GameObject> Subtree(GameObject root, bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            if (!activeOnly || root.activeInHierarchy) Walk(root, activeOnly, list);
            return list;
        }

        static void Walk(GameObject g, bool activeOnly, List<GameObject> list)
        {
            list.Add(g);
            foreach (Transform c in g.m_Transform.m_Children.ToArray())
                if (!activeOnly || c.m_GameObject.m_ActiveSelf) Walk(c.m_GameObject, activeOnly, list);
        }

        static List<GameObject> SelfActiveSubtree(GameObject root)
        {
            List<GameObject> list = new List<GameObject>();
            Walk(root, true, list);
            return list;
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (s_Messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Declared))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { found = m; break; }
            s_Messages[(type, name)] = found;
            return found;
        }

        internal static MethodInfo FindReceiver(Type type, string name, object value)
        {
            Type vt = value == null ? null : value.GetType();
            if (s_Receivers.TryGetValue((type, name, vt), out MethodInfo found)) return found;
            MethodInfo none = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) { if (none == null) none = m; }
                    else if (ps.Length == 1 && (vt == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(vt)))
                    {
                        if (vt != null) { found = m; break; }
                        if (none == null) none = m;
                    }
                }
            found = found ?? none;
            s_Receivers[(type, name, vt)] = found;
            return found;
        }

        internal static void Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(target, args);
                // Any message returning IEnumerator becomes a coroutine here, Update included;
                // Unity reports an error for an Update written as a coroutine.
                if (r is IEnumerator e && Object.IsAlive(target)) target.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }

        internal static void CallMessage(MonoBehaviour target, string name)
        {
            MethodInfo m = FindMessage(target.GetType(), name);
            if (m != null) Call(target, m, null);
        }

        internal static void Awaken(MonoBehaviour mb)
        {
            if (mb.m_Awoken || mb.m_Destroyed) return;
            mb.m_Awoken = true;
            CallMessage(mb, "Awake");
            if (!mb.m_Destroyed && mb.isActiveAndEnabled) CallMessage(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            if (!root.m_Live) return;
            foreach (GameObject g in SelfActiveSubtree(root))
                foreach (Component c in g.m_Components.ToArray())
                {
                    // An Awake or OnEnable may switch the tree back; then the rest is left as it is.
                    if (!(c is MonoBehaviour mb) || mb.m_Destroyed || g.m_Destroyed || g.activeInHierarchy != nowActive) continue;
                    if (nowActive)
                    {
                        if (!mb.m_Awoken) Awaken(mb);
                        else if (mb.enabled) CallMessage(mb, "OnEnable");
                    }
                    else if (mb.m_Awoken && mb.enabled) CallMessage(mb, "OnDisable");
                }
        }

        // Marks a built (not yet live) tree live: registers it and wakes what is active.
        internal static void MakeLive(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            Walk(root, false, all);
            foreach (GameObject g in all)
            {
                g.m_Live = true;
                Objects.Add(g);
                foreach (Component c in g.m_Components)
                    if (c is MonoBehaviour mb) Behaviours.Add(mb);
            }
            if (root.activeInHierarchy) ActivationChanged(root, true);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float rate)
        {
            Invokes.Add(new Invocation { target = target, method = method, due = Time.time + delay, rate = rate });
        }

        internal static void ScheduleDestroy(Object obj, float due)
        {
            s_PendingDestroys.Add(new KeyValuePair<Object, float>(obj, due));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject g) DestroyGameObject(g);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            if (c is MonoBehaviour mb && mb.m_Awoken && c.m_GameObject.m_Live)
            {
                if (mb.isActiveAndEnabled) CallMessage(mb, "OnDisable");
                CallMessage(mb, "OnDestroy");
            }
            c.m_GameObject.m_Components.Remove(c);
            c.m_Destroyed = true;
            Cleanup();
        }

        static void DestroyGameObject(GameObject g)
        {
            if (g.m_Destroyed || g.m_Destroying) return;
            List<GameObject> all = new List<GameObject>();
            Walk(g, false, all);
            foreach (GameObject o in all) o.m_Destroying = true;
            if (g.m_Live)
            {
                foreach (GameObject o in all)
                    if (o.activeInHierarchy)
                        foreach (Component c in o.m_Components.ToArray())
                            if (c is MonoBehaviour mb && mb.m_Awoken && mb.enabled && !mb.m_Destroyed) CallMessage(mb, "OnDisable");
                foreach (GameObject o in all)
                    foreach (Component c in o.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) CallMessage(mb, "OnDestroy");
            }
            Transform p = g.m_Transform.m_Parent;
            if (p != null) p.m_Children.Remove(g.m_Transform);
            foreach (GameObject o in all)
            {
                o.m_Destroyed = true;
                foreach (Component c in o.m_Components) c.m_Destroyed = true;
            }
            Cleanup();
        }

        static void Cleanup()
        {
            Objects.RemoveAll(o => o.m_Destroyed);
            Behaviours.RemoveAll(b => b.m_Destroyed);
            Invokes.RemoveAll(i => i.target.m_Destroyed);
            foreach (Coroutine co in Coroutines)
                if (co.owner.m_Destroyed) co.done = true;
        }

        /// <summary>
        /// A frame runs only Start, Update, due Invokes, coroutines, LateUpdate and due destroys;
        /// unlike Unity's player loop, there is no FixedUpdate, physics or rendering step.
        /// </summary>
        internal static void Frame()
        {
            MonoBehaviour[] list = Behaviours.ToArray();
            foreach (MonoBehaviour b in list)
                if (!b.m_Destroyed && b.m_Awoken && !b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    CallMessage(b, "Start");
                }
            foreach (MonoBehaviour b in list)
                if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) CallMessage(b, "Update");
            RunInvokes();
            RunCoroutines();
            foreach (MonoBehaviour b in list)
                if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) CallMessage(b, "LateUpdate");
            RunDestroys();
        }

        static void RunInvokes()
        {
            for (int guard = 0; guard < 100000; guard++)
            {
                Invocation next = null;
                foreach (Invocation i in Invokes)
                    if (i.due <= Time.time && (next == null || i.due < next.due)) next = i;
                if (next == null) return;
                if (next.rate > 0f) next.due += next.rate;
                else Invokes.Remove(next);
                if (next.target.m_Destroyed) { Invokes.Remove(next); continue; }
                MethodInfo m = FindMessage(next.target.GetType(), next.method);
                if (m == null)
                {
                    Invokes.Remove(next);
                    Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
                    continue;
                }
                Call(next.target, m, null);
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in Coroutines.ToArray())
                if (!co.done && co.lastFrame != Time.frameCount && !co.Waiting) co.Resume();
            Coroutines.RemoveAll(c => c.done);
        }

        static void RunDestroys()
        {
            for (int guard = 0; guard < 1000; guard++)
            {
                List<Object> due = new List<Object>();
                s_PendingDestroys.RemoveAll(p =>
                {
                    if (p.Value > Time.time) return false;
                    due.Add(p.Key);
                    return true;
                });
                if (due.Count == 0) return;
                foreach (Object o in due)
                    if (Object.IsAlive(o)) DestroyNow(o);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject root in Roots()) DestroyNow(root);
            Objects.Clear();
            Behaviours.Clear();
            Invokes.Clear();
            Coroutines.Clear();
            s_PendingDestroys.Clear();
            Resources.ClearCache();
        }
    }

    public static class Time
    {
        static float s_Time;
        static float s_DeltaTime;
        static int s_FrameCount;

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static int frameCount { get { return s_FrameCount; } }

        // Host API: one frame. Time moves on, pending Starts run, then Update, due Invokes,
        // coroutines, LateUpdate, and the Destroys of the frame.
        public static void Step(float deltaTime)
        {
            s_Time += deltaTime;
            s_DeltaTime = deltaTime;
            s_FrameCount++;
            Engine.Frame();
        }

        // Host API: destroys every object (running OnDestroy) and sets time back to 0.
        public static void Reset()
        {
            Engine.Reset();
            s_Time = 0f;
            s_DeltaTime = 0f;
            s_FrameCount = 0;
        }
    }
}
