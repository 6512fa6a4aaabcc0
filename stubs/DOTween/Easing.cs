// Stand-in for DOTween's ease curves: the eases the game names, on a 0..1 fraction.
using System;

namespace DG.Tweening
{
    internal static class Easing
    {
        /// <summary>
        /// Takes no duration, overshoot or period arguments, unlike DOTween's ease evaluation.
        /// </summary>
        public static float Evaluate(Ease ease, float t)
        {
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.OutQuad:
                    return t * (2f - t);
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutCubic:
                    return 1f - (1f - t) * (1f - t) * (1f - t);
                case Ease.OutQuart:
                    return 1f - (float)Math.Pow(1f - t, 4);
                case Ease.InCirc:
                    return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                default:
                    return t;
            }
        }
    }
}
