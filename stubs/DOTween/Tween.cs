// Stand-in for DOTween: the tween types, delegates, enums and plug-in option types that src/ names.
// Written from the callers in src/; a tween runs once a frame through TweenDriver.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Linear and the library's default ease (OutQuad) are the only ones src/ reaches.
    public enum Ease
    {
        Linear,
        OutQuad
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        Full3D
    }

    public abstract class Tween
    {
        public TweenCallback onComplete;

        private TweenCallback _onUpdate;
        private Ease _ease = Ease.OutQuad;
        private bool _independentUpdate;
        private readonly float _duration;
        private float _elapsed;
        private bool _started;
        private bool _alive = true;

        internal Tween(float duration)
        {
            _duration = duration;
        }

        internal bool alive
        {
            get { return _alive; }
        }

        internal bool independentUpdate
        {
            get { return _independentUpdate; }
            set { _independentUpdate = value; }
        }

        internal Ease ease
        {
            set { _ease = value; }
        }

        internal TweenCallback onUpdate
        {
            set { _onUpdate = value; }
        }

        // Reads the start value (first update only).
        internal abstract void Startup();

        // Sets the value at the eased position (0 = start, 1 = end).
        internal abstract void Apply(float position);

        // One frame: start on the first, move on by deltaTime, set the value, OnUpdate, and at the end OnComplete.
        internal void Advance(float deltaTime)
        {
            if (!_alive)
            {
                return;
            }
            Begin();
            _elapsed += deltaTime;
            if (_elapsed >= _duration)
            {
                Finish();
                return;
            }
            Apply(Evaluate(_ease, _elapsed / _duration));
            if (_onUpdate != null)
            {
                _onUpdate();
            }
        }

        // Kill: stops the tween.
        internal void Stop()
        {
            _alive = false;
        }

        private void Begin()
        {
            if (!_started)
            {
                _started = true;
                Startup();
            }
        }

        // The tween is dead before the callbacks run, so a Kill inside onComplete does nothing.
        private void Finish()
        {
            _alive = false;
            _elapsed = _duration;
            Apply(1f);
            if (_onUpdate != null)
            {
                _onUpdate();
            }
            if (onComplete != null)
            {
                onComplete();
            }
        }

        private static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                default:
                    return t * (2f - t);
            }
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(float duration) : base(duration)
        {
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    // A tween of a T1 value towards a T2 end value; the interpolation is given by the DOTween call that makes it.
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        private readonly DOGetter<T1> _getter;
        private readonly DOSetter<T1> _setter;
        private readonly T2 _endValue;
        private readonly Func<T1, T2, float, T1> _interpolate;
        private T1 _startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2, float, T1> interpolate) : base(duration)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            _interpolate = interpolate;
        }

        internal override void Startup()
        {
            _startValue = _getter();
        }

        internal override void Apply(float position)
        {
            _setter(_interpolate(_startValue, _endValue, position));
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
    }

    public struct VectorOptions
    {
    }

    public struct ColorOptions
    {
    }

    public struct PathOptions
    {
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    // The waypoints of a DOPath tween: a polyline from the start position through the points, walked at
    // constant speed.
    public class Path
    {
        private readonly Vector3[] _wayPoints;
        private Vector3[] _points;
        private float[] _distances;

        internal Path(Vector3[] wayPoints)
        {
            _wayPoints = wayPoints == null ? new Vector3[0] : (Vector3[])wayPoints.Clone();
        }

        // The point at position (0..1) of the length; the start is fixed on the first call.
        internal Vector3 PointAt(Vector3 start, float position)
        {
            if (_points == null)
            {
                Build(start);
            }
            float total = _distances[_distances.Length - 1];
            if (total <= 0f || position >= 1f)
            {
                return _points[_points.Length - 1];
            }
            if (position <= 0f)
            {
                return _points[0];
            }
            float distance = position * total;
            int i = 1;
            while (i < _distances.Length - 1 && _distances[i] < distance)
            {
                i++;
            }
            float segment = _distances[i] - _distances[i - 1];
            float t = segment > 0f ? (distance - _distances[i - 1]) / segment : 1f;
            Vector3 a = _points[i - 1];
            Vector3 b = _points[i];
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        private void Build(Vector3 start)
        {
            _points = new Vector3[_wayPoints.Length + 1];
            _points[0] = start;
            Array.Copy(_wayPoints, 0, _points, 1, _wayPoints.Length);
            _distances = new float[_points.Length];
            for (int i = 1; i < _points.Length; i++)
            {
                float dx = _points[i].x - _points[i - 1].x;
                float dy = _points[i].y - _points[i - 1].y;
                float dz = _points[i].z - _points[i - 1].z;
                _distances[i] = _distances[i - 1] + (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            }
        }
    }
}
