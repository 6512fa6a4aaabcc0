/*
 * Shows a loading screen while a battle video loads. It picks a random tip and spins an indicator
 * each frame. After a timeout, it clears the battle's video-loading flag, sets the timeout flag
 * and marks its own UI entity destroyed. RefreshView must run before Update so the timeout and
 * spin period are set. On disable it stores how long the panel stayed open as a UI parameter, and
 * OnClose chooses the next battle state.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using static Services;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui;
using Sources.Mono.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace Sources.Mono.Views.Ui.LoadVideo
{
    public class LoadVideoPanel : UnityGameView
    {
        public UnityEngine.UI.Image loadingIndicator;
        private float _timeout = 0f; //超时时间
        private float _elapsed = 0f;    //已过时间

        private float _rotationDuration = 0; //旋转一圈所需时间
        private float _rotationElapsed = 0; //一圈已转时间
        
        /// <summary>
        /// Wall-clock milliseconds taken at Awake; OnDisable subtracts this to get the stay time.
        /// </summary>
        private long _stayTime;
        private UiEntity _uiEntity;
        public TapText tipText;
        
        void Awake()
        {
            _stayTime = TimeUtils.UtcNowMS();
        }

        // Use this for initialization
        void Start()
        {
            // Unity's integer Range excludes the upper bound, so the key runs from Tips1 to Tips9.
            int randomInt = UnityEngine.Random.Range(1, 10);
            tipText.str = $"Tips{randomInt}";
        }

        public override void RefreshView(Contexts contexts, IEntity entity)
        {
            _uiEntity = (UiEntity) entity;
            // Seconds Update waits before treating the video load as timed out.
            _timeout = 16;
            _elapsed = 0;

            _rotationDuration = 2.5f;
            _rotationElapsed = 0;
        }


        // Update is called once per frame
        void Update()
        {
            _elapsed += Time.deltaTime;
            // Until RefreshView sets it, _timeout is 0, so this check would fire on the first
            // frame.
            if(_elapsed >= _timeout)
            {
                _contexts.battle.isVideoLoading = false;
                _contexts.battle.isVideoLoadTimeout = true;
                ((UiEntity) _entity).isDestroyed = true;
                return;
            }
            
            _rotationElapsed += Time.deltaTime;
            if (_rotationElapsed >= _rotationDuration)
            {
                // Resetting to 0 drops any overshoot past a full turn.
                _rotationElapsed = 0;
            }
            // Example: 1.25 s into a 2.5 s turn gives 180 degrees; the negated Z angle turns it
            // clockwise.
            float angle = _rotationElapsed / _rotationDuration * 360;
            loadingIndicator.gameObject.transform.localRotation = Quaternion.Euler(0, 0, -angle);
        }

        void OnDisable()
        {
            var dict = new Dictionary<String, object>()
            {
                {"stayTime", TimeUtils.UtcNowMS() - _stayTime}
            };
            _uiEntity.ReplaceUiParameter(dict);
        }

        public void OnClose()
        {
            ((UiEntity) _entity).isDestroyed = true;
            // A positive current battle time leads to the Result state, otherwise straight to
            // GameEnd.
            if (Battle.GetCurTime() > 0)
            {
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
            }
            else
            {
                _contexts.battle.ReplaceBattleState(BattleStateComponent.State.GameEnd);
            }
        }
    }
}
