// Stand-in for DOTween: DOTween.To and the extension methods src/ calls, written from its callers.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter,
            float endValue, float duration)
        {
            return DG.TweenDriver.Add(new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration,
                (a, b, t) => a + (b - a) * t));
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter,
            DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return DG.TweenDriver.Add(new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue,
                duration, (a, b, t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t)));
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter,
            Color endValue, float duration)
        {
            return DG.TweenDriver.Add(new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t,
                    a.a + (b.a - a.a) * t)));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            // The target is ignored in this stub. DOTween stores it so that tweens can be found or
            // killed by target.
            return t;
        }

        // true: the tween runs on unscaled time (Time.unscaledDeltaTime), so it goes on while timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null)
            {
                t.independentUpdate = isIndependentUpdate;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onComplete = action;
            }
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null)
            {
                t.onUpdate = action;
            }
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                // complete is ignored in this stub, which only stops the tween where it is. In
                // DOTween, Kill(true) first jumps the tween to its end value and fires OnComplete.
                t.Stop();
            }
        }
    }

    public static class ShortcutExtensions
    {
        // Moves the Transform's position from where it is at the first update through the points, at constant
        // speed along the polyline. Only the linear path in 3D is offered; resolution and gizmoColor are unused.
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path,
            float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D,
            int resolution = 10, Color? gizmoColor = null)
        {
            TweenerCore<Vector3, Path, PathOptions> tween = new TweenerCore<Vector3, Path, PathOptions>(
                () => target.position, x => target.position = x, new Path(path), duration,
                (start, p, t) => p.PointAt(start, t));
            return DG.TweenDriver.Add(tween);
        }
    }
}
