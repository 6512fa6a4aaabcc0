// Stand-in for DOTween's shortcuts on engine objects (ShortcutExtensions, DOTweenModuleUI): each
// one is a tween on a property of its target.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue,
            float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue,
            float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        /// <summary>
        /// The snapping argument is ignored here and in the other moves of this class; in DOTween,
        /// true snaps every value to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target,
            Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target,
            float endValue, float duration, bool snapping = false)
        {
            return LocalMoveAxis(target, new Vector3(endValue, 0, 0), true, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target,
            float endValue, float duration, bool snapping = false)
        {
            return LocalMoveAxis(target, new Vector3(0, endValue, 0), false, duration);
        }

        /// <summary>Moves by the given amount, adding each step's change to the position.</summary>
        public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration,
            bool snapping = false)
        {
            var moved = Vector3.zero;
            return Vector(target, () => moved, v =>
            {
                target.position += v - moved;
                moved = v;
            }, byValue, duration);
        }

        /// <summary>
        /// pathMode, resolution and gizmoColor are ignored here, and each segment takes an equal
        /// share of time; DOTween samples curves with resolution and moves along the path at a
        /// constant speed.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path,
            float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D,
            int resolution = 10, Color? gizmoColor = null)
        {
            var tweener = DOTween.Create<Vector3, Path, PathOptions>(() => target.localPosition,
                v => target.localPosition = v, new Path(pathType, path), duration, (s, p, f) => p.Evaluate(s, f));
            tweener.target = target;
            return tweener;
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenRunner.Kill(target, complete);
        }

        /// <summary>Moves along x or y alone, so the other axes stay free for other tweens.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> LocalMoveAxis(Transform target, Vector3 end, bool alongX,
            float duration)
        {
            return Vector(target, () => target.localPosition, v =>
            {
                var position = target.localPosition;
                if (alongX)
                {
                    position.x = v.x;
                }
                else
                {
                    position.y = v.y;
                }
                target.localPosition = position;
            }, end, duration);
        }

        static TweenerCore<Vector3, Vector3, VectorOptions> Vector(Component target, DOGetter<Vector3> getter,
            DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            var tweener = DOTween.Create<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration,
                (s, e, f) => s + (e - s) * f);
            tweener.target = target;
            return tweener;
        }
    }

    public static class DOTweenModuleUI
    {
        /// <summary>Fades the alpha only; the colour is kept as it was at the start.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue,
            float duration)
        {
            var end = target.color;
            end.a = endValue;
            var tweener = DOTween.Create<Color, Color, ColorOptions>(() => target.color, c => target.color = c, end,
                duration, (s, e, f) => new Color(s.r, s.g, s.b, s.a + (e.a - s.a) * f));
            tweener.target = target;
            return tweener;
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue,
            float duration)
        {
            var tweener = DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration);
            tweener.target = target;
            return tweener;
        }
    }
}
