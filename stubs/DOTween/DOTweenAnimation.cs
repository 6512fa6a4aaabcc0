// Stand-in for DOTween Pro's DOTweenAnimation (the tween set up on a prefab): a paused timed
// tween of the set duration and delay that DOPlay starts; it animates no property. Its
// onComplete event (set on the prefab) is invoked when the tween completes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public abstract class ABSAnimationComponent : MonoBehaviour
    {
        public Tween tween;
    }

    public class DOTweenAnimation : ABSAnimationComponent
    {
        public string id = "";
        public float delay;
        public float duration = 1f;
        public UnityEvent onComplete = new UnityEvent();

        void Awake()
        {
            tween = DOTween.Sequence().AppendInterval(duration).SetDelay(delay).OnComplete(onComplete.Invoke);
            tween.target = this;
            tween.isPlaying = false;
        }

        /// <summary>Plays every animation on this object.</summary>
        public void DOPlay()
        {
            foreach (var animation in GetComponents<DOTweenAnimation>())
            {
                animation.tween.isPlaying = true;
            }
        }

        /// <summary>Plays the animations on this object that carry the id.</summary>
        public void DOPlayById(string id)
        {
            foreach (var animation in GetComponents<DOTweenAnimation>())
            {
                if (animation.id == id)
                {
                    animation.tween.isPlaying = true;
                }
            }
        }

        /// <summary>The tweens of every animation on this object.</summary>
        public List<Tween> GetTweens()
        {
            var tweens = new List<Tween>();
            foreach (var animation in GetComponents<DOTweenAnimation>())
            {
                tweens.Add(animation.tween);
            }
            return tweens;
        }
    }
}
