/*
 * Shows the player's energy against the configured maximum, a countdown to the next recovery, a
 * reward-ad button for energy and a weekly VIP purchase button. RegisterListeners creates one
 * listener entity for energy and energy-ad-count changes and subscribes to ad rewards. RefreshView
 * fills the energy label and ad button, and Update redraws the countdown every frame. A reward for
 * this panel's placement just closes it, and OnDestroy destroys the listener entity and removes
 * the signal listeners.
 */
using DG.Tweening;
using Entitas;
using I2.Loc;
using Sources.Mono.Utils;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine;
using Sources.Mono.Views.Ui.MainUI;
using Spine.Unity;
using deVoid.Utils;

namespace Sources.Mono.Views.Ui.Misc
{
    public class EnergyPanel : BasePopupPanel, IEventListener, 
        IAnyEnergyAdTimesListener, IAnyEnergyListener
    {
        public Text energyTimeText;
        public Text energyText;
        public Button adButton;
        public Image energyAdPointImage;
        public Text energyAdEnergyText;
        public Text energyAdCountText;
        
        public GameObject bigEnergyImage;
        
        public Button vipButton;
        public GameObject shiny;
        public Text weeklyText;
        
        public Sprite btnLightSprite;
        public Sprite btnGreySprite;

        UserStateEntity _usEntity;

        /// <summary>
        /// Shows the weekly price at once ("?" until billing has the SKU) and requests SKU details,
        /// so SkuDetailsSignal can fill in the real price later. The big energy image and VIP
        /// button are drawn 2 above this canvas, the shiny 3 above.
        /// </summary>
        private void Start()
        {
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
            bigEnergyImage.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
            vipButton.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
            shiny.GetComponent<SkeletonAnimation>().GetComponent<Renderer>().sortingOrder = GetComponent<Canvas>().sortingOrder + 3;
            RefreshSkuDetailsInfo();
            BillingHelper.querySkuDetails();
            Signals.Get<SkuDetailsSignal>().AddListener(OnSkuDetailsSignal);
        }
        
        private void OnSkuDetailsSignal(bool val)
        {
            RefreshSkuDetailsInfo();
        }
        
        private void RefreshSkuDetailsInfo()
        {
            var billingWeekly = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipWeekly);
            var weeklyStr = LocalizationManager.GetTranslation("VipWeek");
            weeklyStr = String.Format(weeklyStr, billingWeekly != null ? billingWeekly.price.Value : "?");
            weeklyText.text = weeklyStr;
        }
        
        /// <summary>
        /// Removes every run of non-digit characters; for example, "3 days" becomes "3".
        /// </summary>
        private static string GetFreeTrailPeriodString(string value)
        {
            return Regex.Replace(value, "[^0-9]+", "");
        }
        
        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            _contexts = contexts;
            // Rich text that draws the current energy larger and colored before "/ max"; with 3 of
            // 5 the visible text reads "3 / 5". OnAnyEnergy builds the same string.
            var st = "<size=60><color=#2387CDFF>{0}</color></size> / {1}";
            st = String.Format(st, 
                _contexts.userState.energy.value,
                _contexts.config.maxEnergy.value);
            energyText.text = st;
            RefreshEnergyAd();
        }

        /// <summary>
        /// Plays the ad only while energy is below max; at or above max it shows the localized
        /// FullEnergy toast instead. The remaining ad count is not checked here, because
        /// RefreshEnergyAd disables the button when none remain.
        /// </summary>
        public void OnAd()
        {
            SoundPlayer.Instance.ButtonClick();
            if (_contexts.userState.energy.value < _contexts.config.maxEnergy.value)
            {
                AdPlayer.ShowRewardAd("EnergePanelRewardAd");
            }else {
                var str = LocalizationManager.GetTranslation("FullEnergy");
                _contexts.ui.Toast(str);
            }
        }
        
        /// <summary>
        /// A reward for this placement only closes the panel; no energy is added in this class.
        /// </summary>
        private void OnAdReward(string placeId)
        {
            if ("EnergePanelRewardAd".Equals(placeId))
            {
                ((UiEntity)_entity).isDestroyed = true;
            }
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClose();
            ((UiEntity)_entity).isDestroyed = true;
        }
        
        /// <summary>
        /// The button is lit only when ad views remain and energy is not above max. Energy equal to
        /// max still lights it, and then OnAd shows the full toast.
        /// </summary>
        private void RefreshEnergyAd()
        {
            if (_contexts.userState.energyAdTimes.value > 0 && 
                _contexts.userState.energy.value <= _contexts.config.maxEnergy.value)
            {
                energyAdPointImage.gameObject.SetActive(true);
                energyAdEnergyText.text = "+" + _contexts.config.addEnergyByWatchAd.value;
                energyAdCountText.text = _contexts.userState.energyAdTimes.value.ToString();
                adButton.enabled = true;
                adButton.GetComponent<Image>().overrideSprite = btnLightSprite;
            }
            else
            {
                energyAdPointImage.gameObject.SetActive(false);
                energyAdEnergyText.text = "+" + _contexts.config.addEnergyByWatchAd.value;
                adButton.enabled = false;
                adButton.GetComponent<Image>().overrideSprite = btnGreySprite;
            }
        }

        /// <summary>
        /// Remaining ms = energyRecoverTime*1000 - (now - energyTimestamp), then converted to
        /// seconds. For example, 300 s recovery with 65,000 ms elapsed gives 235 s, shown as
        /// 00:03:55. At full energy the label is blank.
        /// </summary>
        private void Update()
        {
            if (_contexts.userState.energy.value < _contexts.config.maxEnergy.value)
            {
                var currentTime = Sources.Mono.Utils.TimeUtils.UtcNowMS();
                float time = _contexts.config.energyRecoverTime.value * 1000 - (currentTime - _contexts.userState.energyTimestamp.value);
                time = time / 1000;
                energyTimeText.text = String.Format("{0:D2}:{1:D2}:{2:D2}",
                    (int)(time/3600),(int)(time/60)%60, (int)(time%60));
            }
            else
            {
                energyTimeText.text = "";
            }
        }

        /// <summary>
        /// One userState entity holds both listeners; OnDestroy destroys it.
        /// </summary>
        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            _usEntity = contexts.userState.CreateEntity();
            _usEntity.AddAnyEnergyAdTimesListener(this);
            _usEntity.AddAnyEnergyListener(this);
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
        }
        
        /// <summary>
        /// Destroying the listener entity stops energy callbacks from reaching this panel.
        /// ButtonShinyMaskSignal(true) reverses the false sent in Start.
        /// </summary>
        private void OnDestroy()
        {
            if (_usEntity != null)
            {
                _usEntity.Destroy();
                _usEntity = null;
            }
            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
            Signals.Get<SkuDetailsSignal>().RemoveListener(OnSkuDetailsSignal);
        }
        
        public void OnAnyEnergyAdTimes(UserStateEntity entity, long value)
        {
            RefreshEnergyAd();
        }

        /// <summary>
        /// Rebuilds the label from the context rather than the value argument. The ad button is not
        /// refreshed here; OnAnyEnergyAdTimes does that.
        /// </summary>
        public void OnAnyEnergy(UserStateEntity entity, int value)
        {
            var st = "<size=60><color=#2387CDFF>{0}</color></size> / {1}";
            st = String.Format(st, 
                _contexts.userState.energy.value,
                _contexts.config.maxEnergy.value);
            energyText.text = st;
        }
        
        /// <summary>
        /// Closes the panel, logs an analytics event with the weekly SKU, then starts the purchase
        /// under the same event name.
        /// </summary>
        public void OnVip()
        {
            ((UiEntity)_entity).isDestroyed = true;
            var sku = BillingConsts.SkuVipWeekly;
            var dictionary = new Dictionary<string, object>
            {
                {"sku", sku}
            };
            _contexts.analytics.LogEvent("DormezoVipClickEnergyPanelVipBtn", dictionary);
            BillingHelper.Purchase(sku, "DormezoVipClickEnergyPanelVipBtn");
        }
    }
}
