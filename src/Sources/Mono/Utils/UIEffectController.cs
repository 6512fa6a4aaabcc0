/*
 * Drives two UI effects. The main effect is toggled on and off and is skipped on low-end devices.
 * The combo popup plays a Spine animation, shows the combo count, and hides itself after a short
 * DOTween sequence. GetInstance looks the component up on GameObjectCache.UIEffectCamera on each
 * call rather than caching it.
 */
using DG.Tweening;
using UnityEngine;

namespace Sources.Mono.Utils {
    public class UIEffectController : MonoBehaviour {
        public GameObject mainUIEffect;
        public GameObject ComboEffect;
        public GameObject ComboEffectAnim;
        public GameObject ComboEffectText;
        public GameObject[] ComboParticels;
        
        /// <summary>
        /// The running combo sequence. A new combo kills it before it can hide the popup, and it is
        /// cleared when it completes.
        /// </summary>
        private Sequence _comboDoTween;

        public static UIEffectController GetInstance() => GameObjectCache.UIEffectCamera.GetComponent<UIEffectController>();

        public void StopAllEffect() {
            StopMainUIEffect();
            StopComboEffect();
        }

        #region MainUIEffect

        public void PlayMainUIEffect() {
            if (DeviceUtils.IsLowEndMachine()) {
                return;
            }
            mainUIEffect.SetActive(true);
        }

        public void StopMainUIEffect() {
            mainUIEffect.SetActive(false);
        }

        #endregion

        #region ComboEffect

        /// <summary>
        /// perfectState 1 to 3 plays combo-dh-3-N and enables ComboParticels[N-1], so the array
        /// needs at least as many entries as the highest state used. perfectState 0 plays
        /// combo-dh-{comboType value} unless comboType is NONE.
        /// </summary>
        public void PlayComboEffect(ComboType comboType, int count, int perfectState) {
            if (!ComboEffect.activeSelf) {
                ComboEffect.SetActive(true);
            }

            foreach (var g in ComboParticels) {
                g.SetActive(false);
            }

            var animSA = ComboEffectAnim.GetComponent<Spine.Unity.SkeletonAnimation>();
            var comboText = ComboEffectText.GetComponent<TextMesh>();

            // Resetting the pose and clearing tracks makes each call start its animation from the
            // setup pose instead of continuing the previous one.
            animSA.Skeleton.SetToSetupPose();
            animSA.AnimationState.ClearTracks();

            // perfectState “0非Perfect；1非Smart Perfect但有non-smart嘉奖；2非Smart Perfect但有Combo嘉奖；3 Smart Perfect”
            if (perfectState == 0) {
                if (comboType != ComboType.NONE) {
                    animSA.AnimationState.SetAnimation(0, $"combo-dh-{(int)comboType}", false);
                }
            }
            else {
                animSA.AnimationState.SetAnimation(0, $"combo-dh-3-{perfectState}", false);
                ComboParticels[perfectState - 1].SetActive(true);
            }

            if (comboType == ComboType.NONE) {
                comboText.text = "";
            }
            else {
                comboText.text = count.ToString();
            }

            // Kill(false) stops the old sequence without completing it, so its OnComplete does not
            // run and cannot hide the popup just shown.
            _comboDoTween?.Kill(false);

            _comboDoTween = DOTween.Sequence();
            // The text starts at (0.3, 0.6) and eases to (0.2, 0.4) over 0.25 s, then waits 0.3 s,
            // so the popup hides about 0.55 s after the last combo.
            comboText.transform.localScale = new Vector3(0.3f, 0.6f, 0.2f);
            var tween = comboText.transform.DOScale(new Vector3(0.2f, 0.4f, 0.2f), 0.25f).SetEase(Ease.OutQuad)
                .SetLoops(0);
            _comboDoTween.Append(tween).AppendInterval(0.3f).OnComplete(() => {
                ComboEffect.SetActive(false);
                _comboDoTween = null;
            });
        }

        public void StopComboEffect() {
            ComboEffect.SetActive(false);
        }

        #endregion
    }
}
