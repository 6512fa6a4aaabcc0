// Stand-in for DOTween's update loop: a hidden engine object whose Update moves every playing
// tween on by the frame's time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> Tweens = new List<Tween>();
        static TweenRunner _instance;

        internal static void Add(Tween tween)
        {
            // Made again after the engine destroyed it (a reset drops the tweens with it).
            if (_instance == null)
            {
                _instance = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }
            tween.createdFrame = Time.frameCount;
            Tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            Tweens.Remove(tween);
        }

        /// <summary>Kills the running tweens on a target; with complete they end first.</summary>
        internal static int Kill(object target, bool complete)
        {
            var count = 0;
            foreach (var tween in Tweens.ToArray())
            {
                if (tween.target == target && !tween.isKilled)
                {
                    Kill(tween, complete);
                    count++;
                }
            }
            return count;
        }

        internal static void Kill(Tween tween, bool complete)
        {
            if (complete)
            {
                tween.Complete();
            }
            tween.isKilled = true;
            Tweens.Remove(tween);
        }

        void Update()
        {
            foreach (var tween in Tweens.ToArray())
            {
                // As DOTween's safe mode does, a tween whose target is gone is dropped silently.
                if (tween.IsTargetDestroyed)
                {
                    Kill(tween, false);
                    continue;
                }
                // A tween starts counting on the frame after the one it was made in.
                if (!tween.isPlaying || tween.isKilled || tween.createdFrame == Time.frameCount)
                {
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                try
                {
                    tween.Goto(tween.elapsed);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
                if (tween.isComplete)
                {
                    Kill(tween, false);
                }
            }
        }

        void OnDestroy()
        {
            if (_instance == this)
            {
                Tweens.Clear();
            }
        }
    }
}
