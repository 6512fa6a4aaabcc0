/*
 * Shows the daily login reward: a chest that opens when claimed, coins flying into a counter, and
 * a weekly VIP offer for non-VIP users. Start places the coin counter over the main panel's
 * counter and hides it. It also picks the daily or VIP amount and button set from the billing
 * state, and subscribes to SKU detail updates to fill the weekly price text. OnReceive plays the
 * chest animation, starts ShowCoinAnim after 1.5 seconds and records the reward time. The counter
 * tween in ShowCoinAnim ends by creating an obtain-coin entity and closing the panel.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;
using I2.Loc;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.MainUI;
using deVoid.Utils;
using Signals = deVoid.Utils.Signals;

namespace Sources.Mono.Views.Ui.LoginRewardUI
{
    public class DailyCoinPanel : UnityGameView
    {
        public GameObject headImgGo;
        public GameObject vipHeadImgGo;
        public Button boxBtn;
        public Image coinImageBg;
        public RawImage coinImageCoin;
        public GameObject coinImageEffect;
        public Text coinText;
        public Text normCoinText;
        public Text vipCoinText;
        public Button recButton;
        public Button vipRecButton;
        public Button vipButton;
        public GameObject vipPricyGo;
        public GameObject shiny;
        public Text weeklyText;

        /// <summary>
        /// Cooldown in seconds, counted down by Update; while it is positive, arriving coins spawn
        /// no new hit effect, so effects appear at most once per 0.2 s.
        /// </summary>
        float _coinEffectTime = 0;
        /// <summary>
        /// Hit effects spawned as coins arrive, oldest first; CoinParticelCallBack destroys them in
        /// that order.
        /// </summary>
        private List<GameObject> coinEffectList = new List<GameObject>();

        void Start()
        {
            // Copies the position of the main panel's coin counter so the two counters overlap;
            // the parent must carry a MainPanel.
            var pos = transform.parent.GetComponent<MainPanel>().coinImageBg.transform.position;
            coinImageBg.transform.position = pos;
            coinText.text = _contexts.userState.coin.value.ToString();
            // A near-instant fade to transparent; OnReceive fades these back in when the coins
            // start flying.
            coinImageBg.CrossFadeAlpha(0, .01f, false);
            coinText.CrossFadeAlpha(0, .01f, false);
            // This label always shows the VIP amount, whatever the user's state; normCoinText
            // below shows the amount the user actually gets.
            vipCoinText.text = string.Format("+ {0}", _contexts.config.vipDailyCoin.value);
            if (_contexts.billing.isVip)
            {
                normCoinText.text = _contexts.config.vipDailyCoin.value.ToString();
                headImgGo.SetActive(false);
                vipHeadImgGo.SetActive(true);
                vipRecButton.gameObject.SetActive(true);
                recButton.gameObject.SetActive(false);
                vipButton.gameObject.SetActive(false);
                vipPricyGo.gameObject.SetActive(false);
            }
            else
            {
                normCoinText.text = _contexts.config.dailyCoin.value.ToString();
                headImgGo.SetActive(true);
                vipHeadImgGo.SetActive(false);
                vipRecButton.gameObject.SetActive(false);
                recButton.gameObject.SetActive(true);
                vipButton.gameObject.SetActive(true);
                vipPricyGo.gameObject.SetActive(true);
            }
            
            // Lifts the VIP button canvas two sorting levels and the shiny Spine renderer three
            // levels above this panel's canvas so both draw on top.
            vipButton.GetComponent<Canvas>().sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
            shiny.GetComponent<SkeletonAnimation>().GetComponent<Renderer>().sortingOrder = GetComponent<Canvas>().sortingOrder + 3;
            // Dispatching false here and true in OnDestroy brackets the panel's lifetime for
            // ButtonShinyMaskSignal listeners.
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
            // Fills the price from SKU data already known, then requests fresh details. The
            // listener refreshes the text when they arrive and is removed in OnDestroy.
            RefreshSkuDetailsInfo();
            BillingHelper.querySkuDetails();
            deVoid.Utils.Signals.Get<SkuDetailsSignal>().AddListener(OnSkuDetailsSignal);
        }

        private void OnSkuDetailsSignal(bool val)
        {
            RefreshSkuDetailsInfo();
        }

        private void RefreshSkuDetailsInfo()
        {
            var weeklyEntity = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipWeekly);
            // Without the weekly SKU entity or its price, the current text is kept.
            if (weeklyEntity == null || weeklyEntity.hasPrice == false )
                return;
            // The localized VipWeek string is a format template whose {0} receives the price.
            var weeklyPrice = LocalizationManager.GetTranslation("VipWeek");
            weeklyPrice = string.Format(weeklyPrice, weeklyEntity.price.Value);
            weeklyText.text = weeklyPrice;
        }

        private string GetFreeTrailPeriodString(string value)
        {
            // Removes every run of non-digits, so "3-day trial" becomes "3".
            return Regex.Replace(value, "[^0-9]+", "");
        }

        void OnDestroy()
        {
            Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
            deVoid.Utils.Signals.Get<SkuDetailsSignal>().RemoveListener(OnSkuDetailsSignal);
        }

        void Update()
        {
            if (_coinEffectTime > 0)
            {
                _coinEffectTime -= Time.deltaTime;
            }
        }

        public void OnVip()
        {
            ((UiEntity)_entity).isDestroyed = true;
            var sku = BillingConsts.SkuVipWeekly;
            var data = new Dictionary<string, object> {{"sku", sku}};
            _contexts.analytics.LogEvent("DormezoVipClickDailyCoinPanelVipBtn", data);
            BillingHelper.Purchase(sku, "DormezoVipClickDailyCoinPanelVipBtn");
        }

        public void OnReceive()
        {
            // Hides both receive buttons and disables the VIP button so the reward cannot be
            // claimed again from this panel.
            recButton.gameObject.SetActive(false);
            vipRecButton.gameObject.SetActive(false);
            vipButton.enabled = false;

            // Switches the chest's named effect children and shows the opening Spine child; the
            // first effect is hidden again after 3 seconds.
            boxBtn.transform.Find("baoxiang_lz_tx_01").gameObject.SetActive(true);
            boxBtn.transform.Find("baoxiang_lz_tx_02").gameObject.SetActive(false);
            boxBtn.transform.Find("baoxiang_bz_tx_01").gameObject.SetActive(true);

            var spine = boxBtn.transform.Find("baoxiang_kai_dh");
            spine.gameObject.SetActive(true);
            SoundPlayer.Instance.OpenBox();

            // The amount is fixed now from the current VIP state, before the delay runs.
            int coin = _contexts.billing.isVip ? _contexts.config.vipDailyCoin.value : _contexts.config.dailyCoin.value;
            // After 1.5 s the opening animation is reset and replaced by a one-shot animation on
            // track 1. The coin flight then starts from the balance read at that moment.
            DOTween.Sequence().AppendInterval(1.5f).OnComplete(() => {
                spine.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                spine.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                spine.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "bx_fei", false);
                int oriCoins = _contexts.userState.coin.value;
                int nowCoins = oriCoins + coin;
                ShowCoinAnim(boxBtn.gameObject, oriCoins, nowCoins);
                coinImageBg.CrossFadeAlpha(1, .5f, false);
                coinText.CrossFadeAlpha(1, .5f, false);
            });
            DOTween.Sequence().AppendInterval(3f).OnComplete(() =>
            {
                boxBtn.transform.Find("baoxiang_lz_tx_01").gameObject.SetActive(false);
            });
            //隐藏开始按钮
            boxBtn.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            // Stamps the claim time at once, without waiting for the animations to finish.
            _contexts.userState.ReplaceLoginRewardTime(TimeUtils.UtcNow());
        }

        /// <summary>
        /// Returns the total duration delay + time + allTime; with 14 offsets that is 0.3 + 0.4 +
        /// 1.4 = 2.1 s.
        /// </summary>
        private float ShowCoinAnim(GameObject box, int oriCoins, int nowCoins)
        {
            // Fixed local offsets around the chest, one per coin; their count sets how many coins
            // fly.
            Vector3[] position = {
                new Vector3(-29,67,0),new Vector3(-2,-66,0),new Vector3(36,63,0),  new Vector3(71,49,0),new Vector3(-57,19,0)
                ,new Vector3(-7,16,0),new Vector3(-32,-7,0),new Vector3(83,-21,0),new Vector3(-65,-5,0),new Vector3(-24,35,0)
                ,new Vector3(25,33,0),new Vector3(-25,89,0),new Vector3(22,63,0),new Vector3(-11,-21,0)};
            Vector2 boxTemp;
            // Converts the counter icon's and the chest's positions into this panel's local space
            // through the UI camera, giving the flight target and start.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(coinImageCoin.transform.position), GameObjectCache.UICamera, out boxTemp);
            Vector2 curTemp;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(box.transform.position), GameObjectCache.UICamera, out curTemp);
            // A template coin parked far off-screen; every flying coin is cloned from it, and it
            // is destroyed after the loop.
            var coinPool = Instantiate(Resources.Load<GameObject>("Prefabs/Effect/jinbi_dh_01"));
            var coinWorldPos = new Vector3(9999, 9999, 9999);
            coinPool.transform.position = coinWorldPos;
            float delay = 0.3f;
            float time = 0.4f;
            float gap = 0.1f;
            int maxLength = position.Length;

            for (int i = 0; i < maxLength; i++)
            {
                var pos = new Vector3(curTemp.x, curTemp.y, -100) + position[i];
                var coin = Instantiate(coinPool, transform);
                coin.transform.localPosition = pos;
                coin.transform.localScale *= 0.7f;
                // Starts each coin's clip at a random tenth of its length so the coins animate out
                // of step.
                coin.GetComponent<Animator>().Play("jinbi_dh_01", -1, Random.Range(0, 10) / 10f);
                // keyPoints[0] is the destination at the counter; the other two are Bezier control
                // points, each moved by a random offset under 50 units from the coin's start and
                // from the destination.
                var keyPoints = new Vector3[3];
                keyPoints[0] = new Vector3(boxTemp.x, boxTemp.y, pos.z);
                keyPoints[1] = coin.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0);
                keyPoints[2] = keyPoints[0] + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0);

                // Coin i flies for 0.4 + 0.1·i s, so the first lands after 0.4 s and the
                // fourteenth after 1.7 s.
                var seq = DOTween.Sequence(); seq.Append(
                    coin.transform.DOLocalPath(keyPoints, time + i * gap, PathType.CubicBezier, PathMode.Full3D)
                        .SetEase(Ease.InSine)
                        .OnComplete(() => {
                            // On arrival the coin is destroyed, a hit effect spawns unless the
                            // cooldown is running, and the device vibrates.
                            Destroy(coin);
                            if(_coinEffectTime <= 0)
                            {
                                var fly = Instantiate(coinImageEffect, coinImageCoin.transform);
                                fly.SetActive(true);
                                coinEffectList.Add(fly);
                                _coinEffectTime = 0.2f;
                            }

                            DeviceUtils.doVibrate(1);
                        }));
                // Separately, after 0.3 s each coin scales to 70 over its flight time, alongside
                // the path tween.
                DOTween.Sequence().AppendInterval(delay).Append(coin.transform.DOScale(70f, time + i * gap));
            }

            Destroy(coinPool);
            // The counter runs 0.1 s per coin, so 1.4 s for 14 coins, starting after delay + time
            // = 0.7 s.
            var allTime = maxLength * gap;

            coinText.text = oriCoins.ToString();
            DOTween.To(() => oriCoins, (value) =>
            {
                coinText.text = value.ToString();
            }, nowCoins, allTime).SetEase(Ease.InSine).SetDelay(delay + time).OnComplete(() =>
            {
                var entity = _contexts.userState.CreateEntity();
                // The balance change goes to an obtain-coin entity with the old and new totals;
                // the completion of this tween is also what closes the panel.
                entity.AddObtainCoin(oriCoins, nowCoins, CoinChangeWay.DailyReward);
                ((UiEntity)_entity).isDestroyed = true;
            });
            SoundPlayer.Instance.FlyCoin();
            return delay + time + allTime;
        }

        public void CoinParticelCallBack()
        {
            // Destroys the oldest hit effect; does nothing when none are left.
            if (coinEffectList.Count > 0)
            {
                Destroy(coinEffectList[0]);
                coinEffectList.RemoveAt(0);
            }
            
        }
    }
}
