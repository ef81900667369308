// Small working replacement for DOTween (DG.Tweening), written from the game's calls.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Moves one float from a start to an end value through a setter, with delay, ease and loops.
    /// </summary>
    public class Tweener
    {
        public float timeScale = 1;
        public object target;
        public object id;

        private readonly Action<float> m_setter;
        private readonly float m_from;
        private readonly float m_to;
        private readonly float m_duration;
        private float m_delay;
        private int m_loops = 1;
        private LoopType m_loopType;
        /// <summary>
        /// Without SetEase this stub eases linearly, since Linear is the enum's first value.
        /// DOTween instead defaults to OutQuad, so stub values differ mid-tween but match at both
        /// ends.
        /// </summary>
        private Ease m_ease;
        private bool m_autoKill = true;
        private bool m_playing = true;
        /// <summary>
        /// Time since the start, the delay included.
        /// </summary>
        private float m_time;

        internal Tweener(Action<float> setter, float from, float to, float duration)
        {
            m_setter = setter;
            m_from = from;
            m_to = to;
            m_duration = duration;
        }

        public Tweener SetEase(Ease ease) { m_ease = ease; return this; }
        public Tweener SetDelay(float delay) { m_delay = delay; return this; }
        public Tweener SetLoops(int loops, LoopType loopType) { m_loops = loops; m_loopType = loopType; return this; }
        public Tweener SetAutoKill(bool autoKill) { m_autoKill = autoKill; return this; }
        public Tweener SetTarget(object target) { this.target = target; return this; }
        public Tweener SetId(object id) { this.id = id; return this; }

        public Tweener Pause() { m_playing = false; return this; }
        public Tweener Play() { m_playing = !IsComplete(); return this; }
        public bool IsPlaying() => m_playing;

        /// <summary>
        /// Back to the start value, paused.
        /// </summary>
        public Tweener Rewind(bool includeDelay = true)
        {
            m_playing = false;
            m_time = includeDelay ? 0 : m_delay;
            m_setter(m_from);
            return this;
        }

        private bool IsComplete() => m_loops >= 0 && m_time >= m_delay + m_duration * m_loops;

        internal void Update(float deltaTime)
        {
            if (!m_playing)
                return;
            m_time += deltaTime * timeScale;
            float elapsed = m_time - m_delay;
            if (elapsed < 0)
                return;
            int loop = (int)(elapsed / m_duration);
            float position = elapsed / m_duration - loop;
            bool complete = IsComplete();
            if (complete)
            {
                loop = m_loops - 1;
                position = 1;
                m_playing = false;
            }
            if (m_loopType == LoopType.Yoyo && loop % 2 == 1)
                position = 1 - position;
            m_setter(position == 1 ? m_to : m_from + (m_to - m_from) * Evaluate(position));
            if (complete && m_autoKill)
                DOTween.Tweens.Remove(this);
        }

        private float Evaluate(float position)
        {
            if (m_ease == Ease.Linear)
                return position;
            // Back easing in and out: overshoots a little past both ends.
            const float s = 1.70158f * 1.525f;
            float p = position * 2;
            if (p < 1)
                return p * p * ((s + 1) * p - s) / 2;
            p -= 2;
            return (p * p * ((s + 1) * p + s) + 2) / 2;
        }
    }
}
