// Stand-in for DOTween (namespace DG.Tweening): scale tweens that EngineLoop steps each frame on
// the simulated clock, with linear easing.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static List<Tweener> s_Tweens = new List<Tweener>();

        /// <summary>
        /// An empty body here, while DOTween uses the two capacities to size its tween pools.
        /// </summary>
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
        internal Vector3 m_To;
        internal float m_Duration;
        float m_Elapsed;
        bool m_Begun;
        Vector3 m_From;

        // 대상이 파괴되면 멈춘다; 시작 값은 첫 프레임에 읽는다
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
            if (!m_Begun)
            {
                m_Begun = true;
                m_From = m_Target.localScale;
            }
            // Interpolates linearly, while DOTween's default ease is OutQuad.
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp01(m_Elapsed / m_Duration);
            m_Target.localScale = Vector3.Lerp(m_From, m_To, t);
            if (t >= 1f)
                m_Done = true;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Tweener t = new Tweener();
            t.m_Target = target;
            t.m_To = Vector3.one * endValue;
            t.m_Duration = duration;
            return DOTween.Add(t);
        }
    }
}
