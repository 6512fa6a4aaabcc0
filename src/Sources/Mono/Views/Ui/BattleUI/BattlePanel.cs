/*
 * Drives the in-battle HUD: it seeds life, score and speed from the chosen song, runs a three-step
 * countdown before starting the battle, and mirrors battle context changes (combo, state, life,
 * score, stars, video loading) onto buttons, text and fill bars. RegisterListeners creates a
 * listener entity and subscribes to ad rewards, and OnDestroy tears both down. Rewarded ads feed
 * ShowLifeAnim, which flies particles into the life icon and raises player life one step per
 * credited particle. Update advances the song-time bar, the life-effect cooldown and the marker on
 * the stage bar that OnAnyCombo fills in three stages of unbroken perfect hits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using DG.Tweening.Core;
using Entitas;
using Sources.Mono.Utils;
using deVoid.Utils;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Event = Spine.Event;
using Random = UnityEngine.Random;

namespace Sources.Mono.Views.Ui.BattleUI
{
    public class BattlePanel : UnityGameView, IEventListener,
        IAnyComboListener, IAnyBattleStateListener, IAnyMissListener, IAnyPlayerLifeListener,
        IAnyScoreListener, IAnyStarsListener, IAnyVideoLoadingListener

    {
        public Button backBtn;
        public Button pauseBtn;
        public Button startBtn;
        public Text bestComboTitle;
        public Text bestComboText;
        public Text starsText;
        public Text lifeText;
        public Image lifeProcessImg;
        public Text scoreText;
        public Image[] starImgs;
        public Sprite[] starSprite;
        public RawImage lifeImage;
        public GameObject lifeEffect;
        /// <summary>
        /// Life effects spawned by ShowLifeAnim, oldest first; LifeParticelCallBack removes them
        /// from the front.
        /// </summary>
        List<GameObject> lifeEffectList = new List<GameObject>();
        public Image bgImage;
        public Button adBtn;
        public Text adLifeText;
        public Button speedBtn;
        public Image[] speedIndicators;
        public Sprite[] speedSprites;
        public Transform flyCrownTarget;
        public Image timeProcessImg;
        public Image jieduanHeadImg;
        public Image jieduanProcessImg;
        public Sprite[] jieduanHeadSprite;
        public Sprite[] jieduanProcessSprite;
        public GameObject jieduanProcessAnim;
        public SpectrumAnalyzer spectrum;
        public Image touchImage;


        /// <summary>
        /// Cooldown in seconds counted down in Update; while it is above zero, an arriving life
        /// particle adds no life.
        /// </summary>
        private float _lifeEffectTime;
        private BattleEntity _battleEntity;
        /// <summary>
        /// Set at the end of RefreshView; the battle listeners ignore events until then, so the UI
        /// is not touched before its song data is loaded.
        /// </summary>
        private bool _isInited;
        /// <summary>
        /// False until the first StartGame call; it decides whether StartGame prepares a new battle
        /// or resumes, and whether ContinueGame replays the countdown.
        /// </summary>
        private bool _isBegin;
        /// <summary>
        /// Speed level 0 to 3, used both as an index into speedIndicators and speedSprites and as
        /// the simulator speed multiple.
        /// </summary>
        private int _speedIndex;
        /// <summary>
        /// Denominator of the life text and life bar; ShowLifeAnim raises it when ad lives are
        /// added outside a revival.
        /// </summary>
        private int _lifeMax;
        /// <summary>
        /// Live countdown instance; it is destroyed before a new countdown and on back or pause so
        /// an interrupted countdown cannot go on to start the game.
        /// </summary>
        private GameObject _countAnim;
        private GameObject _crownEffect;
        /// <summary>
        /// True while ShowLifeAnim particles are in flight; OnAd refuses new reward ads until it
        /// clears.
        /// </summary>
        private bool _isHpAnimPlaying;

        /// <summary>
        /// Perfect hits since the last non-perfect combo event, compared against fractions of
        /// totalScore to fill the stage bar.
        /// </summary>
        private int _perfectCount = 0;
        /// <summary>
        /// Current stage 0 to 3 of the stage bar; OnAnyCombo only moves it up one step at a time
        /// and resets it to 0 on a non-perfect hit.
        /// </summary>
        private int _jieduan = 0;
        private GameObject _timeGo;
        private GameObject _starGo;

        private void Awake()
        {
            // Prefabs loaded once here are cloned later, the first for each countdown and the
            // second as the crown effect in RefreshView.
            _timeGo = Resources.Load<GameObject>("Prefabs/Spine/daojishi_dh");
            _starGo = Resources.Load<GameObject>("Prefabs/Effect/huangguan_zd_dh_01");
        }

        /// <summary>
        /// Shader property ID cached once so OnAnyPlayerLife can set the life bar material's
        /// progress without a string lookup per call.
        /// </summary>
        private static readonly int Progress = Shader.PropertyToID("_Progress");

        private void Start()
        {
            UIEffectController.GetInstance().StopAllEffect();
            Signals.Get<LoadVideoSignal>().AddListener(OnLoadVideo);
            spectrum.Hide();
            // Relies on _contexts already being set; the touch hint shows only while the user has
            // fewer than 5 total stars, and the countdown hides it.
            touchImage.gameObject.SetActive(_contexts.userState.totalStars.value < 5);
        }

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            base.RefreshView(contexts, entity);
            // Start button triggers the countdown; the button itself stays hidden until the Ready
            // or Pause battle state shows it.
            startBtn.onClick.AddListener(DoStartGameAnim);
            bestComboTitle.text = "";
            bestComboText.text = "0";
            scoreText.text = "0";

            var songId = _contexts.battle.playSongId.value;
            var songLibEntity = contexts.songLib.GetEntityWithSongId(songId);
            // Life comes from the song library entry and resets both the displayed maximum and the
            // context's player life for this battle.
            var life = songLibEntity.life.value;
            this._lifeMax = songLibEntity.life.value;
            lifeText.text = string.Format("{0}/{1}", life, _lifeMax);
            _contexts.battle.ReplacePlayerLife(life, true);
            scoreText.text = "0";
            // Ads are offered only when the song's list index is at least addLifeAdStartIndex;
            // songs found in no list count as index 0.
            var canAds =
                GetSongIndex(Convert.ToInt32(songId)) >= _contexts.config.addLifeAdStartIndex.Value;
            // Ad and speed buttons are shown only for songs without a YouTube ID; for video songs
            // the spectrum is disabled instead and OnLoadVideo handles button visibility.
            if (string.IsNullOrEmpty(songLibEntity.youtubeID.value))
            {
                adBtn.gameObject.SetActive(canAds);
                speedBtn.gameObject.SetActive(canAds);
            }
            else
            {
                spectrum.enabled = false;
            }

            // Speed starts at level 1, which also pushes that multiple to the simulator entity.
            _speedIndex = 1;
            SelectSpeed(_speedIndex);

            if (canAds)
            {
                adLifeText.text = "+" + _contexts.config.addLifeByWatchAd.value;
            }

            // Buttons are pushed down by half the gap between canvas and panel height, e.g. canvas
            // 1920 and panel 1600 give a gap of 160 and y = -160, so they sit at the canvas bottom
            // edge.
            var height = TransformUtils.CanvasHeight();
            var tHeight = this.GetComponent<RectTransform>().sizeDelta.y;
            var subHeight = (height - tHeight) / 2;
            var rt = speedBtn.GetComponent<RectTransform>();
            var pos = rt.anchoredPosition;
            pos.y = -subHeight;
            rt.anchoredPosition = pos;
            var rt2 = adBtn.GetComponent<RectTransform>();
            var pos2 = rt2.anchoredPosition;
            pos2.y = -subHeight;
            rt2.anchoredPosition = pos2;

            _isInited = true;


            startBtn.gameObject.SetActive(false);

            // The crown effect is parented to its fly target and kept hidden until OnAnyStars
            // turns it on.
            _crownEffect = Instantiate<GameObject>(_starGo, flyCrownTarget, false);
            _crownEffect.SetActive(false);
            _crownEffect.transform.localPosition = Vector3.zero;
            _crownEffect.transform.localRotation = Quaternion.identity;
            {
                // The animation event delegate calls OnCrownAnimationFinished when the crown
                // animation ends, which hides the effect again and updates the star row.
                var anim = _crownEffect.AddComponent<CrownAnimationEventDelegate>();
                var cb = new UnityEvent();
                cb.AddListener(OnCrownAnimationFinished);
                anim.callback = cb;
            }
            {
                var uiEntity = (UiEntity)_entity;
                // When the panel was opened with a songModel parameter, a battle guide tips entity
                // is created for it.
                if (uiEntity.hasUiParameter && ((Dictionary<string, object>)uiEntity.uiParameter.value).TryGetValue("songModel", out var model))
                {
                    var songModel = (SongModel)model;
                    _contexts.ui.CreateEntity().AddBattleGuideTips(songModel);
                }
            }
        }

        private void PlayCrownEffect()
        {
            _crownEffect.SetActive(true);
        }

        private void OnCrownAnimationFinished()
        {
            Debug.Log("OnCrownAnimationFinished");
            _crownEffect.SetActive(false);
            // Fills the first stars.value star images, e.g. 3 stars set starImgs[0] to
            // starImgs[2]; star counts above the array length would throw.
            for (int i = 0; i < _contexts.battle.stars.value; i++)
            {
                starImgs[i].overrideSprite = starSprite[0];
            }

            starsText.text = $"{_contexts.battle.stars.value}/5";
        }

        public void DoStartGameAnim()
        {
            // All controls are hidden so nothing can be pressed during the countdown; StartGame
            // shows back and pause again.
            backBtn.gameObject.SetActive(false);
            pauseBtn.gameObject.SetActive(false);
            bgImage.gameObject.SetActive(false);
            startBtn.gameObject.SetActive(false);
            adBtn.gameObject.SetActive(false);
            speedBtn.gameObject.SetActive(false);

            var count = 3;
            if (_countAnim != null)
            {
                Destroy(_countAnim);_countAnim=null;
            }

            // The countdown begins after a one-second delay, while the battle start sound plays
            // immediately.
            var seq = DOTween.Sequence();
            seq.AppendInterval(1.0f);
            seq.OnComplete((() =>
            {
                SoundPlayer.Instance.StartCount();
                var anim = Instantiate(_timeGo, transform, true);
                _countAnim = anim;
                anim.SetActive(true);
                anim.transform.localScale = new Vector3(1f, 1f, 1f);
                anim.transform.localPosition = new Vector3(0f, 0f, 0f);
                anim.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose();
                anim.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();

                // Each of the three countdown animations goes on its own track, and Complete fires
                // once per finished track entry, so the delegate below chains the next step.
                anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "djs_dh_03", false);
                Spine.AnimationState.TrackEntryDelegate del = null;
                del = (trackEntry) =>
                {
                    // count goes 3 to 2 on the first completion (starts the second animation), 2
                    // to 1 on the next (starts the third), and 1 to 0 on the last, which
                    // unsubscribes and begins play.
                    count--;
                    if (count == 2)
                    {
                        anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(1, "djs_dh_02",
                            false);

                        return;
                    }

                    if (count == 1)
                    {
                        anim.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(2, "djs_dh_01",
                            false);

                        return;
                    }

                    if (count == 0)
                    {
                        anim.GetComponent<SkeletonGraphic>().AnimationState.Complete -= del;
                        if (touchImage.gameObject.activeSelf)
                        {
                            touchImage.gameObject.SetActive(false);
                        }

                        // The game starts only if a simulator entity exists at this moment.
                        if (_contexts.battle.hasSimulator)
                        {
                            StartGame();
                        }
                    }
                };
                anim.GetComponent<SkeletonGraphic>().AnimationState.Complete += del;
            }));
            SoundPlayer.Instance.BattleStart();
        }

        public void StartGame()
        {
            if (!_isBegin)
            {
                // First start moves the battle to PrepareBattle for the current song; later calls
                // take the resume branch.
                _contexts.battle.ReplaceBattleStep(_contexts.battle.playSongId.value, BattleStep.PrepareBattle);
                this._isBegin = true;
                // Non-VIP users are charged one energy, and only when more than vipFreeEnergyTime
                // has passed since userVipFreeEnergyTime; the charge goes through an ObtainEnergy
                // entity rather than setting energy directly.
                if (!_contexts.billing.isVip)
                {
                    var now = TimeUtils.UtcNow();
                    var userVipFreeEnergyTime = _contexts.userState.userVipFreeEnergyTime.value;
                    var vipFreeEnergyTime = _contexts.config.vipFreeEnergyTime.value;
                    if (now - userVipFreeEnergyTime > vipFreeEnergyTime)
                    {
                        var fromEnergy = _contexts.userState.energy.value;
                        var toEnergy = fromEnergy - 1;
                        _contexts.userState.CreateEntity().AddObtainEnergy(fromEnergy, toEnergy);
                    }
                }

                // speed_lv reports the 0-based speed multiple plus one, so level 0 to 3 is logged
                // as 1 to 4.
                Dictionary<string, object> param = new Dictionary<string, object>
                {
                    { "song_id", _contexts.battle.playSongId.value },
                    { "speed_lv", _contexts.battle.simulatorEntity.simulatorSpeedMultiple.value + 1 },
                    { "headset", DeviceUtils.getHeadsetType() }
                };
                _contexts.analytics.LogEvent("DormezoBattleStart", param);
                spectrum.Show();
                // Key guide animations are requested for users with fewer than 5 total stars,
                // matching the touch hint in Start.
                if (_contexts.userState.totalStars.value < 5)
                {
                    Signals.Get<KeyGuideAnimSignal>().Dispatch(true);
                }
            }
            else
            {
                var sim = _contexts.battle.simulatorEntity;
                // Resuming depends on the media: video is resumed through the YouTube player,
                // while audio resumes by setting the battle state back to Playing.
                if (sim.hasVideo)
                {
                    Dictionary<string, object> param = new Dictionary<string, object>
                    {
                        { "songId", _contexts.battle.playSongId.value }
                    };
                    _contexts.analytics.LogEvent("DormezoResumeVideo", param);
                    YoutubePlayer.resumeVideo();
                }
                else if (sim.hasAudio)
                {
                    _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Playing);
                    spectrum.Show();
                }
            }

            backBtn.gameObject.SetActive(true);
            pauseBtn.gameObject.SetActive(true);
        }

        public void ContinueGame()
        {
            // After the battle has begun, continuing replays the full countdown; before that it
            // only shows the start button and background again.
            if (_isBegin)
            {
                DoStartGameAnim();
            }
            else
            {
                bgImage.gameObject.SetActive(true);
                startBtn.gameObject.SetActive(true);
            }
        }

        public void RegisterListeners(Contexts contexts, IEntity entity)
        {
            // Takes the shared contexts instance regardless of the argument, and the new battle
            // entity carries this panel as listener for every Any event it implements.
            _contexts = Contexts.sharedInstance;
            _battleEntity = contexts.battle.CreateEntity();
            _battleEntity.AddAnyComboListener(this);
            _battleEntity.AddAnyBattleStateListener(this);
            _battleEntity.AddAnyMissListener(this);
            _battleEntity.AddAnyPlayerLifeListener(this);
            _battleEntity.AddAnyScoreListener(this);
            _battleEntity.AddAnyStarsListener(this);
            _battleEntity.AddAnyVideoLoadingListener(this);
            // Ad rewards are listened for here and removed in OnDestroy together with the
            // load-video listener added in Start.
            Signals.Get<AdRewardSignal>().AddListener(OnAdReward);
        }

        private void OnDestroy()
        {
            // The combo effect is stopped only if the UI effect camera still exists.
            if (GameObjectCache.UIEffectCamera)
            {
                UIEffectController.GetInstance().StopComboEffect();
            }

            if (_battleEntity != null)
            {
                // Destroying the listener entity stops further Any callbacks into this panel.
                _battleEntity.Destroy();
                _battleEntity = null;
            }

            Signals.Get<AdRewardSignal>().RemoveListener(OnAdReward);
            Signals.Get<LoadVideoSignal>().RemoveListener(OnLoadVideo);
        }

        public void OnAd()
        {
            // A second reward ad is not shown while life particles from the previous one are still
            // flying.
            if (_isHpAnimPlaying)
            {
                return;
            }

            AdPlayer.ShowRewardAd("BattlePanelRewardAd");
        }

        public void OnAdReward(string placeId)
        {
            // Both battle reward placements raise the life maximum by addLifeByWatchAd; e.g. a
            // maximum of 10 and a bonus of 3 animate from 10 to 13, and moreHp counts how many
            // such ads were watched.
            if ("BattlePanelRewardAd".Equals(placeId) || "BattleHpPanelRewardAd".Equals(placeId))
            {
                var moreHp = _contexts.battle.hasMoreHp ? _contexts.battle.moreHp.value : 0;
                _contexts.battle.ReplaceMoreHp(moreHp + 1);
                var toLife = _lifeMax + _contexts.config.addLifeByWatchAd.value;
                ShowLifeAnim(_lifeMax, toLife);
            }
            else if ("RevivalPanelRewardAd".Equals(placeId))
            {
                _contexts.battle.ReplaceBattleRevivalTimes(_contexts.battle.battleRevivalTimes.value + 1);
                ShowLifeAnim(0, 1);
            }
        }

        public void OnSpeed()
        {
            // Clears the old indicator before advancing so only the selected level shows its
            // sprite.
            speedIndicators[_speedIndex].overrideSprite = null;
            _speedIndex++;
            // Wraps after the last level, e.g. 3 advances to 4 and becomes 0, cycling 0, 1, 2, 3.
            if (_speedIndex >= 4)
            {
                _speedIndex = 0;
            }

            SelectSpeed(_speedIndex);
            SoundPlayer.Instance.SwitchSpeed();
        }

        void SelectSpeed(int i)
        {
            speedIndicators[i].overrideSprite = speedSprites[i];
            _contexts.battle.simulatorEntity.ReplaceSimulatorSpeedMultiple(i);
        }

        public void OnAnyBattleState(BattleEntity entity, BattleStateComponent.State state)
        {
            if (!_isInited) return;
            // Ready and Pause show the start button over the background and remove key animations;
            // Playing hides both, and Loading hides only the button.
            switch (state)
            {
                case BattleStateComponent.State.Loading:
                    startBtn.gameObject.SetActive(false);
                    break;
                case BattleStateComponent.State.Ready:
                    bgImage.gameObject.SetActive(true);
                    startBtn.gameObject.SetActive(true);
                    AnimationPlayer.RemoveKeyAnims();
                    break;
                case BattleStateComponent.State.Playing:
                    bgImage.gameObject.SetActive(false);
                    startBtn.gameObject.SetActive(false);
                    break;
                case BattleStateComponent.State.Pause:
                    bgImage.gameObject.SetActive(true);
                    startBtn.gameObject.SetActive(true);
                    AnimationPlayer.RemoveKeyAnims();
                    break;
            }
        }

        public void OnAnyCombo(BattleEntity entity, int count, ComboType comboType)
        {
            if (!_isInited) return;
            var isPerfect = false;
            switch (comboType)
            {
                // NONE only stops the combo effect; the other types show the label and that type's
                // running count from scoreTypeCount.
                case ComboType.NONE:
                    UIEffectController.GetInstance().StopComboEffect();
                    break;
                case ComboType.GOOD:
                    bestComboTitle.text = "GOOD";
                    bestComboText.text = _contexts.battle.scoreTypeCount.goodCount.ToString();
                    break;
                case ComboType.GREAT:
                    bestComboTitle.text = "GREAT";
                    bestComboText.text = _contexts.battle.scoreTypeCount.greatCount.ToString();
                    break;
                case ComboType.PERFECT:
                    bestComboTitle.text = "PERFECT";
                    bestComboText.text = _contexts.battle.scoreTypeCount.perfectCount.ToString();
                    isPerfect = true;
                    _perfectCount++;
                    break;
            }

            // jieduanUp is passed to the combo effect: 0 in the first stage, or 1 to 3 for the
            // stage branch taken.
            var jieduanUp = 0;
            if (isPerfect)
            {
                // Stage thresholds are 10%, 30% and 50% of totalScore; e.g. a total of 100 gives
                // 10, 30 and 50 perfect hits.
                var percents = new[] { 0.1f, 0.3f, 0.5f };
                // Branches are tried from the top stage down and each requires _jieduan to match,
                // so a stage is entered only after the bar below filled completely.
                if (_perfectCount >= _contexts.battle.totalScore.value * percents[2] && _jieduan == 3)
                {
                    jieduanUp = 3;
                    jieduanProcessImg.fillAmount = 1.0f;
                }
                else if (_perfectCount >= _contexts.battle.totalScore.value * percents[1] && _jieduan == 2)
                {
                    jieduanUp = 2;
                    jieduanHeadImg.overrideSprite = jieduanHeadSprite[2];
                    jieduanProcessImg.overrideSprite = jieduanProcessSprite[2];
                    // Fill is the progress between the second and third thresholds; with total 100
                    // and 40 perfects it is (40 - 30) / (50 - 30) = 0.5.
                    var curFillAmount = (_perfectCount - _contexts.battle.totalScore.value * percents[1]) /
                        (_contexts.battle.totalScore.value * percents[2] -
                         _contexts.battle.totalScore.value * percents[1]);
                    DOTween
                        .To(() => jieduanProcessImg.fillAmount, x => jieduanProcessImg.fillAmount = x,
                            curFillAmount, 0.1f);
                    // Reaching a full bar advances to the top stage and plays its step animation.
                    if (curFillAmount >= 1.0)
                    {
                        _jieduan = 3;
                        AnimationPlayer.PlayComboStepAnim(3);
                    }
                }
                else if (_perfectCount >= _contexts.battle.totalScore.value * percents[0] && _jieduan == 1)
                {
                    jieduanUp = 1;
                    jieduanHeadImg.overrideSprite = jieduanHeadSprite[1];
                    jieduanProcessImg.overrideSprite = jieduanProcessSprite[1];

                    // Fill between the first and second thresholds; with total 100 and 20 perfects
                    // it is (20 - 10) / (30 - 10) = 0.5.
                    var curFillAmount = (_perfectCount - _contexts.battle.totalScore.value * percents[0]) /
                        (_contexts.battle.totalScore.value * percents[1] -
                         _contexts.battle.totalScore.value * percents[0]);
                    DOTween
                        .To(() => jieduanProcessImg.fillAmount, x => jieduanProcessImg.fillAmount = x,
                            curFillAmount, 0.1f);
                    if (curFillAmount >= 1.0)
                    {
                        _jieduan = 2;
                        AnimationPlayer.PlayComboStepAnim(2);
                    }
                }
                else
                {
                    // First-stage fill, e.g. 5 perfects of a total of 100 give 5 / 10 = 0.5, and
                    // 10 perfects reach 1.0 and stage 1.
                    var curFillAmount = _perfectCount / (_contexts.battle.totalScore.value * percents[0]);
                    DOTween
                        .To(() => jieduanProcessImg.fillAmount, x => jieduanProcessImg.fillAmount = x,
                            curFillAmount, 0.1f);
                    if (curFillAmount >= 1.0)
                    {
                        _jieduan = 1;
                        AnimationPlayer.PlayComboStepAnim(1);
                    }
                }
            }
            else
            {
                // Any non-perfect combo event, including NONE, GOOD and GREAT, resets the perfect
                // counter, the stage and the stage bar to the start.
                AnimationPlayer.PlayComboStepAnim(0);
                _perfectCount = 0;
                jieduanHeadImg.overrideSprite = jieduanHeadSprite[0];
                jieduanProcessImg.overrideSprite = jieduanProcessSprite[0];
                jieduanProcessImg.fillAmount = 0;
                _jieduan = 0;
            }

            UIEffectController.GetInstance().PlayComboEffect(comboType, count, jieduanUp);
        }

        public void OnAnyMiss(BattleEntity entity, int count)
        {
            if (!_isInited) return;
        }

        public void OnAnyPlayerLife(BattleEntity entity, float value, bool isAdd)
        {
            if (!_isInited) return;
            // Reads the current life from the context instead of the event value, and drives the
            // life bar shader with life divided by the maximum.
            var v = _contexts.battle.playerLife.value;
            lifeText.text = $"{v}/{_lifeMax}";
            lifeProcessImg.material.SetFloat(Progress, v / _lifeMax);
            // A decrease counts one more lost HP and plays the miss animation; additions from
            // ShowLifeAnim pass true and skip this.
            if (!isAdd)
            {
                _contexts.battle.ReplaceLoseHp(_contexts.battle.loseHp.value + 1);
                AnimationPlayer.PlayBattleMissAnim();
            }
        }

        public void OnAnyScore(BattleEntity entity, int value)
        {
            if (!_isInited) return;
            var s = _contexts.battle.score.value;
            scoreText.text = s.ToString();
        }

        public void OnAnyStars(BattleEntity entity, int value)
        {
            if (!_isInited) return;
            // A star gain shows the crown effect; the star row is only updated once its animation
            // finishes.
            if (value > 0)
            {
                PlayCrownEffect();
            }
        }

        public void OnAnyVideoLoading(BattleEntity entity)
        {
            startBtn.gameObject.SetActive(false);
        }

        public void OnBack()
        {
            // Back and pause are ignored once life reaches zero.
            if (_contexts.battle.playerLife.value <= 0)
            {
                return;
            }

            if (_countAnim != null)
            {
                Destroy(_countAnim);_countAnim=null;
            }

            // Pausing before the popup stops play while the exit panel is open.
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Pause);
            _contexts.ui.Popup("Ui/BattleUI/BattleExitPanel", null);
        }

        public void OnPause()
        {
            if (_contexts.battle.playerLife.value <= 0)
            {
                return;
            }

            if (_countAnim != null)
            {
                Destroy(_countAnim);_countAnim=null;
            }

            // Same pause flow as OnBack, but opening the pause panel.
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Pause);
            _contexts.ui.Popup("Ui/BattleUI/BattlePausePanel", null);
        }

        /// <summary>
        /// Returns the index of the first song list that contains songId, or 0 if none does.
        /// </summary>
        private int GetSongIndex(int songId)
        {
            var songIndex = 0;

            foreach (var songListEntity in _contexts.songList.GetGroup(SongListMatcher.SongListItem))
            {
                if (songListEntity.songListItem.songs.Contains(songId))
                {
                    songIndex = songListEntity.songListItem.index;
                    break;
                }
            }

            return songIndex;
        }

        private void ShowLifeAnim(int oriLife, int nowLife)
        {
            // Up to five fixed local offsets where particles gather before flying to the life
            // icon; they also cap the particle count.
            var locs = new[]
            {
                new Vector3(88, 102, -100),
                new Vector3(-49, 190, -100),
                new Vector3(-190, 56, -100),
                new Vector3(177, 20, -100),
                new Vector3(0, 0, -100),
            };
            Vector2 localPos;
            // Converts the life icon's world position into this panel's local space through the UI
            // camera so the particle paths can end on it.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                transform.GetComponent<RectTransform>(),
                GameObjectCache.UICamera.WorldToScreenPoint(lifeImage.transform.position),
                GameObjectCache.UICamera, out localPos);

            var life = Resources.Load<GameObject>("Prefabs/Effect/jiaxue_dh_01");
            life = Instantiate(life);
            // The template instance is parked far away and only cloned from; it is destroyed after
            // the loop.
            life.transform.position = new Vector3(9999, 9999, 9999);
            var moveTime = 0.5f;
            var scaleTime = 0.5f;
            var delayTime = 0.3f;
            // One particle per life gained, at most five; e.g. 10 to 13 gives 3 particles and 10
            // to 20 gives 5.
            var count = nowLife - oriLife > locs.Length ? locs.Length : nowLife - oriLife;
            // oriLife 0 marks a revival, which keeps the maximum unchanged instead of raising it.
            var isDeath = oriLife == 0;
            _isHpAnimPlaying = true;
            for (var i = 0; i < count; i++)
            {
                var loc = locs[i];
                var lifeHp = Instantiate(life, transform);
                lifeHp.transform.localPosition = new Vector3(0, 0, -100);
                // Each particle starts its animation at a random tenth of its length so they do
                // not pulse in sync.
                lifeHp.GetComponent<Animator>().Play("jiaxue_dh_01", -1, Random.Range(0, 10) / 10f);
                // The first path point lies on the life icon; the other two are jittered by -50 to
                // 49 units on x and y.
                var paths = new[]
                {
                    new Vector3(localPos.x, localPos.y, loc.z),
                    lifeHp.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0),
                    new Vector3(localPos.x, localPos.y, loc.z)
                     + new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), 0)
                };

                var seq1 = DOTween.Sequence();
                seq1.Append(lifeHp.transform.DOLocalMove(loc, moveTime).SetEase(Ease.OutSine));
                // Particle i flies for 0.5 + 0.3i seconds, so arrivals are 0.3 s apart, longer
                // than the 0.2 s cooldown, and each one can add a life.
                seq1.Append(lifeHp.transform
                         .DOLocalPath(paths, scaleTime + i * delayTime, PathType.CubicBezier, PathMode.Full3D, 10)
                         .SetEase(Ease.InSine)
                         .OnComplete((() =>
                         {
                             Destroy(lifeHp);
                             // Only a particle arriving after the cooldown has elapsed spawns a
                             // life effect and adds one life.
                             if (_lifeEffectTime <= 0)
                             {
                                 var effect = Instantiate(lifeEffect, lifeImage.transform);
                                 effect.SetActive(true);
                                 lifeEffectList.Add(effect);
                                 _lifeEffectTime = 0.2f;
                                 var fromOriLife = oriLife;
                                 var toOriLife = oriLife + 1;
                                 // oriLife is captured by every particle's callback, so each
                                 // credited arrival counts up from the last, e.g. 10, 11, 12, 13.
                                 oriLife = toOriLife;
                                 var toNowLife = 0;
                                 if (isDeath)
                                 {
                                     toNowLife = _lifeMax;
                                 }
                                 else
                                 {
                                     // Outside a revival the maximum grows with the current life;
                                     // in a revival the text shows the new life over the unchanged
                                     // maximum.
                                     _lifeMax = oriLife;
                                     toNowLife = oriLife;
                                 }

                                 lifeText.text = $"{oriLife}/{toNowLife}";
                                 _contexts.battle.ReplacePlayerLife(oriLife, true);
                             }

                             DeviceUtils.doVibrate(1);
                         })));

                var seq = DOTween.Sequence();
                seq.AppendInterval(moveTime);
                // Growth to scale 40 starts once the move to the gathering point ends and lasts as
                // long as the flight along the path.
                seq.Append(lifeHp.transform.DOScale(40, scaleTime + i * delayTime));
            }

            Destroy(life);
            // The busy flag clears after 0.5 + 0.5 + count times 0.3 seconds, e.g. 1.9 s for three
            // particles, after the last one has arrived at 1.6 s.
            var time = count * delayTime;
            var dot = DOTween.Sequence();

            dot.AppendInterval(moveTime + scaleTime + time);
            dot.OnComplete((() => { _isHpAnimPlaying = false; }));
            SoundPlayer.Instance.FlyHp();
        }

        public void LifeParticelCallBack()
        {
            // Removes the oldest life effect; an empty list is ignored.
            if (lifeEffectList.Count > 0)
            {
                GameObject.Destroy(lifeEffectList[0]);
                lifeEffectList.RemoveAt(0);
            }
        }

        private void Update()
        {
            // Counts down the life-particle cooldown set in ShowLifeAnim.
            if (_lifeEffectTime > 0)
            {
                _lifeEffectTime -= Time.deltaTime;
            }

            // Song progress bar is current battle time over song duration.
            timeProcessImg.fillAmount = global::Services.Battle.GetCurTime() / global::Services.Battle.GetSongDuration();

            // The marker is hidden on an empty or full stage bar and otherwise follows the fill
            // edge.
            if (jieduanProcessImg.fillAmount <= 0 || jieduanProcessImg.fillAmount >= 1)
            {
                jieduanProcessAnim.SetActive(false);
            }
            else
            {
                if (jieduanProcessAnim.activeSelf)
                {
                    var pos = jieduanProcessAnim.transform.localPosition;
                    var sprite = jieduanProcessImg.sprite;
                    // Places the marker along the sprite height centred on the bar; with height
                    // 200 and fill 0.25, y = 50 - 100 = -50.
                    pos.y = jieduanProcessImg.fillAmount * sprite.rect.height - sprite.rect.height / 2;
                    jieduanProcessAnim.transform.localPosition = pos;
                }
                else
                {
                    // When newly shown, the marker is positioned only from the next frame on.
                    jieduanProcessAnim.SetActive(true);
                }
            }
        }

        public void OnLoadVideo(bool show)
        {
            // After the battle has begun, video loading only toggles the start button.
            if (_isBegin)
            {
                startBtn.gameObject.SetActive(show);
            }
            else
            {
                // Before the battle begins, ad and speed buttons are hidden while video loads and
                // shown again under the same song index rule as RefreshView.
                if (!show)
                {
                    adBtn.gameObject.SetActive(false);
                    speedBtn.gameObject.SetActive(false);
                }
                else
                {
                    var songId = _contexts.battle.playSongId.value;
                    var canAds =
                        GetSongIndex(Convert.ToInt32(songId)) >= _contexts.config.addLifeAdStartIndex.Value;
                    adBtn.gameObject.SetActive(canAds);
                    speedBtn.gameObject.SetActive(canAds);
                }
            }
        }
    }
}
