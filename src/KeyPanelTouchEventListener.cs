/*
 * Plays the per-lane key panel effects in answer to two signals: a guide sweep, and touch start or
 * stop on a lane. Awake subscribes and caches four SkeletonAnimation components from keyAnims, and
 * OnDestroy unsubscribes. _roadToKeyAnimDic records which 1-based lanes are currently looping, so
 * a lane acts only once on repeated start or stop messages. OnEnable resets all four to the idle
 * animation and clears that record.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine;
using deVoid.Utils;
using Spine.Unity;
/// <summary>
/// 这个脚本用来监听按键触摸事件
/// </summary>
public class KeyPanelTouchEventListener : MonoBehaviour
{
    private GameEntity _entity;

    public GameObject[] keyAnims;
    public GameObject[] trackAnims;
    /// <summary>
    /// Indexed by lane minus 1; keyAnims must hold at least four entries.
    /// </summary>
    private SkeletonAnimation[] keySkeletonAnimation = new SkeletonAnimation[4];
    private Dictionary<int, SkeletonAnimation> _roadToKeyAnimDic = new Dictionary<int, SkeletonAnimation>();
    private void Awake()
    {
        Signals.Get<KeyPanelTouchAnimSignal>().AddListener(OnTouchAnim);
        Signals.Get<KeyGuideAnimSignal>().AddListener(OnPlayGuideAnim);
        for (int i = 0; i < 4; i++)
        {
            keySkeletonAnimation[i] = keyAnims[i].GetComponent<SkeletonAnimation>();
        }
    }

    private void OnPlayGuideAnim(bool b)
    {
        // Five steps, 0.1 s apart, each nested so it runs after the previous one completes, giving
        // 0.5 s in all. Step n starts the looping animation on index n and ends index n - 1, so
        // the loop sweeps across the four lanes and step 4 only ends index 3.
        float delay = 0.1f;
        DOTween.Sequence().AppendInterval(delay).OnComplete(() => 
        {
            PlayKeyAnim(0);
            DOTween.Sequence().AppendInterval(delay).OnComplete(() =>
            {
                PlayKeyAnim(1);
                DOTween.Sequence().AppendInterval(delay).OnComplete(() =>
                {
                    PlayKeyAnim(2);
                    DOTween.Sequence().AppendInterval(delay).OnComplete(() =>
                    {
                        PlayKeyAnim(3);
                        DOTween.Sequence().AppendInterval(delay).OnComplete(() =>
                        {
                            PlayKeyAnim(4);
                        });
                    });
                });
            });
        });
    }

    private void PlayKeyAnim(int road)
    {
        // Index 4 is past the array, so the last step starts nothing.
        if(road < keySkeletonAnimation.Length )
        {
            keySkeletonAnimation[road].Skeleton.SetToSetupPose();
            keySkeletonAnimation[road].AnimationState.ClearTracks();
            keySkeletonAnimation[road].AnimationState.SetAnimation(1, "ajg-dh-0-1",true);
        }
        // Step 0 has no earlier lane to end.
        if (road - 1 >= 0)
        {
            keySkeletonAnimation[road-1].Skeleton.SetToSetupPose();
            keySkeletonAnimation[road-1].AnimationState.ClearTracks();
            keySkeletonAnimation[road-1].AnimationState.SetAnimation(1, "ajg-dh-0-2",false);
        }
    }

    private void OnTouchAnim(int road, bool loop)
    {
        SkeletonAnimation sa;
        // Only a stop for a looping lane or a start for an idle lane does anything; a repeated
        // start or stop is ignored.
        if (_roadToKeyAnimDic.TryGetValue(road, out sa))
        {
            if (!loop)
            {
                sa.Skeleton.SetToSetupPose();
                sa.AnimationState.ClearTracks();
                sa.AnimationState.SetAnimation(1, "ajg-dh-0-2",false);
                _roadToKeyAnimDic.Remove(road);
            }
        }
        else
        {
            if (loop)
            {
                // road must be 1 to 4 here.
                SkeletonAnimation anim = keySkeletonAnimation[road - 1];
                anim.Skeleton.SetToSetupPose();
                anim.AnimationState.ClearTracks();
                anim.AnimationState.SetAnimation(1, "ajg-dh-0-1",true);
                _roadToKeyAnimDic[road] = anim;
            }
        }
    }

    private void OnDestroy()
    {
        // Removing the listeners keeps the signals from calling this destroyed object.
        Signals.Get<KeyPanelTouchAnimSignal>().RemoveListener(OnTouchAnim);
        Signals.Get<KeyGuideAnimSignal>().RemoveListener(OnPlayGuideAnim);
    }

    private void OnEnable()
    {
        foreach (SkeletonAnimation skeletonAnimation in keySkeletonAnimation)
        {
            skeletonAnimation.Skeleton.SetToSetupPose();
            skeletonAnimation.AnimationState.ClearTracks();
            skeletonAnimation.AnimationState.SetAnimation(1,"kongtu",false);
        }
        _roadToKeyAnimDic.Clear();
    }
}
