/*
 * Offers a box, shown as worth twice the config's resultAdCoin, that opens after a rewarded ad.
 * RegisterListeners resets the user state's luckyBox to false and subscribes to ad rewards. A
 * reward for this panel's placement plays the opening, fades the panel and destroys it later.
 * OnClose instead destroys it at once and dispatches CloseLuckyBoxPanelSignal with false.
 */
using deVoid.Utils;
using DG.Tweening;
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.ResultUI
{
    public class CloseLuckyBoxPanelSignal : ASignal<bool>
    {
        
    }
    
    public class LuckyBoxPanel: BasePopupPanel, IEventListener
    {
        public Text boxCoinText;
        public GameObject boxBtn;
        public GameObject boxOpenEffect1;
        public GameObject boxOpenEffect2;
        public GameObject boxOpenEffect3;
        public GameObject boxOpenEffect4;

        public Button yesButton;

        UiEntity _uiEntity;
        void Start()
        {
            // For example, a resultAdCoin of 50 shows "100".
            boxCoinText.text = (_contexts.config.resultAdCoin.value * 2).ToString();
        }

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            _uiEntity = (UiEntity) entity;
        }

        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            Contexts.sharedInstance.userState.ReplaceLuckyBox(false);
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
        }

        private void OnDestroy()
        {
            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
        }

        public void OnClose()
        {
            SoundPlayer.Instance.ButtonClick();
            _uiEntity.isDestroyed = true;
            Signals.Get<CloseLuckyBoxPanelSignal>().Dispatch(false);
        }

        public void OnAd()
        {
            SoundPlayer.Instance.ButtonClick();
            AdPlayer.ShowRewardAd("LuckyBoxPanelRewardAd");
        }

        private void OnAdReward(string placeId)
        {
            if ("LuckyBoxPanelRewardAd".Equals(placeId))
            {
                // Zero alpha hides the box image while keeping its object active.
                boxBtn.GetComponent<Image>().color = new Color(1,1,1,0);
                yesButton.gameObject.SetActive(false);
                boxOpenEffect1.SetActive(true);
                boxOpenEffect2.SetActive(true);
                boxOpenEffect3.SetActive(true);
                boxOpenEffect4.SetActive(false);
                SoundPlayer.Instance.OpenBox();
                // The panel fades to transparent over one second, then the first three effects
                // turn off; effect 4 was already set inactive above.
                this.transform.GetComponent<CanvasGroup>().DOFade(0, 1).OnComplete(() =>
                {
                    boxOpenEffect1.SetActive(false);
                    boxOpenEffect2.SetActive(false);
                    boxOpenEffect3.SetActive(false);
                });
                // Destruction runs on its own five-second timer, which ends four seconds after the
                // fade finishes.
                DOTween.Sequence().AppendInterval(5f).OnComplete(() =>
                {
                    _uiEntity.isDestroyed = true;
                });
            }
        }
    }
}
