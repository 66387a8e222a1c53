// Stand-in for DOTween (namespace DG.Tweening): transform tweens that EngineLoop steps each frame on
// the simulated clock, with linear easing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public static class DOTween
    {
        static List<Tweener> s_Tweens = new List<Tweener>();

        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
        }

        internal static Tweener Add(Tweener t)
        {
            s_Tweens.Add(t);
            return t;
        }

        internal static void Tick(float deltaTime)
        {
            foreach (Tweener t in s_Tweens.ToArray())
                t.Step(deltaTime);
            s_Tweens.RemoveAll(t => t.m_Done);
        }

        internal static void Clear() { s_Tweens.Clear(); }
    }

    public class Tweener
    {
        internal bool m_Done;
        internal Transform m_Target;
        internal Func<Vector3> m_Get;
        internal Action<Vector3> m_Set;
        internal Vector3 m_To;
        internal float m_Duration;
        float m_Delay;
        float m_Elapsed;
        bool m_Begun;
        Vector3 m_From;
        TweenCallback m_OnComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            m_OnComplete = action;
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            m_Delay = delay;
            return this;
        }

        public void Kill() { m_Done = true; }

        // 대상이 파괴되면 멈춘다; 시작 값은 지연이 끝날 때 읽는다
        internal void Step(float deltaTime)
        {
            if (m_Done)
                return;
            if (m_Target == null)
            {
                m_Done = true;
                return;
            }
            m_Elapsed += deltaTime;
            if (m_Elapsed < m_Delay)
                return;
            if (!m_Begun)
            {
                m_Begun = true;
                m_From = m_Get();
            }
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp01((m_Elapsed - m_Delay) / m_Duration);
            m_Set(Vector3.Lerp(m_From, m_To, t));
            if (t < 1f)
                return;
            m_Done = true;
            if (m_OnComplete != null)
            {
                try
                {
                    m_OnComplete();
                }
                catch (Exception e)
                {
                    EngineLoop.Report(e);
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Make(target, Vector3.one * endValue, duration, () => target.localScale, v => target.localScale = v);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, endValue, duration, () => target.position, v => target.position = v);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, endValue, duration, () => target.localPosition, v => target.localPosition = v);
        }

        static Tweener Make(Transform target, Vector3 to, float duration, Func<Vector3> get, Action<Vector3> set)
        {
            Tweener t = new Tweener();
            t.m_Target = target;
            t.m_To = to;
            t.m_Duration = duration;
            t.m_Get = get;
            t.m_Set = set;
            return DOTween.Add(t);
        }
    }
}
