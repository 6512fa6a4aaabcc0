/*
 * Shows the coin balance and a reward-ad button whose coin amount and remaining-watch badge come
 * from config and user state. RefreshView stores the contexts and fills the view.
 * RegisterListeners subscribes to ad rewards and creates a user-state entity carrying a
 * coin-ad-times listener, so any change to the remaining count re-runs RefreshCoinAd. A reward for
 * this panel's placement closes it. OnDestroy unsubscribes, destroys the listener entity and
 * dispatches the shiny-mask signal with true, undoing the false that Start sent.
 */
using deVoid.Utils;
using Entitas;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.MainUI;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.Misc{
	public class CoinPanel : BasePopupPanel, IEventListener, IAnyCoinAdTimesListener
	{
		public Text coinText;
		public Button adButton;
		public Image coinAdPointImage;
		public Text coinAdCoinText;
		public Text coinAdCountText;
		public GameObject bigCoinImage;
		public Sprite btnLightSprite;
		public Sprite btnGreySprite;
	    UserStateEntity _usEntity;
	    private UiEntity _uiEntity;
		void Start()
		{
			Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
			// Puts the big coin image's canvas two sorting orders above this panel's canvas, so it
			// draws over the panel.
			bigCoinImage.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
		}

		public override void RefreshView(Contexts contexts, IEntity entity)
		{
		    _uiEntity = (UiEntity) entity;
			_contexts = contexts;
			coinText.text = _contexts.userState.coin.value.ToString();
			RefreshCoinAd();
		}

        private void OnAdReward(string placeId)
        {
            if ("CoinPanelRewardAd".Equals(placeId))
            {
                ((UiEntity) _entity).isDestroyed = true;
            }
        }

        public void OnClose()
		{
			SoundPlayer.Instance.ButtonClose();
			((UiEntity) _entity).isDestroyed = true;
		}

		private void RefreshCoinAd()
		{
			if (_contexts.userState.coinAdTimes.value > 0)
			{
				coinAdPointImage.gameObject.SetActive(true);
				// The reward index grows as watches are used up: with coinAdMaxTimes 5 and 5
				// watches left it reads entry 0, and with 2 left it reads entry 3.
				coinAdCoinText.text = "+" + _contexts.config.addCoinByWatchAd.value[
					_contexts.config.coinAdMaxTimes.value - _contexts.userState.coinAdTimes.value];
				coinAdCountText.text = _contexts.userState.coinAdTimes.value.ToString();
				adButton.enabled = true;
				adButton.GetComponent<Image>().overrideSprite = btnLightSprite;
			}
			else
			{
				coinAdPointImage.gameObject.SetActive(false);
				coinAdCoinText.text = "+" + _contexts.config.addCoinByWatchAd.value[0];
				adButton.enabled = false;
				adButton.GetComponent<Image>().overrideSprite = btnGreySprite;
			}
		}

		public void RegisterListeners(Contexts contexts, IEntity entity)
		{
			_usEntity = contexts.userState.CreateEntity();
			_usEntity.AddAnyCoinAdTimesListener(this);

            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
		}
		
		private void OnDestroy() {
		    Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            if(_usEntity != null) {
                _usEntity.Destroy();
                _usEntity = null;
            }
        }

	    public void OnAnyCoinAdTimes(UserStateEntity entity, int value)
	    {
	        RefreshCoinAd();
	    }
	}
}
