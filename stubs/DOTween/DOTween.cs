// Small working replacement for DOTween (DG.Tweening), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Creates tweens, and plays, rewinds or restarts those with a given target (and id).
    /// </summary>
    public static class DOTween
    {
        private static DOTweenComponent s_component;

        internal static List<Tweener> Tweens
        {
            get
            {
                if (s_component == null)
                    s_component = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                return s_component.m_tweens;
            }
        }

        /// <summary>
        /// A tween from startValue to endValue over duration seconds; it plays at once.
        /// </summary>
        public static Tweener To(Action<float> setter, float startValue, float endValue, float duration)
        {
            Tweener tween = new Tweener(setter, startValue, endValue, duration);
            Tweens.Add(tween);
            return tween;
        }

        public static void Rewind(object target, bool includeDelay = true) => Each(target, null, t => t.Rewind(includeDelay));

        public static void Play(object target) => Each(target, null, t => t.Play());

        public static void Play(object target, object id) => Each(target, id, t => t.Play());

        public static void Restart(object target, object id) => Each(target, id, t => t.Rewind().Play());

        private static void Each(object target, object id, Action<Tweener> action)
        {
            foreach (Tweener tween in Tweens.ToArray())
                if (Equals(tween.target, target) && (id == null || Equals(tween.id, id)))
                    action(tween);
        }
    }
}
