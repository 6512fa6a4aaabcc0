/*
 * Drives four guide-hand markers under GuideCanvas, one per road numbered 1 to 4. InitHands must
 * run first, because it fills the dictionary that every other method reads. The tweens place each
 * hand relative to AnimationPlayer's road positions.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

namespace Sources.Mono.Utils
{
    public class GuideHand
    {
        private static int RoadCnt = 4;

        private static GameObject rootGo;

        public static GameObject RootGo
        {
            get
            {
                if (rootGo is null)
                {
                    rootGo = GameObject.Find("GuideCanvas");
                }

                return rootGo;
            }
        }

        private static Dictionary<int, Transform> hands;

        public static void InitHands()
        {
            // Replaces any previous dictionary, so calling this again picks up new hand objects.
            hands = new Dictionary<int, Transform>(RoadCnt);
            for (int r = 1; r <= RoadCnt; ++r)
            {
                var go = RootGo.transform.Find($"GuideHand{r}");
                hands[r] = go;
                ResetHand(r);
            }
        }

        public static void ResetHands()
        {
            for (int r = 1; r <= RoadCnt; ++r)
            {
                ResetHand(r);
            }
        }

        static Transform GetHand(int road)
        {
            // Throws for a road outside 1..4, or before InitHands has run.
            return hands[road];
        }

        public static void ResetHand(int road)
        {
            Transform t = GetHand(road);
            // Kills running tweens first, so an unfinished move cannot drag the hand away after
            // the reset.
            t.DOKill();
            t.gameObject.SetActive(false);
            Vector3 pos = t.localPosition;
            pos.x = AnimationPlayer.GetAnimPosition(road).x;
            // Places the hand at minus half the design height; for a height of 1920 that is y =
            // -960.
            pos.y = -DesignResolution.Height / 2f;
            t.localPosition = pos;
        }

        public static void ShowHandAtPos(int road)
        {
            Transform t = GetHand(road);
            t.gameObject.SetActive(true);
            Vector3 destPos = AnimationPlayer.GetAnimPosition(road);
            // Tweens from the reset spot up to the road's position over 0.6 seconds.
            t.DOLocalMove(destPos, 0.6f);
        }

        public static void MoveHandToPosX(int road, float x, float duration, Action onComplete)
        {
            // onComplete is called when the move finishes, so a null callback throws at that
            // point.
            GetHand(road).DOLocalMoveX(x, duration).OnComplete(() => { onComplete(); });
        }
    }
}
