// Stand-in for DOTween's tween types (Tween, Tweener, TweenerCore, Sequence): each one keeps its
// own clock, set by the frame runner (or by the sequence holding it).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal int loops = 1;
        internal Ease ease;
        internal TweenCallback onComplete;
        internal bool isPlaying = true;
        internal bool isKilled;
        internal bool isComplete;
        internal int createdFrame;
        internal float elapsed;

        bool _started;

        internal abstract float Duration { get; }

        /// <summary>True once the engine object that the tween works on has been destroyed.</summary>
        internal bool IsTargetDestroyed
        {
            get { return target != null && target as UnityEngine.Object == null; }
        }

        /// <summary>Delay plus every loop; -1 loops count once here (a sequence can't hold them).</summary>
        internal float FullDuration
        {
            get { return delay + Duration * Math.Max(loops, 1); }
        }

        /// <summary>
        /// Moves the tween to the given time since its start, delay included: values are set, a
        /// loop restarts, and at the end OnComplete fires once.
        /// </summary>
        internal void Goto(float position, bool toEnd = false)
        {
            if (isKilled || isComplete || (position < delay && !toEnd))
            {
                return;
            }
            if (!_started)
            {
                _started = true;
                OnStart();
            }
            var time = position - delay;
            var duration = Duration;
            if (toEnd || (loops >= 0 && time >= duration * Math.Max(loops, 1)))
            {
                ApplyEnd();
                isComplete = true;
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }
            // Each loop starts again from the start value.
            Apply(duration > 0 ? time % duration : 0f);
        }

        internal void Complete()
        {
            Goto(FullDuration, true);
        }

        protected float Eased(float time)
        {
            var duration = Duration;
            return duration > 0 ? Easing.Evaluate(ease, time / duration) : 1f;
        }

        protected virtual void OnStart()
        {
        }

        protected abstract void Apply(float time);

        protected virtual void ApplyEnd()
        {
            Apply(Duration);
        }
    }

    public abstract class Tweener : Tween
    {
        internal float duration;

        internal Tweener()
        {
            ease = Ease.OutQuad;
        }

        internal override float Duration
        {
            get { return duration; }
        }
    }

    public class Sequence : Tween
    {
        readonly List<Item> _items = new List<Item>();
        float _duration;
        float _lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal override float Duration
        {
            get { return _duration; }
        }

        internal void Insert(float start, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                TweenRunner.Remove(tween);
            }
            _items.Add(new Item { start = start, tween = tween, callback = callback });
            _lastStart = start;
            _duration = Math.Max(_duration, start + (tween != null ? tween.FullDuration : 0f));
        }

        internal float LastStart
        {
            get { return _lastStart; }
        }

        internal void Extend(float interval)
        {
            _duration += interval;
        }

        protected override void Apply(float time)
        {
            Advance(Eased(time) * _duration, false);
        }

        protected override void ApplyEnd()
        {
            Advance(_duration, true);
        }

        void Advance(float position, bool toEnd)
        {
            foreach (var item in _items)
            {
                if (position < item.start && !toEnd)
                {
                    continue;
                }
                if (item.tween != null)
                {
                    item.tween.Goto(position - item.start, toEnd);
                }
                else if (!item.fired)
                {
                    item.fired = true;
                    item.callback();
                }
            }
        }

        class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool fired;
        }
    }
}

namespace DG.Tweening.Core
{
    /// <summary>
    /// Reads its start value when it starts and sets the value through the setter on each step;
    /// the evaluator gives the value at an eased fraction between start and end.
    /// </summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> _getter;
        readonly DOSetter<T1> _setter;
        readonly T2 _endValue;
        readonly Func<T1, T2, float, T1> _evaluate;
        T1 _startValue;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2, float, T1> evaluate)
        {
            _getter = getter;
            _setter = setter;
            _endValue = endValue;
            this.duration = duration;
            _evaluate = evaluate;
        }

        protected override void OnStart()
        {
            _startValue = _getter();
        }

        protected override void Apply(float time)
        {
            // A target that the engine has destroyed is left alone; the clock and callbacks go on.
            if (IsTargetDestroyed)
            {
                return;
            }
            _setter(_evaluate(_startValue, _endValue, Eased(time)));
        }
    }
}
