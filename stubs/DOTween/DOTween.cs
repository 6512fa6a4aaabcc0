// Stand-in for DOTween (DG.Tweening): the static entry points, the delegate types and the enums
// the game names.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only the eases the game names, starting at Linear, so the numbers differ from DOTween's
    /// Ease, which starts with Unset.
    /// </summary>
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        OutQuad,
        InCubic,
        OutCubic,
        OutQuart,
        InCirc,
        OutCirc
    }

    /// <summary>
    /// Lacks DOTween's CatmullRom, so CubicBezier's number differs.
    /// </summary>
    public enum PathType
    {
        Linear,
        CubicBezier
    }

    public enum PathMode
    {
        Full3D
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            TweenRunner.Add(sequence);
            return sequence;
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Create<int, int, NoOptions>(getter, setter, endValue, duration,
                (s, e, f) => (int)Math.Round(s + (e - s) * (double)f));
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter,
            float endValue, float duration)
        {
            return Create<float, float, FloatOptions>(getter, setter, endValue, duration, (s, e, f) => s + (e - s) * f);
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter,
            DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Create<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration,
                (s, e, f) => s + (e - s) * f);
        }

        internal static TweenerCore<T1, T2, TPlugOptions> Create<T1, T2, TPlugOptions>(DOGetter<T1> getter,
            DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, T1> evaluate)
            where TPlugOptions : struct
        {
            var tweener = new TweenerCore<T1, T2, TPlugOptions>(getter, setter, endValue, duration, evaluate);
            TweenRunner.Add(tweener);
            return tweener;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);
}
