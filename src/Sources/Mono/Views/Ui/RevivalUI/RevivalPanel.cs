/*
 * Counts down a revival offer during battle. Update shrinks a progress bar and updates a
 * whole-second label with a tick sound; on timeout, CloseEvent destroys the panel and moves the
 * battle to the Result state. OnAd pauses the countdown and shows a rewarded ad. Closing the ad
 * resumes the countdown, and a reward for this placement destroys the panel without the Result
 * change.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Sources.Mono.Utils;
using I2.Loc;
using static Services;
using deVoid.Utils;

namespace Sources.Mono.Views.Ui.RevivalUI
{
    public class RevivalPanel : BasePopupPanel, IEventListener
    {
        public Text tikText;
        public Image[] starImgs;
        public Image progressBar;

        private float _waitTime;
        private float _waitTik;
        private bool _stop;

        public Sprite starSprite;
        private void Start()
        {
            // With 10.9 the label starts at "10" and drops to "9" after 0.9 s. It then drops once
            // per second and shows "0" for the last second before timeout.
            _waitTime = 10.9f;
            _waitTik = _waitTime;
            tikText.text = ((int) _waitTik).ToString();
        }

        public  override void RefreshView(Contexts contexts, IEntity entity)
        {
            _entity = entity;
            // Lights the first stars-count images: for example, 3 stars set images 0 to 2, and the
            // rest keep their own sprite.
            for (var i = 0; i < 5; i++)
            {
                if (i < _contexts.battle.stars.value)
                {
                    starImgs[i].overrideSprite = starSprite;
                }
            }
        }

        private void Update()
        {
            if (_stop) return;
            _waitTik -= Time.deltaTime;
            if (_waitTik > 0)
            {
                // The previously shown number is parsed back from the label, so the sound plays
                // once per whole-second drop.
                var preTn = (int) Convert.ToDouble(tikText.text);
                var curTn = (int) _waitTik;
                if (curTn < preTn)
                {
                    tikText.text = curTn.ToString();
                    SoundPlayer.Instance.RevivalCount();
                }
                
                // For example, 5.45 s left out of 10.9 fills half the bar.
                progressBar.fillAmount = _waitTik / _waitTime;
            }
            else
            {
                CloseEvent();
            }
        }

        private void StopCountDown()
        {
            _stop = true;
        }

        public void OnAd()
        {
            // Taps after the countdown has run out do nothing.
            if (_waitTik <= 0)
                return;
            StopCountDown();
            SoundPlayer.Instance.ButtonClick();
            // The song id is logged before the ad starts.
            _contexts.analytics.LogEvent("DormezoClickRevival",
                new Dictionary<string, object> {{"songId", _contexts.battle.playSongId.value}});
            AdPlayer.ShowRewardAd("RevivalPanelRewardAd");
        }

        private void OnAdReward(string placeId)
        {
            if ("RevivalPanelRewardAd".Equals(placeId))
            {
                ((UiEntity) _entity).isDestroyed = true;
            }
        }

        private void OnAdClosed(string placeId)
        {
            if ("RevivalPanelRewardAd".Equals(placeId))
            {
                _stop = false;
            }
        }

        private void CloseEvent()
        {
            ((UiEntity) _entity).isDestroyed = true;
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
        }
        
        public void OnClose()
        {
            CloseEvent();
            SoundPlayer.Instance.ButtonClose();
        }
        
        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
            Signals.Get<AdCloseSignal>().AddListener(OnAdClosed);
        }

        private void OnDestroy()
        {
            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            Signals.Get<AdCloseSignal>().RemoveListener(OnAdClosed);
        }
    }
}
