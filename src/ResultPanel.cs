/*
 * Builds and animates the post-battle result screen from the Entitas contexts: song info, hit
 * counts, score, earned stars and coins. Play runs as a chain of completion callbacks. The score
 * tween leads to RollingScores, then one crown effect per star, then the coin tween, then flying
 * coins, then either the ad button or the lucky box popup, and finally the button group. Reward
 * and close signals for ads come back through OnAdReward and OnAdClosed, which add coins and
 * resume the button animation. A rank window around the current user is built from a network
 * response. Spawned effects and the lucky box flag are handled in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using deVoid.Utils;
using Entitas;
using JetBrains.Annotations;
using Newtonsoft.Json;
using static Services;
using Sources.Models.SongRank;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui.ResultUI;
using Sources.Mono.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;
using UnityEngine.UI;
using UnityImageLoader;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// A view bound to a UI entity. RefreshView fills and starts it, RegisterListeners subscribes its
/// signal handlers and OnDestroy removes them again.
/// </summary>
public class ResultPanel : UnityGameView, IEventListener
{
    public Image levelImg;
    public RawImage songImage;
    public Text nameText;
    public Text authorText;
    public Image[] starImgs;
    public Text perfectText;
    public Text greatText;
    public Text goodText;
    public Text scoreText;
    public Text coinText;
    public Button adBtn;
    public Text adCoinText;
    public Button rankBtn;
    public Text rankText;
    public Image rankPanel;
    public Image midImage;
    public Image otherCellImg;
    public Image myCellImg;
    public Text myScoreText;
    public Button homeBtn;

    // 皇冠动画
    private List<GameObject> _crownAnimtors;
    /// <summary>
    /// One particle object per finished crown animation. Entries are destroyed in creation order by
    /// OnCrownParticleStopped.
    /// </summary>
    private List<GameObject> _crownParticles;
    /// <summary>
    /// Counts crown animations already handled. It also picks the next crown object and star image
    /// to use, so it must stay in step with _crownAnimtors.
    /// </summary>
    private int _crownAnimatorIndex;
    /// <summary>
    /// Counts stopped crown particles. When it reaches the star count, coinAnim is played.
    /// </summary>
    private int _crownParticleIndex;

    // 特效
    private List<GameObject> _coinEffects;
    /// <summary>
    /// Cooldown in seconds, lowered in Update. A coin burst is spawned only when it is at or below
    /// zero, so coins landing within 0.2 s of each other share one burst.
    /// </summary>
    private float _coinEffectTime;

    /// <summary>
    /// Set when the result-screen reward ad pays out. OnDestroy reads it together with
    /// _hasOpenLuckyBoxPanel.
    /// </summary>
    private bool _hasClickAd;
    private bool _hasOpenLuckyBoxPanel;
    /// <summary>
    /// Tells OnAdClosed whether the lucky box ad already paid out, so the close signal is sent only
    /// once and with the right value.
    /// </summary>
    private bool _hasLuckyBoxReward;

    /// <summary>
    /// Played as a chain. scoreAnim's completion starts RollingScores, coinAnim's first tween
    /// drives the coin flight, adBtnAnim reveals the ad button and btnsAnim comes last.
    /// </summary>
    public DOTweenAnimation perfectAnim;
    public DOTweenAnimation greatAnim;
    public DOTweenAnimation goodAnim;
    public DOTweenAnimation scoreAnim;
    public DOTweenAnimation coinAnim;
    public DOTweenAnimation adBtnAnim;
    public DOTweenAnimation rankAnim;
    public DOTweenAnimation btnsAnim;

    /// <summary>
    /// Its world position is turned into panel-local coordinates as the end point of flying coins.
    /// The same position places each coin burst.
    /// </summary>
    public Transform flyCoinTarget;
    /// <summary>
    /// Filled by HandleResponse. ShowRankListPanel draws at most its first seven entries and draws
    /// none when it is empty.
    /// </summary>
    private List<SongRankUserItemModel> mRankListData = new List<SongRankUserItemModel>();
    /// <summary>
    /// Blocks a second result reward ad in OnAd and suppresses the interstitial in
    /// TryShowResultInterAd.
    /// </summary>
    private bool isAdWatched = false;

    /// <summary>
    /// Indexed by song level minus one, so level 1 uses element 0.
    /// </summary>
    public Sprite[] levelSprite;
    public Sprite starSprite;
    /// <summary>
    /// Element 0 is the avatar for the user's own row when it has no head URL, and element 1 is
    /// used for other users' rows.
    /// </summary>
    public Sprite[] headSprite;

    public Sprite rankStarSprite;

    /// <summary>
    /// Loaded at the end of RefreshView and instantiated once per finished crown animation.
    /// </summary>
    private GameObject starObj;

    /// <summary>
    /// Buttons stay disabled until their animations finish. Score weights perfect, great and good
    /// hits as 3, 2 and 1. For example 10 perfect, 5 great and 2 good give 30 + 10 + 2 = 42. Coins
    /// are the per-star coin value times stars, so 10 per star with 3 stars gives 30.
    /// </summary>
    public override void RefreshView(Contexts contexts, IEntity entity)
    {
        var songId = _contexts.battle.playSongId.value;
        var songEntity = _contexts.songLib.GetEntityWithSongId(songId);
        // Song levels are 1-based, so levelSprite needs at least as many entries as the highest
        // level.
        levelImg.overrideSprite = levelSprite[songEntity.level.value - 1];
        var name = Services.Config.GetSongName(songEntity.name.value);
        nameText.text = name;
        authorText.text = songEntity.author.value;
        SetSongImage(songEntity, songImage);

        // Home is re-enabled in AfterBtnAnim, and the ad button only after adBtnAnim completes in
        // RollingScores.
        homeBtn.interactable = false;
        adBtn.interactable = false;
        // With the lucky box flag set, the ad button's active state is left untouched and the
        // lucky box popup takes its place later. Otherwise the button shows only when at least one
        // star was earned.
        if (!_contexts.userState.luckyBox.value)
        {
            adBtn.gameObject.SetActive(_contexts.battle.stars.value > 0);
        }

        var perfectCount = _contexts.battle.scoreTypeCount.perfectCount;
        var greatCount = _contexts.battle.scoreTypeCount.greatCount;
        var goodCount = _contexts.battle.scoreTypeCount.goodCount;
        var score = perfectCount * 3 + greatCount * 2 + goodCount;

        rankBtn.gameObject.SetActive(false);
        var coin = _contexts.config.obtainCoinPerStar.value * _contexts.battle.stars.value;

        var adCoin = _contexts.config.resultAdCoin.value;
        adCoinText.text = adCoin.ToString();
        // The rank panel opens only through rankBtn, which stays hidden until ShowRankListBtn
        // runs.
        rankPanel.gameObject.SetActive(false);

        rankBtn.onClick.AddListener(() => { ShowRankListPanel(); });
        perfectAnim.DOPlay();
        greatAnim.DOPlay();
        goodAnim.DOPlay();
        // The completion callback is attached before DOPlay so the counting roll starts as soon as
        // the score animation ends.
        scoreAnim.tween.OnComplete(() => { RollingScores(perfectCount, greatCount, goodCount, score, coin); });
        scoreAnim.DOPlay();
        // Must be loaded before any crown animation finishes. The crowns start only after the
        // score roll, so loading here comes first.
        starObj = Resources.Load<GameObject>("Prefabs/Effect/huangguan_tx_01");
    }

    /// <summary>
    /// Resets both counters and lists, then starts one coroutine per star, each 0.4 s after the
    /// previous one. For 3 stars the delays are 0, 0.4 and 0.8 s.
    /// </summary>
    private void ShowCrownEffect()
    {
        _crownAnimatorIndex = 0;
        _crownParticleIndex = 0;
        _crownAnimtors = new List<GameObject>();
        _crownParticles = new List<GameObject>();
        for (var i = 0; i < _contexts.battle.stars.value; i++) StartCoroutine(StartCrownEffect(i, i * 0.4f));
    }

    /// <summary>
    /// After the delay, spawns a crown animation at the star image's x and y, keeping z at zero.
    /// Its animation event component calls OnCrownAnimationFinished.
    /// </summary>
    private IEnumerator StartCrownEffect(int index, float delay)
    {
        yield return new WaitForSeconds(delay);

        var prefab = Resources.Load<GameObject>("Prefabs/Effect/huangguan_dh_01");
        var go = Object.Instantiate(prefab);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        _crownAnimtors.Add(go);
        var evtDelegate = go.AddComponent<CrownAnimationEventDelegate>();
        var evt = new UnityEvent();
        evt.AddListener(OnCrownAnimationFinished);
        evtDelegate.callback = evt;
        // Requires index below starImgs.Length, so the star count must not exceed the number of
        // star images.
        var pos = starImgs[index].transform.position;
        var p = go.transform.localPosition;
        p.x = pos.x;
        p.y = pos.y;
        go.transform.localPosition = p;
        go.SetActive(true);
        SoundPlayer.Instance.ResultStar();
    }

    /// <summary>
    /// Each call handles the next crown in spawn order, not necessarily the one that raised the
    /// event. It destroys that crown, spawns a particle at the star, swaps the star to the filled
    /// sprite and advances the index. It returns early once every star is handled, or when the next
    /// crown has not been spawned yet.
    /// </summary>
    public void OnCrownAnimationFinished()
    {
        if (_crownAnimatorIndex + 1 > _contexts.battle.stars.value) return;
        if (_crownAnimatorIndex >= _crownAnimtors.Count) return;
        Destroy(_crownAnimtors[_crownAnimatorIndex]);
        var particle = Object.Instantiate(starObj);
        particle.transform.localPosition = Vector3.zero;
        particle.transform.localRotation = Quaternion.identity;
        _crownParticles.Add(particle);

        var particleEvtDelegate = particle.AddComponent<ParticleSystemStoppedCallback>();
        var particleEvt = new UnityEvent();
        particleEvt.AddListener(OnCrownParticleStopped);
        particleEvtDelegate.callback = particleEvt;
        var sortingGroup = particle.AddComponent<SortingGroup>();
        // Sorts one above the panel's Canvas so the particle draws over the UI. This needs a
        // Canvas on this object.
        sortingGroup.sortingOrder = GetComponent<Canvas>().sortingOrder + 1;
        // Past the last star image the particle is kept in the list but never placed or activated,
        // and the index does not advance.
        if (_crownAnimatorIndex >= starImgs.Length) return;
        var image = starImgs[_crownAnimatorIndex];
        image.overrideSprite = starSprite;
        var pos = image.transform.position;
        var p = particle.transform.localPosition;
        p.x = pos.x;
        p.y = pos.y;
        particle.transform.localPosition = p;
        particle.SetActive(true);
        _crownAnimatorIndex++;
        DeviceUtils.doVibrate(1);
    }

    /// <summary>
    /// Destroys particles in creation order. With 3 stars the third stop brings the index to 3 and
    /// plays coinAnim, which continues the chain set up in RollingScores.
    /// </summary>
    public void OnCrownParticleStopped()
    {
        if (_crownParticleIndex + 1 > _contexts.battle.stars.value) return;
        Destroy(_crownParticles[_crownParticleIndex]);
        _crownParticleIndex++;
        
        if (_crownParticleIndex == _contexts.battle.stars.value)
        {
            coinAnim.DOPlay();
        }
    }

    /// <summary>
    /// Counts each text up from 0 over 0.4 s. Once the score roll ends, it hooks coinAnim's
    /// completion and then plays crown effects (coinAnim follows the last particle) or, with zero
    /// stars, coinAnim directly. With zero stars coinAnim's completion only plays btnsAnim, so no
    /// coins fly.
    /// </summary>
    private void RollingScores(int perfectCount, int greatCount, int goodCount, int score, int coin)
    {
        if (score > 0)
            SoundPlayer.Instance.ResultNumber();
        DOTween.To(() => 0, value => perfectText.text = value.ToString(), perfectCount, 0.4f).SetEase(Ease.InSine);
        DOTween.To(() => 0, value => greatText.text = value.ToString(), greatCount, 0.4f).SetEase(Ease.InSine);
        DOTween.To(() => 0, value => goodText.text = value.ToString(), goodCount, 0.4f).SetEase(Ease.InSine);
        DOTween.To(() => 0, value => scoreText.text = value.ToString(), score, 0.4f).SetEase(Ease.InSine)
            .OnComplete(() =>
            {
                // Attached before coinAnim can be played, since ShowCrownEffect and the direct
                // DOPlay both come after it.
                coinAnim.GetTweens()[0].OnComplete(() =>
                {
                    if (_contexts.battle.stars.value == 0)
                    {
                        btnsAnim.DOPlay();
                        return;
                    }
                    
                    // Runs once all 15 coins have landed. It first hooks adBtnAnim's completion
                    // and then either plays that animation or opens the lucky box.
                    FlyCoins(() =>
                    {
                        adBtnAnim.GetTweens()[0].OnComplete(() =>
                        {
                            // After the ad button appears, two spine effects are parented to it at
                            // fixed local offsets. They sort at canvas +1 and +2 so the second
                            // draws over the first. The button group is then delayed 2 s.
                            var guangAnimator =
                                UnityEngine.Object.Instantiate(
                                    Resources.Load<GameObject>("Prefabs/Spine/liuguang_dh_02"),
                                    this.adBtn.transform, false);
                            var posLiuguang = guangAnimator.transform.localPosition;
                            posLiuguang.x = -526;
                            posLiuguang.y = -70;
                            guangAnimator.transform.localPosition = posLiuguang;
                            var sortingGroup = guangAnimator.AddComponent<SortingGroup>();
                            sortingGroup.sortingOrder = GetComponent<Canvas>().sortingOrder + 1;

                            var gggAnimator =
                                UnityEngine.Object.Instantiate(
                                    Resources.Load<GameObject>(
                                        "Prefabs/Spine/guanggao_icon_dh_01"), this.adBtn.transform, false);
                            var gggPos = gggAnimator.transform.localPosition;
                            gggPos.x = -155;
                            gggPos.y = 5;
                            gggAnimator.transform.localPosition = gggPos;
                            var sortingGroup1 = gggAnimator.AddComponent<SortingGroup>();
                            sortingGroup1.sortingOrder = GetComponent<Canvas>().sortingOrder + 2;
                            adBtn.interactable = true;
                            foreach (var tween in btnsAnim.GetTweens())
                            {
                                tween.SetDelay(2f);
                            }

                            btnsAnim.DOPlay();
                        });
                        // The lucky box flag swaps the ad button for the popup. In that branch
                        // btnsAnim is played later by OnCloseLuckyBoxPanel, and
                        // _hasOpenLuckyBoxPanel stops OnDestroy from setting the flag again.
                        if (!_contexts.userState.luckyBox.value)
                        {
                            adBtnAnim.DOPlay();
                        }
                        else
                        {
                            _hasOpenLuckyBoxPanel = true;
                            _contexts.ui.Popup("Ui/ResultUI/LuckyBoxPanel");
                        }
                    });

                    // One second after coinAnim ends, the coin text counts from 0 to coin over 0.4
                    // s while the coins are still flying.
                    DOTween.Sequence().AppendInterval(1f).OnComplete(() =>
                    {
                        DOGetter<int> getter = () => 0;
                        DOTween.To(getter, value => coinText.text = value.ToString(), coin, 0.4f)
                            .SetEase(Ease.InSine);
                    });
                });
                if (_contexts.battle.stars.value > 0)
                {
                    ShowCrownEffect();
                }
                else
                {
                    coinAnim.DOPlay();
                }
            });
    }

    /// <summary>
    /// Converts the target's world position to this panel's local space through the UI camera. It
    /// spawns 15 coins at (0, 300), each moving in 0.3 s to its scatter point, all shifted by one
    /// shared random offset of 0–50 on each axis. Each coin then follows a cubic Bezier to the
    /// target while scaling to 90. pathIndex counts arrivals, and the callback, which may be null,
    /// fires when all 15 have arrived.
    /// </summary>
    private void FlyCoins([CanBeNull] Action allFinishedCb)
    {
        Vector2 targetPos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            transform.GetComponent<RectTransform>(), GameObjectCache.UICamera.WorldToScreenPoint(flyCoinTarget.position),
            GameObjectCache.UICamera, out targetPos);

        // Exactly one scatter point per coin, so flyCnt must not exceed this array's length.
        Vector3[] posArr =
        {
            new Vector3(-110f, 592f, -100f), new Vector3(-27f, 623f, -100f), new Vector3(42f, 594f, -100f),
            new Vector3(124f, 606f, -100f), new Vector3(-69, 495f, -100f), new Vector3(40f, 533f, -100f),
            new Vector3(30f, 527f, -100f), new Vector3(73f, 555f, -100f), new Vector3(166f, 521f, -100f),
            new Vector3(-80f, 422f, -100f), new Vector3(12f, 470f, -100f), new Vector3(56f, 419f, -100f),
            new Vector3(102f, 485f, -100f), new Vector3(-27f, 357f, -100f), new Vector3(119f, 348f, -100f)
        };
        var originalPos = new Vector3(0, 300f, -100f);
        var destScale = new Vector3(90f, 90f, 90f);
        var flyCnt = 15;
        var moveIndex = 0;
        var pathIndex = 0;
        var x = Random.Range(0f, 50f);
        var y = Random.Range(0f, 50f);
        for (var i = 0; i < flyCnt; i++)
        {
            var coinPrefab = Resources.Load<GameObject>("Prefabs/Effect/jinbi_dh_01");
            var go = Instantiate(coinPrefab, transform, false);
            var pos = posArr[i];
            pos.x += x;
            pos.y += y;
            go.transform.localPosition = originalPos;
            // A random start point between 0.0 and 0.9 of the clip keeps the coins from spinning
            // in sync.
            go.GetComponent<Animator>().Play("jinbi_dh_01", -1,
                Random.Range(0, 10) / 10f);
            go.transform.DOLocalMove(pos, 0.3f).SetEase(Ease.OutCubic).OnComplete(() =>
            {
                // The path is the target, then one control point offset sideways from the coin,
                // then the target again. A coin at x = 124 with offsetX = 200 gets a control point
                // at x = -76.
                var offsetX = Random.Range(-300f, 300f);
                // Overwrites the shared captured variable, but each closure reads it right after
                // assigning, so every path starts from its own coin.
                originalPos = go.transform.localPosition;
                Vector3[] paths =
                {
                    (Vector3) targetPos, originalPos + new Vector3(originalPos.x > 0 ? -offsetX : offsetX, 0),
                    (Vector3) targetPos
                };
                // moveIndex is read before it is incremented, so the n-th coin to reach its
                // scatter point flies for 0.6 + n × 0.05 s. The last, n = 14, takes 1.3 s.
                DOTween.Sequence()
                    .Append(go.transform.DOLocalPath(paths, 0.6f + moveIndex * 0.05f, PathType.CubicBezier))
                    .Join(go.transform.DOScale(destScale, 0.6f)).SetEase(Ease.InCubic)
                    .OnComplete(() =>
                    {
                        go.SetActive(false);
                        pathIndex++;
                        if (_coinEffectTime <= 0)
                        {
                            _coinEffectTime = 0.2f;
                            ShowCoinEffect();
                        }

                        if (pathIndex == flyCnt)
                        {
                            allFinishedCb?.Invoke();
                        }

                        DeviceUtils.doVibrate(1);
                    });
                moveIndex++;
            });
        }

        SoundPlayer.Instance.FlyCoin();
    }

    /// <summary>
    /// Spawns a burst particle at the coin target above the canvas and creates the list on first
    /// use. Its stopped callback removes bursts again.
    /// </summary>
    private void ShowCoinEffect()
    {
        if (_coinEffects == null) _coinEffects = new List<GameObject>();
        var prefab = Resources.Load<GameObject>("Prefabs/Effect/jinbi_fjb_tx_02");
        var particle = Object.Instantiate(prefab);
        var pos = this.flyCoinTarget.transform.position;
        var p = particle.transform.localPosition;
        p.x = pos.x;
        p.y = pos.y;
        particle.transform.localPosition = p;
        _coinEffects.Add(particle);

        var particleEvtDelegate = particle.AddComponent<ParticleSystemStoppedCallback>();
        var particleEvt = new UnityEvent();
        particleEvt.AddListener(OnCoinParticleStopped);
        particleEvtDelegate.callback = particleEvt;
        var sortingGroup = particle.AddComponent<SortingGroup>();
        sortingGroup.sortingOrder = GetComponent<Canvas>().sortingOrder + 1;
        particle.SetActive(true);
    }

    /// <summary>
    /// Destroys the oldest remaining burst, whichever one actually stopped, and does nothing when
    /// the list is empty.
    /// </summary>
    public void OnCoinParticleStopped()
    {
        if (_coinEffects.Count > 0)
        {
            Destroy(_coinEffects[0]);
            _coinEffects.RemoveAt(0);
        }
    }

    private void Update()
    {
        // Only counts down while positive, so the cooldown settles at or just below zero.
        if (_coinEffectTime > 0) _coinEffectTime -= Time.deltaTime;
    }

    #region Button Function

    /// <summary>
    /// The click sound plays in every case. Zero stars or an already rewarded ad make the call a
    /// no-op, and any payout arrives as AdRewardSignal in OnAdReward.
    /// </summary>
    public void OnAd()
    {
        SoundPlayer.Instance.ButtonClick();
        if (_contexts.battle.stars.value == 0 || isAdWatched) return;
        AdPlayer.ShowRewardAd("ResultPanelRewardAd");
    }

    /// <summary>
    /// For the result ad, hides the button and sets the total to per-star coins plus the ad bonus,
    /// plus the VIP bonus per star. For example 10 × 3 + 50 = 80, and a VIP with 5 per star gets
    /// 95. The lucky box ad doubles the ad bonus. Both replay the coin flight without a callback.
    /// </summary>
    private void OnAdReward(string placeId)
    {
        if ("ResultPanelRewardAd".Equals(placeId))
        {
            _hasClickAd = true;
            isAdWatched = true;

            adBtn.gameObject.SetActive(false);
            var adCoin = _contexts.config.resultAdCoin.value;
            var coin = _contexts.config.obtainCoinPerStar.value * _contexts.battle.stars.value + adCoin;
            if (_contexts.billing.isVip)
            {
                coin += _contexts.config.vipCoinAddition.value * _contexts.battle.stars.value;
            }

            this.FlyCoins(null);

            DOTween.Sequence().AppendInterval(1f).OnComplete(() =>
            {
                // Starts from the integer currently shown, so the coin text must hold a plain
                // number when the tween begins.
                DOGetter<int> getter = () => Convert.ToInt32(coinText.text);
                DOTween.To(getter, value => coinText.text = value.ToString(), coin, 1f).SetEase(Ease.Linear);
            });
            return;
        }


        if ("LuckyBoxPanelRewardAd".Equals(placeId))
        {
            _hasLuckyBoxReward = true;
            var adCoin = _contexts.config.resultAdCoin.value * 2;
            var coin = _contexts.config.obtainCoinPerStar.value * _contexts.battle.stars.value + adCoin;
            if (_contexts.billing.isVip)
            {
                coin += _contexts.config.vipCoinAddition.value * _contexts.battle.stars.value;
            }

            this.FlyCoins(null);
            DOTween.Sequence().AppendInterval(1f).OnComplete(() =>
            {
                DOGetter<int> getter = () => Convert.ToInt32(coinText.text);
                DOTween.To(getter, value => coinText.text = value.ToString(), coin, 1f).SetEase(Ease.Linear);
                // Sent with true, so OnCloseLuckyBoxPanel delays the buttons by 2 s.
                Signals.Get<CloseLuckyBoxPanelSignal>().Dispatch(true);
            });
        }
    }

    /// <summary>
    /// Free VIP energy is active while the time since it started is below the configured length. A
    /// player with no VIP, no free window and zero or less energy gets the energy popup for this
    /// song. Anyone else restarts the battle at ValidateSongId and a replay event is logged. An
    /// interstitial is tried in both cases.
    /// </summary>
    public void OnRetry()
    {
        SoundPlayer.Instance.ButtonClick();
        var hasVipFreeEnergy =
            TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value <
            _contexts.config.vipFreeEnergyTime.value;
        if (!_contexts.billing.isVip && !hasVipFreeEnergy && _contexts.userState.energy.value <= 0)
        {
            var songId = _contexts.battle.playSongId.value;

            var uiEntity = _contexts.ui.CreateEntity();
            var parameters = new Dictionary<string, object>() { ["song_id"] = songId };
            uiEntity.AddUiParameter(parameters);
            _contexts.ui.Popup("Ui/Misc/EnergyPanel", uiEntity);
        }
        else
        {
            _contexts.ui.ClosePanels();
            var songId = _contexts.battle.playSongId.value;
            _contexts.battle.ReplaceBattleStep(songId, BattleStep.ValidateSongId);
            var parameters = new Dictionary<string, object>();
            parameters.Add("song_id", songId);
            _contexts.analytics.LogEvent("DormezoBattleReplay", parameters);
        }

        TryShowResultInterAd();
    }

    /// <summary>
    /// Marks the panel's UI entity destroyed and sets the battle state to GameEnd before trying the
    /// interstitial.
    /// </summary>
    public void OnHome()
    {
        SoundPlayer.Instance.ButtonClick();
        ((UiEntity)_entity).isDestroyed = true;
        _contexts.battle.ReplaceBattleState(BattleStateComponent.State.GameEnd);
        TryShowResultInterAd();
    }

    public void OnCloseRankPanel()
    {
        rankPanel.gameObject.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Does nothing while the panel is inactive. The loader shows the same placeholder texture
    /// during loading and on error.
    /// </summary>
    private void SetSongImage(SongLibEntity e, RawImage img)
    {
        if (!isActiveAndEnabled) return;

        var builder = new UnityImageLoader.DisplayOption.Builder();
        builder.loadingImagePath = "Textures/shouye_lb_mr_fm";
        builder.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
        ImageLoader.GetInstance().Display(img, e.picture.value,
            new UnityImageLoader.DisplayOption[]
            {
                builder.Build()
            });
    }

    /// <summary>
    /// Shows the user's rank both on the button and in the own-score label.
    /// </summary>
    private void ShowRankListBtn(int rank)
    {
        rankBtn.gameObject.SetActive(true);
        rankText.text = rank.ToString();
        myScoreText.text = rank.ToString();
    }

    /// <summary>
    /// Hides both row templates, then stacks up to seven clones downward from midImage's top edge,
    /// with rows 5 units apart. With a top of 400 and 80-high rows, the first row centres at 395 -
    /// 45 = 350 and the second at 310 - 45 = 265. The user's own row uses the myCellImg template.
    /// </summary>
    private void ShowRankListPanel()
    {
        rankPanel.gameObject.SetActive(true);
        otherCellImg.gameObject.SetActive(false);
        myCellImg.gameObject.SetActive(false);
        if (mRankListData.Count == 0) return;

        var spacing = 5f;

        var rectTransform = midImage.transform.GetComponent<RectTransform>();
        var midTopY = midImage.transform.localPosition.y + rectTransform.rect.height / 2f;
        var y = midTopY - spacing;
        var tmpPos = Vector2.zero;
        tmpPos.y = y;

        // Falls back to the anonymous id when there is no user id, matching the id sent in
        // DownloadRankJsons.
        var userId = _contexts.userInfo.hasUserId ? _contexts.userInfo.userId.Id : "";
        if (string.IsNullOrEmpty(userId) && _contexts.userInfo.hasAnonymousUserId)
        {
            userId = _contexts.userInfo.anonymousUserId.Id;
        }

        var count = 0;
        foreach (var item in mRankListData)
        {
            count++;
            if (count > 7) break;
            Image img = null;
            if (item.uid == userId)
            {
                img = Object.Instantiate(myCellImg);
            }
            else
            {
                img = Object.Instantiate(otherCellImg);
            }

            img.transform.SetParent(otherCellImg.transform.parent);
            img.transform.localScale = Vector3.one;
            img.gameObject.SetActive(true);
            var imgPos = tmpPos;
            imgPos.y -= img.sprite.rect.height / 2f + spacing;
            img.transform.localPosition = imgPos;
            tmpPos.y -= img.sprite.rect.height + spacing;
            var text = img.transform.Find("NameText").GetComponent<TapText>();
            if (!string.IsNullOrEmpty(item.name))
            {
                text.text = item.name;
            }
            else
            {
                // Empty names fall back to "NoName" through the str member instead of text.
                text.str = "NoName";
            }

            img.transform.Find("RankText").GetComponent<Text>().text = item.rank.ToString();
            img.transform.Find("ScoreText").GetComponent<Text>().text = item.score.ToString();
            var head = img.transform.Find("HeadImage").GetComponent<CircleImage>();

            // A head URL that is an empty string picks a built-in avatar from headSprite. Any
            // other value is loaded with SetAvatar.
            if (item.headUrl == "")
            {
                if (item.uid == userId)
                {
                    head.overrideSprite = headSprite[0];
                }
                else
                {
                    head.overrideSprite = headSprite[1];
                }
            }
            else
            {
                SetAvatar(item.headUrl, head);
            }

            // Five star slots. The first item.stars of them get the rank star sprite, and the rest
            // keep the template's sprite.
            for (var i = 0; i < 5; ++i)
            {
                var star = img.transform.Find($"star{i + 1}").GetComponent<Image>();
                if (i < item.stars) star.overrideSprite = rankStarSprite;
            }
        }
    }

    /// <summary>
    /// Merges the high list, the user's own record and the low list. For each new score it keeps
    /// one user not yet taken: the user first, then one with an avatar, then any. When none is
    /// free, it renames the entry's first user after a random configured robot. Ranks are filled in
    /// and the list is trimmed to a seven-row window around the user.
    /// </summary>
    private void HandleResponse(string songId, string userId, int score, ResultRankListModel response)
    {
        var list = new List<SongRankItemModel>();

        foreach (var item in response.data.hight.ToList())
        {
            list.Add(item);
        }

        // Without a local record for this song, the user's own entry comes only from the server
        // lists.
        var record = _contexts.songRecord.GetEntityWithSongRecord(songId);
        if (record != null)
        {
            var cur = new SongRankItemModel
            {
                score = record.songRecord.score,
                userList = new[]
                {
                    new SongRankUserItemModel
                    {
                        time = 0,
                        stars = record.songRecord.stars,
                        score = record.songRecord.score,
                        uid = userId,
                        headUrl = _contexts.userInfo.hasUserAvatar ? _contexts.userInfo.userAvatar.avatar : "",
                        name = _contexts.userInfo.hasUserName ? _contexts.userInfo.userName.name : "",
                    }
                }
            };

            list.Add(cur);
        }

        foreach (var item in response.data.low.ToList())
        {
            list.Add(item);
        }

        var re = new Dictionary<string, bool>();
        var reScore = new Dictionary<int, bool>();
        var newList = new List<SongRankUserItemModel>();
        foreach (var item in list)
        {
            // Entries whose score was already taken, or that have no users, are skipped.
            if (!reScore.ContainsKey(item.score) && item.userList.Length > 0)
            {
                SongRankUserItemModel target = null;
                foreach (var user in item.userList)
                {
                    if (!re.ContainsKey(user.uid) && user.uid == userId)
                    {
                        target = user;
                        break;
                    }
                }

                if (target == null)
                {
                    foreach (var user in item.userList)
                    {
                        if (!re.ContainsKey(user.uid) && user.headUrl != "")
                        {
                            target = user;
                            break;
                        }
                    }
                }

                if (target == null)
                {
                    foreach (var user in item.userList)
                    {
                        if (!re.ContainsKey(user.uid))
                        {
                            target = user;
                            break;
                        }
                    } 
                }

                if (target == null)
                {
                    var robots = _contexts.config.GetGroup(ConfigMatcher.Robot).GetEntities();
                    var cur = robots[UnityEngine.Random.Range(0, robots.Length)];
                    var time = 10;
                    // Tries up to ten more times to find a robot whose uid is not yet taken. After
                    // that the last pick is used anyway.
                    while (re.ContainsKey(cur.robot.uid))
                    {
                        cur = robots[UnityEngine.Random.Range(0, robots.Length)];
                        time--;
                        if (time == 0) break;
                    }

                    foreach (var r in item.userList)
                    {
                        target = r;
                        r.uid = cur.robot.uid;
                        r.name = cur.robot.name;
                        r.headUrl = cur.robot.url;
                        break;
                    }
                }

                if (target != null)
                {
                    target.rank = item.index;
                    re[target.uid] = true;
                    reScore[item.score] = true;
                    newList.Add(target);
                }
            }
        }

        var _index = 0;
        var rank = 0;
        var i = 0;
        var containerId = 0;

        foreach (var r in newList)
        {
            i++;
            // A rank of 0 becomes the previous rank plus one. For example 3, 0, 0, 7, 0 becomes 3,
            // 4, 5, 7, 8.
            if (r.rank == 0)
            {
                _index += 1;
                r.rank = _index;
            }
            else
            {
                _index = r.rank;
            }

            // containerId is the user's 1-based position in newList and stays 0 if the user is
            // absent.
            if (r.uid == userId)
            {
                rank = r.rank;
                containerId = i;
            }
        }

        var viewNum = 7;

        // ceil(7 / 2) = 4. With 20 rows and the user at 10, six rows are dropped so the user
        // becomes the 4th shown. With 10 rows and the user at 8, the front is trimmed to the last
        // 7 and the user sits at 5.
        if (containerId <= newList.Count - Math.Ceiling(viewNum / 2f))
        {
            for (var j = containerId - Math.Ceiling(viewNum / 2f); j > 0; j--)
            {
                newList.RemoveAt(0);
                containerId--;
            }
        }
        else
        {
            while (newList.Count > viewNum)
            {
                newList.RemoveAt(0);
                containerId--;
            }
        }

        mRankListData = newList;

        ShowRankListBtn(rank);
    }


    /// <summary>
    /// Sends the song id, user id, stars and score as form fields. The response is decoded as UTF-8
    /// and parsed with JsonUtility only on success with status 200, while the entity is still set
    /// and the panel is active.
    /// </summary>
    private void DownloadRankJsons(string songId, int stars, int score)
    {
        var userId = _contexts.userInfo.hasUserId ? _contexts.userInfo.userId.Id : "";
        if (string.IsNullOrEmpty(userId) && _contexts.userInfo.hasAnonymousUserId)
        {
            userId = _contexts.userInfo.anonymousUserId.Id;
        }

        var dic = new Dictionary<string, string>();
        dic.Add("token", "YOUR_RANK_API_TOKEN");
        dic.Add("songId", songId);
        dic.Add("userId", userId);
        dic.Add("stars", string.Format("{0}", stars));
        dic.Add("score", string.Format("{0}", score));

        Services.Network.Post("https://rank-service.example/ranks/ranks/song/update", dic, (response, code, success, url) =>
        {
            if (success && code == 200 && this._entity != null)
            {
                var str = System.Text.Encoding.UTF8.GetString(response);
                if (this.isActiveAndEnabled)
                {
                    this.HandleResponse(songId, userId, score, JsonUtility.FromJson<ResultRankListModel>(str));
                }
            }
        });
    }

    /// <summary>
    /// Uses the same placeholder texture as the song cover while loading and on error.
    /// </summary>
    private void SetAvatar(string url, CircleImage image)
    {
        var builder = new UnityImageLoader.DisplayOption.Builder();
        builder.loadingImagePath = "Textures/shouye_lb_mr_fm";
        builder.loadErrorImagePath = "Textures/shouye_lb_mr_fm";
        ImageLoader.GetInstance().Display(image, url,
            new UnityImageLoader.DisplayOption[]
            {
                builder.Build()
            });
    }

    /// <summary>
    /// An interstitial needs total plays at or above the configured threshold, at least 5 stars and
    /// no result reward ad watched.
    /// </summary>
    private void TryShowResultInterAd()
    {
        var context = Contexts.sharedInstance;
        if (context.userState.totalPlayTimes.value >= context.config.resultInterPlayTimes.value &&
            _contexts.battle.stars.value >= 5 && !isAdWatched)
        {
            AdPlayer.ShowInterstitialAd("PlaySongInterAd");
        }
    }

    /// <summary>
    /// Subscribed to AdCloseSignal; after a lucky box reward, OnAdReward dispatches the close.
    /// </summary>
    public void OnAdClosed(string placeId)
    {
        // A lucky box ad closed without a reward sends false, so the buttons play without the
        // extra delay.
        if ("LuckyBoxPanelRewardAd".Equals(placeId) && !_hasLuckyBoxReward)
        {
            Signals.Get<CloseLuckyBoxPanelSignal>().Dispatch(false);
        }
    }

    /// <summary>
    /// Every listener added here must be removed in OnDestroy, since the signals are reached
    /// through the static Signals.Get.
    /// </summary>
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
        Signals.Get<AdCloseSignal>().AddListener(OnAdClosed);
        Signals.Get<CloseLuckyBoxPanelSignal>().AddListener(OnCloseLuckyBoxPanel);
    }

    /// <summary>
    /// Crowns, crown particles and bursts are created without a parent, so they are destroyed here
    /// explicitly. If stars were earned but neither the result ad reward nor the lucky box was
    /// used, the lucky box flag is set for a later result screen. Data is then saved.
    /// </summary>
    private void OnDestroy()
    {
        Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
        Signals.Get<AdCloseSignal>().RemoveListener(OnAdClosed);
        Signals.Get<CloseLuckyBoxPanelSignal>().RemoveListener(OnCloseLuckyBoxPanel);

        if (_coinEffects != null)
        {
            foreach (var item in _coinEffects)
            {
                Destroy(item);
            }

            _coinEffects = null;
        }

        if (_crownAnimtors != null)
        {
            foreach (var item in _crownAnimtors)
            {
                Destroy(item);
            }

            _crownAnimtors = null;
        }

        if (_crownParticles != null)
        {
            foreach (var item in _crownParticles)
            {
                Destroy(item);
            }

            _crownParticles = null;
        }

        if (_contexts.battle.stars.value > 0 && !_hasClickAd && !_hasOpenLuckyBoxPanel)
            _contexts.userState.ReplaceLuckyBox(true);
        DataManager.SaveData();
    }

    private void ShowNewSongsPanel()
    {
        // Opens the unlock popup only when the new-songs component exists and lists at least one
        // song.
        if (_contexts.ui.hasNewSongs && _contexts.ui.newSongs.songIndexs.Count > 0)
            _contexts.ui.Popup("Ui/UnlockSongUI/UnlockSongsPanel");
    }

    public void BeforeBtnAnim()
    {
    }

    public void AfterBtnAnim()
    {
        // Re-enables the home button that RefreshView disabled.
        homeBtn.interactable = true;
    }

    /// <summary>
    /// true follows a paid lucky box reward and delays the buttons 2 s, leaving time for the coin
    /// flight started in OnAdReward. false plays them at once.
    /// </summary>
    public void OnCloseLuckyBoxPanel(bool value)
    {
        if (value)
        {
            foreach (var tween in btnsAnim.GetTweens())
            {
                tween.SetDelay(2f);
            }

            btnsAnim.DOPlay();
        }
        else
        {
            btnsAnim.DOPlay();
        }
    }
}
