// Stand-in for part of FairyGUI: tweens (EaseType, GTweener and the internal GTween list) and
// Timers. Both advance once a frame with unscaled time, driven by the Stage.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public enum EaseType
    {
        Linear,
        QuadIn,
        QuartIn,
        QuartOut,
        BackIn,
        BackOut
    }

    // One running tween: applies an eased 0..1 progress to its target over its duration.
    public class GTweener
    {
        private readonly GObject _target;
        private readonly float _duration;
        private readonly Action<float> _apply;
        private float _elapsed;
        // no ease set: FairyGUI's default, quad out
        private EaseType? _ease;
        private GTweenCallback _onComplete;
        internal bool _killed;

        internal GTweener(GObject target, float duration, Action<float> apply)
        {
            _target = target;
            _duration = duration;
            _apply = apply;
        }

        public GTweener SetEase(EaseType value)
        {
            _ease = value;
            return this;
        }

        public GTweener OnComplete(GTweenCallback callback)
        {
            _onComplete = callback;
            return this;
        }

        // stops the tween
        public void Kill(bool complete = false)
        {
            // The complete argument is ignored in this stub: the tween stops where it is and its
            // complete callback never runs, unlike FairyGUI, where Kill(true) first jumps to the
            // end value and then calls the OnComplete callback.
            _killed = true;
        }

        internal void Update(float dt)
        {
            if (_target != null && _target._disposed)
            {
                _killed = true;
                return;
            }
            _elapsed += dt;
            float t = _duration > 0f ? Math.Min(1f, _elapsed / _duration) : 1f;
            _apply(GTween.Evaluate(_ease, t));
            if (t >= 1f)
            {
                _killed = true;
                CallComplete();
            }
        }

        private void CallComplete()
        {
            if (_onComplete == null)
            {
                return;
            }
            try
            {
                _onComplete();
            }
            catch (Exception e)
            {
                Debug.LogWarning("FairyGUI: error in complete callback > " + e);
            }
        }
    }

    internal static class GTween
    {
        private static readonly List<GTweener> _tweens = new List<GTweener>();

        internal static GTweener Start(GObject target, float duration, Action<float> apply)
        {
            _ = Stage.inst;
            GTweener tweener = new GTweener(target, duration, apply);
            _tweens.Add(tweener);
            return tweener;
        }

        internal static void Update(float dt)
        {
            foreach (GTweener t in _tweens.ToArray())
            {
                if (!t._killed)
                {
                    t.Update(dt);
                }
            }
            _tweens.RemoveAll(t => t._killed);
        }

        internal static float Evaluate(EaseType? ease, float t)
        {
            const float s = 1.70158f;
            if (ease == null)
            {
                return -t * (t - 2f);
            }
            switch (ease.Value)
            {
                case EaseType.QuadIn:
                    return t * t;
                case EaseType.QuartIn:
                    return t * t * t * t;
                case EaseType.QuartOut:
                {
                    float u = 1f - t;
                    return 1f - u * u * u * u;
                }
                case EaseType.BackIn:
                    return t * t * ((s + 1f) * t - s);
                case EaseType.BackOut:
                {
                    float u = t - 1f;
                    return u * u * ((s + 1f) * u + s) + 1f;
                }
                default:
                    return t;
            }
        }
    }

    // Timers.inst.Add(interval, repeat, callback): every interval seconds (at most once a frame),
    // repeat times, or forever when repeat is 0.
    public class Timers
    {
        private class Entry
        {
            public float interval;
            public int repeat;
            public TimerCallback callback;
            public float elapsed;
            public bool removed;
        }

        private static Timers _inst;

        private readonly List<Entry> _entries = new List<Entry>();

        public static Timers inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Timers();
                    _ = Stage.inst;
                }
                return _inst;
            }
        }

        // adding a callback that is already there restarts it with the new values
        public void Add(float interval, int repeat, TimerCallback callback)
        {
            Entry e = Find(callback);
            if (e == null)
            {
                e = new Entry();
                e.callback = callback;
                _entries.Add(e);
            }
            e.interval = interval;
            e.repeat = repeat;
            e.elapsed = 0f;
        }

        public void Remove(TimerCallback callback)
        {
            Entry e = Find(callback);
            if (e != null)
            {
                e.removed = true;
                _entries.Remove(e);
            }
        }

        internal void Update(float dt)
        {
            foreach (Entry e in _entries.ToArray())
            {
                if (e.removed)
                {
                    continue;
                }
                e.elapsed += dt;
                if (e.elapsed < e.interval)
                {
                    continue;
                }
                e.elapsed -= e.interval;
                if (e.elapsed < 0f || e.elapsed > 0.03f)
                {
                    e.elapsed = 0f;
                }
                if (e.repeat > 0)
                {
                    e.repeat--;
                    if (e.repeat == 0)
                    {
                        e.removed = true;
                        _entries.Remove(e);
                    }
                }
                try
                {
                    e.callback(null);
                }
                catch (Exception ex)
                {
                    Debug.LogWarning("FairyGUI: timer callback error > " + ex);
                }
            }
        }

        private Entry Find(TimerCallback callback)
        {
            foreach (Entry e in _entries)
            {
                if (e.callback == callback)
                {
                    return e;
                }
            }
            return null;
        }
    }
}
