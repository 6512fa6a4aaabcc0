/*
 * Plays the battle screen's feedback animations: Spine skeletons on the four track lanes (roads 1
 * to 4) and their keys, pooled point, star and particle effects on the foreground canvas, a
 * rate-limited shock, miss prompts, guide lanes and combo-step effects. Lane methods fetch their
 * objects per road from GameObjectCache. Point effects take pooled objects from ObjectPoolManager
 * and convert a main-camera world position into foreground-canvas local coordinates. Every Spine
 * animation here is set on track 1, and most calls first reset the pose and clear tracks, so each
 * effect restarts from its first frame. Static fields hold state shared across calls: the shock
 * timestamp, the lazily built miss objects and the per-step combo fade-out state.
 */
using deVoid.Utils;
using DG.Tweening;
using Spine;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;

namespace Sources.Mono.Utils
{
    public class AnimationPlayer
    {
        static GameObject _lightAnim;
        /// <summary>
        /// Three miss-prompt objects, created on the first PlayBattleMissAnim call and reused
        /// afterwards; an empty list means they are not yet built.
        /// </summary>
        private static List<GameObject> _missAnim = new List<GameObject>();
        /// <summary>
        /// Milliseconds since the Unix epoch of the last rate-limited shock played by
        /// PlayShockAnim; it starts at 0, so the first such call always plays.
        /// </summary>
        private static double _lastShockAnimTime;

        /// <summary>
        /// Per-road offsets in design-resolution pixels measured from the bottom-left corner, read
        /// at index road - 1, so roads run from 1 to 4.
        /// </summary>
        private static Vector2[] _animPos = new Vector2[]
        {
            new Vector2(84,298), new Vector2(276,268), new Vector2(474,268), new Vector2(666,298)
        };

        /// <summary>
        /// Shifts the stored offset into coordinates centred on the design resolution: for road 1,
        /// x = -Width/2 + 84 and y = -Height/2 + 298. A road outside 1 to 4 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static Vector3 GetAnimPosition(int road)
        {
            return new Vector3(-DesignResolution.Width / 2f + _animPos[road - 1].x, -DesignResolution.Height / 2f + _animPos[road - 1].y, 0);
        }

        /// <summary>
        /// Restarts the one-shot press animation on a lane's track and key objects, with the suffix
        /// chosen by keyType: DOUBLE gives index 2, so gdg-dh-1-2 plays on the track and ajg-dh-2-2
        /// on the key.
        /// </summary>
        public static void PlayTrackAnim(int road, KeyType keyType)
        {
            // The signal is sent before the range check, so it goes out even for a road outside 1
            // to 4.
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, false);

            if (road <= 0 || road >= 5)
            {
                return;
            }

            var track = GameObjectCache.GetTrackAnim(road);
            if (track == null)
            {
                return;
            }
            var key = GameObjectCache.GetKeyAnim(road);
            if (key == null)
            {
                return;
            }

            // Key types not listed keep index 1, the same as SINGLE.
            int animIndex = 1;
            switch (keyType)
            {
                case KeyType.SINGLE:
                    animIndex = 1;
                    break;
                case KeyType.DOUBLE:
                    animIndex = 2;
                    break;
                case KeyType.LONG:
                    animIndex = 3;
                    break;
                case KeyType.SINGLE_SWIPING:
                    animIndex = 3;
                    break;
                case KeyType.LONG_SWIPING:
                    animIndex = 2;
                    break;
                case KeyType.LINK_KEY_HEADER:
                    animIndex = 3;
                    break;
                case KeyType.BEND_KEY_HEADER:
                    animIndex = 2;
                    break;
                default:
                    break;
            }

            {
                SkeletonAnimation anim = track.GetComponent<SkeletonAnimation>();
                // Resetting the pose and clearing tracks drops any running animation, including a
                // looping one from PlayLoopTrackAnim, so the new one starts from its first frame.
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, $"gdg-dh-1-{animIndex}", false);
            };
            {
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, $"ajg-dh-{animIndex}-2", false);
            };
        }

        /// <summary>
        /// Plays a one-shot hit effect at a world position; passing obj reuses that object instead
        /// of taking one from the pool. The index table differs from PlayTrackAnim: LONG and
        /// LINK_KEY_HEADER map to 4 and LONG_SWIPING to 5.
        /// </summary>
        public static void PlayPointAnim(Vector3 pos, KeyType keyType, GameObject obj = null)
        {
            var anim = obj ?? ObjectPoolManager.Instance.GetBattleSpineAnim();
            if (anim == null)
            {
                return;
            }

            // Three conversions: main-camera world point to screen point, screen point to
            // foreground-camera world point, then to a local point on the foreground canvas, which
            // becomes the effect's parent.
            Vector3 screenPoint = GameObjectCache.MainCamera.WorldToScreenPoint(pos);
            Camera foreCam = GameObjectCache.ForegroundCamera;
            Vector3 worldPoint = foreCam.GetComponent<Camera>().ScreenToWorldPoint(screenPoint);
            GameObject foreCanvas = GameObjectCache.ForegroundCanvas;
            Vector2 canvasPoint = TransformUtils.WorldPointToCanvasPoint(foreCanvas.GetComponent<Canvas>(), foreCam.GetComponent<Camera>(), worldPoint);
            anim.transform.SetParent(foreCanvas.transform);
            anim.transform.localScale = new Vector3(1f, 1f, 1f);
            anim.transform.localPosition = canvasPoint;

            int animIndex = 1;
            switch (keyType)
            {
                case KeyType.SINGLE:
                    animIndex = 1;
                    break;
                case KeyType.DOUBLE:
                    animIndex = 2;
                    break;
                case KeyType.LONG:
                    animIndex = 4;
                    break;
                case KeyType.SINGLE_SWIPING:
                    animIndex = 3;
                    break;
                case KeyType.LONG_SWIPING:
                    animIndex = 5;
                    break;
                case KeyType.LINK_KEY_HEADER:
                    animIndex = 4;
                    break;
                case KeyType.BEND_KEY_HEADER:
                    animIndex = 2;
                    break;
                default:
                    break;
            }

            SkeletonGraphic skeletonGraphic = anim.GetComponent<SkeletonGraphic>();
            skeletonGraphic.Skeleton.SetToSetupPose();
            skeletonGraphic.AnimationState.ClearTracks();
            skeletonGraphic.AnimationState.SetAnimation(1, $"bz-dh-{animIndex}", false);
        }

        /// <summary>
        /// Starts a looping hold effect at a world position. It returns the pooled object, or null
        /// if the pool gave none, so the caller can move it with MoveLoopPointAnim.
        /// </summary>
        public static GameObject PlayLoopPointAnim(Vector3 pos, KeyType keyType)
        {
            var anim = ObjectPoolManager.Instance.GetBattleSpineAnim();
            if (anim == null)
            {
                return null;
            }
            Vector3 screenPoint = GameObjectCache.MainCamera.WorldToScreenPoint(pos);
            Camera foreCam = GameObjectCache.ForegroundCamera;
            Vector3 worldPoint = foreCam.GetComponent<Camera>().ScreenToWorldPoint(screenPoint);
            GameObject foreCanvas = GameObjectCache.ForegroundCanvas;
            Vector2 canvasPoint = TransformUtils.WorldPointToCanvasPoint(foreCanvas.GetComponent<Canvas>(), foreCam.GetComponent<Camera>(), worldPoint);
            anim.transform.SetParent(foreCanvas.transform);
            anim.transform.localScale = new Vector3(1f, 1f, 1f);
            anim.transform.localPosition = canvasPoint;

            int animIndex = 1;
            // Only BEND_KEY_HEADER picks the second looping variant; every other key type uses
            // index 1.
            if (keyType == KeyType.BEND_KEY_HEADER)
            {
                animIndex = 2;
            }

            SkeletonGraphic skeletonGraphic = anim.GetComponent<SkeletonGraphic>();
            skeletonGraphic.Skeleton.SetToSetupPose();
            skeletonGraphic.AnimationState.ClearTracks();
            skeletonGraphic.AnimationState.SetAnimation(1, $"zg-dh-{animIndex}", true);
            return anim;
        }

        /// <summary>
        /// Repositions an effect from PlayLoopPointAnim with the same conversions. It does not
        /// reparent, so it relies on the object already sitting under the foreground canvas.
        /// </summary>
        public static void MoveLoopPointAnim(Vector3 pos, GameObject anim)
        {
            if (anim == null)
            {
                return;
            }
            Vector3 screenPoint = GameObjectCache.MainCamera.WorldToScreenPoint(pos);
            Camera foreCam = GameObjectCache.ForegroundCamera;
            Vector3 worldPoint = foreCam.GetComponent<Camera>().ScreenToWorldPoint(screenPoint);
            Vector2 canvasPoint = TransformUtils.WorldPointToCanvasPoint(GameObjectCache.ForegroundCanvas.GetComponent<Canvas>(), foreCam.GetComponent<Camera>(), worldPoint);
            anim.transform.localPosition = canvasPoint;
        }

        /// <summary>
        /// Switches a lane's track and key to looping hold animations, restarted from the setup
        /// pose; ChangeLoopTrackAnimFadeOut ends them.
        /// </summary>
        public static void PlayLoopTrackAnim(int road)
        {
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, false);

            if (road <= 0 || road >= 5)
            {
                return;
            }
            var track = GameObjectCache.GetTrackAnim(road);
            if (track == null)
            {
                return;
            }
            var key = GameObjectCache.GetKeyAnim(road);
            if (key == null)
            {
                return;
            }
            {
                SkeletonAnimation anim = track.GetComponent<SkeletonAnimation>();
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "gdg-dh-1-3-1", true);
            };

            {
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "ajg-dh-3-1", true);
            };
        }

        /// <summary>
        /// Bend-key variant of the looping hold: only the key object animates, and the track is
        /// left as it is.
        /// </summary>
        public static void PlayLoopBendTrackAnim(int road)
        {
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, false);

            if (road <= 0 || road >= 5)
            {
                return;
            }
            var key = GameObjectCache.GetKeyAnim(road);
            if (key == null)
            {
                return;
            }
            {
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "ajg-dh-2-1", true);
            };
        }

        /// <summary>
        /// Replaces the looping bend animation on the key with its one-shot closing animation,
        /// after resetting the pose.
        /// </summary>
        public static void ChangeBendTrackAnimFadeOut(int road)
        {
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, false);

            if (road <= 0 || road >= 5)
            {
                return;
            }
            var key = GameObjectCache.GetKeyAnim(road);
            if (key == null)
            {
                return;
            }
            {
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "ajg-dh-2-2", false);
            };
        }

        /// <summary>
        /// Ends a looping hold started by PlayLoopTrackAnim. Unlike the other lane methods, it
        /// sends no signal, checks no range on road, and does not reset the pose or clear tracks;
        /// SetAnimation simply replaces the looping entry on track 1.
        /// </summary>
        public static void ChangeLoopTrackAnimFadeOut(int road)
        {
            var track = GameObjectCache.GetTrackAnim(road);
            if (track == null)
            {
                return;
            }
            var key = GameObjectCache.GetKeyAnim(road);
            if (key == null)
            {
                return;
            }

            {
                SkeletonAnimation anim = track.GetComponent<SkeletonAnimation>();
                anim.AnimationState.SetAnimation(1, "gdg-dh-1-3", false);
            };

            {
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.AnimationState.SetAnimation(1, "ajg-dh-3-2", false);
            };
        }

        /// <summary>
        /// Reads pos as a screen point of the foreground camera and keeps only the converted x. y
        /// is pinned to 280 - Height/2, the same baseline scheme as GetAnimPosition, and z to -1.
        /// That point becomes the local position on the foreground canvas for both the Spine burst
        /// and a pooled star object.
        /// </summary>
        public static void PlayStarAnim(Vector3 pos)
        {
            var anim = ObjectPoolManager.Instance.GetBattleSpineAnim();
            if (anim == null)
            {
                return;
            }

            Camera foreCam = GameObjectCache.ForegroundCamera;
            Vector3 worldPoint = foreCam.ScreenToWorldPoint(pos);
            worldPoint.y = 280 - DesignResolution.Height / 2f;
            worldPoint.z = -1;
            GameObject foreCanvas = GameObjectCache.ForegroundCanvas;
            anim.transform.SetParent(foreCanvas.transform);
            anim.transform.localPosition = worldPoint;

            SkeletonGraphic skeletonGraphic = anim.GetComponent<SkeletonGraphic>();
            skeletonGraphic.Skeleton.SetToSetupPose();
            skeletonGraphic.AnimationState.ClearTracks();
            skeletonGraphic.AnimationState.SetAnimation(1, "bz-dh-5", false);
            var anim2 = ObjectPoolManager.Instance.GetBattleStarAnim();
            anim2.transform.SetParent(foreCanvas.transform);
            anim2.transform.localPosition = worldPoint;
        }

        /// <summary>
        /// Plays the screen shock animation, skipped on low-end machines. LONG and LINK_KEY_HEADER
        /// presses are limited to at most 12 per second; other key types always play and leave the
        /// timestamp unchanged.
        /// </summary>
        public static void PlayShockAnim(KeyType keyType)
        {
            if (DeviceUtils.IsLowEndMachine())
            {
                return;
            }

            if (keyType == KeyType.LONG || keyType == KeyType.LINK_KEY_HEADER)
            {
                // A tick is 100 ns, so dividing the tick difference from the Unix epoch by 10000
                // gives milliseconds.
                var currentTime = (long)(System.DateTime.Now.ToUniversalTime().Ticks - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).Ticks) / 10000;
                // The minimum gap is 1000/12 ≈ 83.3 ms: with the last shock at 1000 ms, a call at
                // 1050 ms is dropped, and one at 1090 ms plays and becomes the new timestamp.
                if (currentTime - _lastShockAnimTime < 1000f / 12f)
                {
                    return;
                }
                _lastShockAnimTime = currentTime;
            }

            SkeletonAnimation anim = GameObjectCache.BattleShockAnim.GetComponent<SkeletonAnimation>();
            anim.Skeleton.SetToSetupPose();
            anim.AnimationState.ClearTracks();
            anim.AnimationState.SetAnimation(1, "hg-1-zhendong", false);
        }

        /// <summary>
        /// Plays the pooled particle effect on the foreground canvas, skipped on low-end machines.
        /// When isScreenPos is true, pos is used unchanged as the local position under that canvas;
        /// otherwise it is first converted from a main-camera world point.
        /// </summary>
        public static void PlayBattleLiziAnim(Vector3 pos, bool isScreenPos = false)
        {
            if (DeviceUtils.IsLowEndMachine())
            {
                return;
            }

            if (!isScreenPos)
            {
                Vector3 screenPoint = GameObjectCache.MainCamera.WorldToScreenPoint(pos);
                Camera foreCam = GameObjectCache.ForegroundCamera;
                Vector3 worldPoint = foreCam.GetComponent<Camera>().ScreenToWorldPoint(screenPoint);
                GameObject foreCanvas = GameObjectCache.ForegroundCanvas;
                Vector2 canvasPoint = TransformUtils.WorldPointToCanvasPoint(foreCanvas.GetComponent<Canvas>(), foreCam.GetComponent<Camera>(), worldPoint);
                pos = canvasPoint;
            }

            var go = ObjectPoolManager.Instance.GetBattleLiziAnim();
            go.transform.SetParent(GameObjectCache.ForegroundCanvas.transform);
            go.transform.localPosition = pos;
            go.GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// Shows a looping guide animation for a lane, parented to the background canvas at its
        /// bottom centre (0, -Height/2). The name puts a 0 before road, so road 3 plays djg_dh_03.
        /// </summary>
        public static void PlayGuideTrackAnim(int road, GameObject anim)
        {
            anim.SetActive(true);
            GameObject backCanvas = GameObjectCache.BackgroundCanvas;
            anim.transform.SetParent(backCanvas.transform);
            anim.transform.localPosition = new Vector3(0, -DesignResolution.Height / 2f, 0);
            anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
            anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
            anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, $"djg_dh_0{road}", true);
        }

        /// <summary>
        /// Turns off looping on the track 1 entry and hides the object; a null anim is ignored.
        /// </summary>
        public static void HideGuideTrackAnim(GameObject anim)
        {
            if (anim != null)
            {
                var trackEntry = anim.GetComponent<SkeletonGraphic>().AnimationState.GetCurrent(1);
                if (trackEntry != null)
                {
                    trackEntry.Loop = false;
                }
                anim.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the miss feedback: two Spine prompts and an Animator clip on
        /// GameObjectCache.BattleMissAnim.
        /// </summary>
        public static void PlayBattleMissAnim()
        {
            // First call only: loads the prefab from Resources and makes three instances under the
            // foreground canvas, cloning the second and third from the first, each at a fixed
            // local position. The first instance is positioned but never played here.
            if (_missAnim.Count == 0)
            {
                GameObject foreCanvas = GameObjectCache.ForegroundCanvas;
                var anim = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Spine/miss_dh_all"), foreCanvas.transform);
                _missAnim.Add(anim);
                _missAnim.Add(UnityEngine.Object.Instantiate(anim, foreCanvas.transform));
                _missAnim.Add(UnityEngine.Object.Instantiate(anim, foreCanvas.transform));

                _missAnim[0].transform.localPosition = new Vector3(0, -666, 0);
                _missAnim[1].transform.localPosition = new Vector3(-220, 450, 0);
                _missAnim[2].transform.localPosition = new Vector3(0, -130, 0);
            }

            {
                _missAnim[1].gameObject.SetActive(true);
                _missAnim[1].GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                _missAnim[1].GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                _missAnim[1].GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "kouxue_dh", true);
                // Both animations are set to loop, and Spine raises Complete at the end of each
                // loop pass, so this handler hides the object after one pass. The delegate is
                // declared before it is assigned so the lambda can unsubscribe itself.
                Spine.AnimationState.TrackEntryDelegate del = null;
                del = (trackEntry) =>
                {
                    _missAnim[1].gameObject.SetActive(false);
                    _missAnim[1].GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
                };
                _missAnim[1].GetComponent<SkeletonGraphic>().AnimationState.Complete += del;
            };

            {
                _missAnim[2].gameObject.SetActive(true);
                _missAnim[2].GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                _missAnim[2].GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                _missAnim[2].GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "miss_tishi", true);
                Spine.AnimationState.TrackEntryDelegate del = null;
                del = (trackEntry) =>
                {
                    _missAnim[2].gameObject.SetActive(false);
                    _missAnim[2].GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
                };
                _missAnim[2].GetComponent<SkeletonGraphic>().AnimationState.Complete += del;
            };

            // Playing at normalized time 0 on layer 0 restarts the clip from its start, even if it
            // is already playing.
            GameObject missAnim = GameObjectCache.BattleMissAnim;
            missAnim.GetComponent<Animator>().enabled = true;
            missAnim.GetComponent<Animator>().Play("cs_gd_zd", 0, 0);
        }

        /// <summary>
        /// Shows and restarts the particle effect at index from GameObjectCache, skipped on low-end
        /// machines.
        /// </summary>
        public static void PlayDoubleAnim(int index)
        {
            if (DeviceUtils.IsLowEndMachine())
            {
                return;
            }

            GameObject anim = GameObjectCache.GetDoubleAnim(index);
            anim.SetActive(true);
            anim.GetComponent<ParticleSystem>().Play();
        }

        /// <summary>
        /// One entry per combo slot: true while no fade-out is pending, false while a 3-second
        /// fade-out sequence from PlayComboStepAnim is running. The sequences are kept so one can
        /// be killed if its slot is shown again.
        /// </summary>
        static bool[] _comboStepAnimFadeoutFlag = new bool[] { true, true, true };
        static Sequence[] _comboStepAnimFadeoutSeq = new Sequence[3];
        /// <summary>
        /// Shows the effect for combo step 1 to 3 and fades out the others; step 0 only fades out,
        /// which is how PlaySuccessfulAnim uses it. Steps index three-element lists as step - 1, so
        /// step must be 0 to 3.
        /// </summary>
        public static void PlayComboStepAnim(int step)
        {
            if (DeviceUtils.IsLowEndMachine())
            {
                return;
            }

            List<GameObject> anims = GameObjectCache.GetComboStepAnims();
            for (int i = 0; i < 3; i++)
            {
                // Skips the slot being shown and slots already fading. For example, step 2 with
                // slot 0 active fades slot 0 out, while the code below fades slot 1 in.
                if (anims[i].activeSelf && i != step - 1 && _comboStepAnimFadeoutFlag[i])
                {
                    anims[i].GetComponent<Animator>().Play($"jieduan_{i + 1}_fadeout");
                    // Particle looping is switched off so the emitters finish during the fade
                    // instead of repeating; the fade-in path switches it back on.
                    foreach (var pfx in anims[i].transform.GetComponentsInChildren<ParticleSystem>(true))
                    {
                        var main = pfx.main;
                        main.loop = false;
                    }
                    var seq = DOTween.Sequence();
                    int index = i;
                    _comboStepAnimFadeoutFlag[i] = false;
                    _comboStepAnimFadeoutSeq[i] = seq;
                    // After 3 seconds the slot is hidden and marked free again; index is a copy of
                    // i so the closure keeps the right slot.
                    seq.AppendInterval(3).OnComplete(() =>
                    {
                        anims[index].SetActive(false);
                        _comboStepAnimFadeoutFlag[index] = true;
                    });
                }
            }

            List<GameObject> baoAnims = GameObjectCache.GetComboStepBaoAnims();
            if (step != 0)
            {
                var targetObj = anims[step - 1];
                // If this slot is still fading out, the pending sequence is killed before its
                // OnComplete runs and the slot is hidden at once, so the check below restarts it
                // with a fresh fade-in.
                if (!_comboStepAnimFadeoutFlag[step - 1])
                {
                    _comboStepAnimFadeoutSeq[step - 1].Kill();
                    _comboStepAnimFadeoutFlag[step - 1] = true;
                    targetObj.SetActive(false);
                }
                // A slot that is already visible is left alone, so repeating the same step does
                // not replay the fade-in, sound or burst.
                if (!targetObj.activeSelf)
                {
                    targetObj.SetActive(true);
                    targetObj.GetComponent<Animator>().Play($"jieduan_{step}_fadein");
                    foreach (var pfx in targetObj.transform.GetComponentsInChildren<ParticleSystem>(true))
                    {
                        var main = pfx.main;
                        main.loop = true;
                    }

                    SoundPlayer.Instance.BattleStep();
                    baoAnims[step - 1].SetActive(true);

                    // The matching burst object is hidden again after 1 second.
                    var seq = DOTween.Sequence();
                    int index = step - 1;
                    seq.AppendInterval(1).OnComplete(() =>
                    {
                        baoAnims[index].SetActive(false);
                    });
                }
            }
        }

        /// <summary>
        /// Starts the end-of-battle effects: the particle object and end sound at once, the second
        /// object after a 2-second delay, and a fade-out of every combo step effect through step 0.
        /// </summary>
        public static void PlaySuccessfulAnim()
        {
            var seq = DOTween.Sequence();
            seq.AppendInterval(2).OnComplete(() =>
            {
                GameObjectCache.SuccessfulDhAnim.SetActive(true);
            });

            GameObjectCache.SuccessfulLiziAnim.SetActive(true);
            SoundPlayer.Instance.BattleEnd();

            AnimationPlayer.PlayComboStepAnim(0);
        }

        /// <summary>
        /// Puts the key object of each of roads 1 to 4 on the one-shot kongtu animation, replacing
        /// whatever was playing on track 1, looping or not.
        /// </summary>
        public static void RemoveKeyAnims()
        {
            for (int i = 1; i <= 4; ++i)
            {
                var key = GameObjectCache.GetKeyAnim(i);
                SkeletonAnimation anim = key.GetComponent<SkeletonAnimation>();
                anim.skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "kongtu", false);
            }
        }
    }
}
