/*
 * Tutorial popup that plays a Spine animation and a localized tip for each special key type passed
 * in the UI entity's parameters. RefreshView builds an ordered list of animation names with their
 * tips. It then chains the animations through the AnimationState Complete event and destroys the
 * UI entity after the last one. OnNext lets the player step through the list by hand, wrapping to
 * the first entry and showing both buttons once every entry has been seen. While the panel exists,
 * it hides the simulator's video every frame and shows it again when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using Sources.Mono.Utils;
using System.Collections.Generic;
using Sources.Mono.Widgets;

public class BattleGuidePanel : UnityGameView
{
    /// <summary>
    /// Animation names in the order the key types were read; _tips maps each name to its translated
    /// tip text.
    /// </summary>
    private List<string> _animList = new List<string>();
    private Dictionary<string, string> _tips = new Dictionary<string, string>();
    public GameObject anim;
    public Button closeBtn;
    public Button nextBtn;
    public TapText tipText;
    private UiEntity _uiEntity;

    private int _animIndex;
    /// <summary>
    /// Set once OnNext wraps past the last entry; from then on both buttons stay visible after
    /// every step.
    /// </summary>
    private bool _isShowAll = false;
    /// <summary>
    /// Set when a one-entry guide has replayed its only animation; the next completion destroys the
    /// panel.
    /// </summary>
    private bool _closeFlag = false;

    void Update()
    {
        // Runs every frame, so the video stays hidden even if something shows it while the guide
        // is open.
        if (_contexts.battle.hasSimulator && _contexts.battle.simulatorEntity.hasVideo)
        {
            YoutubePlayer.setVisible(false);

        }
    }

    void OnDestroy()
    {
        if (_contexts.battle.simulatorEntity != null && _contexts.battle.simulatorEntity.hasVideo)
        {
            YoutubePlayer.setVisible(true);
        }
    }

    public override void RefreshView(Contexts contexts, Entitas.IEntity entity)
    {
        base.RefreshView(contexts, entity);
        _uiEntity = entity as UiEntity;
        // The key-type map comes from the "keyTypes" entry of the UI parameter dictionary; with no
        // parameter the map stays empty. Only its keys are read, and its bool values are ignored.
        Dictionary<KeyType, bool> dic = new Dictionary<KeyType, bool>();
        object tips;
        if (((UiEntity)_entity).hasUiParameter && ((Dictionary<string, object>)((UiEntity)_entity).uiParameter.value).TryGetValue("keyTypes", out tips))
        {
            dic = tips as Dictionary<KeyType, bool>;
        }
        foreach (var lite in dic)
        {
            string str = "";
            switch (lite.Key)
            {
                // Only the swiping, long-swiping, link and bend headers add an animation; SINGLE,
                // DOUBLE and LONG add nothing.
                case KeyType.SINGLE_SWIPING:
                    str = "xs_dh_01";
                    _animList.Add(str);
                    _tips[str] = I2.Loc.LocalizationManager.GetTranslation("SwipingKeyTip");
                    break;
                case KeyType.LONG_SWIPING:
                    str = "xs_dh_02";
                    _animList.Add(str);
                    _tips[str] = I2.Loc.LocalizationManager.GetTranslation("LongSwipingKeyTip");
                    break;
                case KeyType.LINK_KEY_HEADER:
                    str = "xs_dh_03";
                    _animList.Add(str);
                    _tips[str] = I2.Loc.LocalizationManager.GetTranslation("LinkKeyTip");
                    break;
                case KeyType.BEND_KEY_HEADER:
                    str = "xs_dh_04";
                    _animList.Add(str);
                    _tips[str] = I2.Loc.LocalizationManager.GetTranslation("BendKeyTip");
                    break;
                case KeyType.SINGLE:
                    break;
                case KeyType.DOUBLE:
                    break;
                case KeyType.LONG:
                    break;
            }
        }

        // With no special key types there is nothing to show, so no animation or handler is set
        // up.
        if (_animList.Count == 0)
            return;

        _animIndex = 0;
        anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
        anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
		// The first animation loops, but Spine raises Complete at the end of each loop, so the
		// chain still advances after one pass.
		anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, _animList[_animIndex], true);
        // del is declared before it is assigned so that the lambda can refer to itself when it
        // unsubscribes.
        Spine.AnimationState.TrackEntryDelegate  del = null;
        // Example with three entries: completions move the index from 0 to 1 to 2, and the
        // completion at 2 unsubscribes and destroys the entity. With one entry, the first
        // completion replays it once and sets _closeFlag, and the next completion destroys the
        // panel.
        del = (TrackEntry trackEntry) => {
            if (_closeFlag) {
                anim.GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
                _uiEntity.isDestroyed = true;
                return;
            }
            anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
            anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();


            if (_animIndex < _animList.Count - 1){
                _animIndex++;
                anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, _animList[_animIndex], false);
            }
            else if (_animList.Count == 1){
                anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, _animList[0], false);
                _closeFlag = true;
            }
            else {
                anim.GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
                _uiEntity.isDestroyed = true;
            }
            // The tip is refreshed after every completion, including the one that destroys the
            // panel.
            tipText.str = _tips[_animList[_animIndex]];
        };
        anim.GetComponent<SkeletonGraphic>().AnimationState.Complete += del;

        tipText.str = _tips[_animList[_animIndex]];
    }
    public void OnNext()
    {
        // Example with three entries: the index goes 0, 1, 2; at 2 it wraps to 0 and sets
        // _isShowAll. Any other index resets to 0.
        if (_animIndex < _animList.Count - 1)
        {
            _animIndex++;
        }
        else if (_animIndex == _animList.Count - 1)
        {
            _isShowAll = true;
            _animIndex = 0;
        }
        else
        {
            _animIndex = 0;
        }
        anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
        anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
        // Manual steps loop the animation. The Complete handler added in RefreshView is still
        // subscribed, so a completion here can also advance _animIndex.
        anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, _animList[_animIndex], true);
        tipText.str = _tips[_animList[_animIndex]];
        if (_isShowAll)
        {
            nextBtn.gameObject.SetActive(true);
            closeBtn.gameObject.SetActive(true);
        }
        else
        {
            // Until every entry has been seen, Next stays hidden until the current animation
            // completes once. Then Next reappears, and Close shows only on the last entry; the
            // one-shot handler removes itself.
            Spine.AnimationState.TrackEntryDelegate del = null;
            del = (TrackEntry trackEntry) =>
            {
                nextBtn.gameObject.SetActive(true);
                closeBtn.gameObject.SetActive(_animIndex == _animList.Count - 1);
                anim.GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
            };
            anim.GetComponent<SkeletonGraphic>().AnimationState.Complete += del;
            nextBtn.gameObject.SetActive(false);
        }
    }

	public void OnClose()
	{
		// The skeleton is reset and its tracks cleared before the entity is destroyed, so no
		// animation keeps playing.
		anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
		anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
        _uiEntity.isDestroyed = true;
    }
}
