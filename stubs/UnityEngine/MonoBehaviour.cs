// Stand-in for Unity's engine: MonoBehaviour (messages, coroutines, Invoke), Time on a simulated
// clock, and EngineLoop, the host's handle that loads a scene and steps frames (not a Unity type).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartRoutine(this, routine); }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.m_Done = true;
        }

        public void StopAllCoroutines() { EngineLoop.StopRoutines(this); }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.Timed t = new EngineLoop.Timed();
            t.m_Owner = this;
            t.m_Method = methodName;
            t.m_Time = EngineLoop.s_Time + time;
            EngineLoop.s_Timed.Add(t);
        }

        public void CancelInvoke() { EngineLoop.CancelInvokes(this); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        internal int m_WakeFrame;
        internal double m_WakeTime;
        internal Coroutine m_WaitFor;
    }

    public static class Time
    {
        /// <summary>
        /// Every frame reports the same 1/60 s here, while Unity's deltaTime is the measured length
        /// of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return (float)EngineLoop.s_Time; } }
    }

    /// <summary>
    /// The host's loop (not Unity's API): BeginLoad/EndLoad wrap a scene built in code, Frame steps
    /// one frame of 1/60 s: Start, Update, due coroutines, due Invokes, tweens.
    /// </summary>
    public static class EngineLoop
    {
        public static bool QuitRequested;
        /// <summary> The last exception thrown by a script the loop called (also logged). </summary>
        public static Exception LastException;

        internal class Timed
        {
            public MonoBehaviour m_Owner;
            public string m_Method;
            public double m_Time;
            public bool m_Done;
        }

        internal static List<GameObject> s_Objects = new List<GameObject>();
        internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static List<Timed> s_Timed = new List<Timed>();
        internal static double s_Time;
        internal static int s_FrameCount;
        static bool s_Loading;
        static Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        const double Epsilon = 1e-5;

        public static void BeginLoad()
        {
            s_Loading = true;
        }

        // 씬 로드 끝: 생성 순서대로 활성 오브젝트의 컴포넌트마다 Awake, OnEnable
        public static void EndLoad()
        {
            s_Loading = false;
            foreach (GameObject go in s_Objects.ToArray())
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour)
                        Refresh((MonoBehaviour)c);
                }
            }
        }

        /// <summary>
        /// Only Start and Update are sent as per-frame messages; unlike Unity, this loop never
        /// calls FixedUpdate or LateUpdate.
        /// </summary>
        public static void Frame()
        {
            s_FrameCount++;
            s_Time += 1.0 / 60.0;
            MonoBehaviour[] list = s_Behaviours.ToArray();
            foreach (MonoBehaviour mb in list)
            {
                if (mb.m_Live && !mb.m_Started && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    IEnumerator routine = Call(mb, "Start") as IEnumerator;
                    if (routine != null)
                        StartRoutine(mb, routine);
                }
            }
            foreach (MonoBehaviour mb in list)
            {
                if (mb.m_Live && mb.m_Started && !mb.m_Destroyed)
                    Call(mb, "Update");
            }
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && s_FrameCount >= c.m_WakeFrame && s_Time + Epsilon >= c.m_WakeTime
                    && (c.m_WaitFor == null || c.m_WaitFor.m_Done))
                    Step(c);
            }
            RunTimed();
            DG.Tweening.DOTween.Tick(Time.deltaTime);
            s_Coroutines.RemoveAll(c => c.m_Done);
            s_Timed.RemoveAll(t => t.m_Done);
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            s_Objects.RemoveAll(go => go.m_Destroyed);
        }

        /// <summary> Runs frame by frame until the given simulated seconds have passed. </summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 60.0 - 0.001);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        /// <summary> Drops every object (no messages), the schedulers, the clock and the prefs cache. </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects)
            {
                go.m_Destroyed = true;
                foreach (Component c in go.m_Components)
                    c.m_Destroyed = true;
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Timed.Clear();
            s_Time = 0;
            s_FrameCount = 0;
            s_Loading = false;
            QuitRequested = false;
            LastException = null;
            DG.Tweening.DOTween.Clear();
            PlayerPrefs.Forget();
        }

        #region Messages
        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                s_Methods[type] = byName;
            }
            MethodInfo m;
            if (!byName.TryGetValue(name, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                byName[name] = m;
            }
            return m;
        }

        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            return m == null ? null : Call(mb, m);
        }

        // 스크립트 예외는 Unity 처럼 로그만 남기고 계속 간다
        internal static object Call(object target, MethodInfo m)
        {
            try
            {
                return m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            LastException = e;
            Debug.LogError(e.ToString());
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c is MonoBehaviour)
                    Refresh((MonoBehaviour)c);
            }
            foreach (Transform child in go.transform.m_Children.ToArray())
                RefreshTree(child.gameObject);
        }

        // 상태에 맞춰 Awake(처음 활성), OnEnable, OnDisable 을 부른다
        internal static void Refresh(MonoBehaviour mb)
        {
            if (s_Loading || mb.m_Destroyed || mb.m_Dying || mb.gameObject.m_Dying)
                return;
            GameObject go = mb.gameObject;
            if (go.activeInHierarchy && !mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
                if (mb.m_Destroyed || mb.m_Dying)
                    return;
            }
            bool want = go.activeInHierarchy && mb.m_Enabled && mb.m_Awoken;
            if (want && !mb.m_Live)
            {
                mb.m_Live = true;
                Call(mb, "OnEnable");
            }
            else if (!want && mb.m_Live)
            {
                mb.m_Live = false;
                Call(mb, "OnDisable");
            }
            if (!go.activeInHierarchy)
                StopRoutines(mb);
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
                return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = owner;
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (ReferenceEquals(c.m_Owner, owner))
                    c.m_Done = true;
            }
        }

        // 다음 yield 까지 진행한다; 중첩된 IEnumerator 는 스택에 쌓는다
        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    c.m_Done = true;
                    Report(e);
                    return;
                }
                if (c.m_Done)
                    return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0)
                        c.m_Done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.m_Stack.Push((IEnumerator)y);
                    continue;
                }
                c.m_WakeFrame = s_FrameCount + 1;
                c.m_WakeTime = y is WaitForSeconds ? s_Time + ((WaitForSeconds)y).m_Seconds : 0;
                c.m_WaitFor = y as Coroutine;
                return;
            }
        }
        #endregion

        #region Invoke and Destroy
        internal static void CancelInvokes(MonoBehaviour owner)
        {
            foreach (Timed t in s_Timed)
            {
                if (ReferenceEquals(t.m_Owner, owner))
                    t.m_Done = true;
            }
        }

        static void RunTimed()
        {
            foreach (Timed t in s_Timed.ToArray())
            {
                if (t.m_Done || s_Time + Epsilon < t.m_Time)
                    continue;
                t.m_Done = true;
                MethodInfo m = FindMethod(t.m_Owner.GetType(), t.m_Method);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + t.m_Owner.GetType().Name + "." + t.m_Method + " couldn't be called.");
                else
                    Call(t.m_Owner, m);
            }
        }

        // 바로 파괴 표시: 부모에서 떼고 OnDisable, OnDestroy 후 == null
        internal static void Destroy(Object obj)
        {
            if (obj == null || obj.m_Dying)
                return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            // A Transform passed in matches none of the branches and is left alone with no
            // message, whereas Unity refuses to destroy a Transform and logs an error.
            if (go != null)
            {
                go.transform.Reparent(null);
                MarkDying(go);
                DestroyTree(go);
            }
            else if (comp != null && !(comp is Transform))
            {
                comp.m_Dying = true;
                comp.gameObject.m_Components.Remove(comp);
                DestroyComponent(comp);
            }
            else if (comp == null)
            {
                obj.m_Destroyed = true;
            }
        }

        static void MarkDying(GameObject go)
        {
            go.m_Dying = true;
            foreach (Transform child in go.transform.m_Children)
                MarkDying(child.gameObject);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in go.transform.m_Children.ToArray())
                DestroyTree(child.gameObject);
            go.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopRoutines(mb);
                CancelInvokes(mb);
                if (mb.m_Live)
                {
                    mb.m_Live = false;
                    Call(mb, "OnDisable");
                }
                if (mb.m_Awoken)
                    Call(mb, "OnDestroy");
            }
            c.m_Destroyed = true;
        }
        #endregion
    }
}
