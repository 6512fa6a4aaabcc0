/*
 * Runs one battle of a rhythm game where the main camera moves forward along z while key entities,
 * sorted by z, wait to be touched. Setup comes first: SetBattleEntity, AddKey, MapKey and SortKeys
 * fill the key list and its BaseKey handlers, and StartBattle caches camera and distance values
 * before the first Update. Update does nothing outside the Playing or GameOver states. In Playing
 * it reads the touches and sends each one to the BaseKey of a live key, advances time and the
 * camera, checks the live keys for misses, star progress and retirement, and then activates keys
 * that have come into view. In GameOver it moves the camera back and then shows either the revival
 * panel or the results. GameOver() clears the per-battle state so the next battle can be set up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using deVoid.Utils;
using Sources.Mono.Utils;

public class BattleService : IBattleService, IBattleDestroyedListener
{
    private readonly Contexts _contexts;

    /// <summary>
    /// Sorted by z after SortKeys. The indices _keyIndex through _showKeyIndex form the window of
    /// live keys that the checks and touch handling scan.
    /// </summary>
    private readonly List<KeyEntity> _keyEntitys = new List<KeyEntity>(1024);

    /// <summary>
    /// Holds the touch handler for each key. HandleTouchDown, HandleTouchMove and HandleTouchUp
    /// index this map directly, so each live key needs a MapKey entry or the lookup throws.
    /// </summary>
    private readonly Dictionary<KeyEntity, BaseKey> _keyEntityToBaseKeys = new Dictionary<KeyEntity, BaseKey>();

    private BattleEntity _battleEntity;

    /// <summary>
    /// Maps a key index to a new scroll speed. When that key is retired in CheckKey, _speed
    /// switches to the stored value.
    /// </summary>
    private readonly Dictionary<int, float> _keyToSpeed = new Dictionary<int, float>();

    /// <summary>
    /// Lead-in delay in seconds. While it is positive, Update calls CheckDelay instead of
    /// MoveCamera.
    /// </summary>
    private float _delay;

    /// <summary>
    /// Playback time that the camera chases. _curTime is the time the camera has actually reached,
    /// and MoveCamera closes the gap between the two.
    /// </summary>
    private float _musicTime;

    private float _curTime;

    private float _startTime;

    private float _endTime;

    private float _speed;

    private float _songDuration;

    /// <summary>
    /// Seconds the camera still has to move back after a death. Only SetRollbackTime refills it.
    /// </summary>
    private float _rollbackTime;

    /// <summary>
    /// Index of the first key in the sorted list that has not been retired yet.
    /// </summary>
    private int _keyIndex;

    private float _itemHeight;

    /// <summary>
    /// -1 means the value has not been fetched yet; StartBattle fills it once and keeps it after
    /// that.
    /// </summary>
    private float _perfectDistance = -1f;

    private float _viewDistance = -1f;

    private float _oriCamareDistance = -1f;

    /// <summary>
    /// Index of the last key that was activated; -1 means no key is shown yet.
    /// </summary>
    private int _showKeyIndex;

    private BattleEntity _mainCameraEntity;

    private Vector3 _mainCameraPos;

    private readonly List<TouchEx> _touchEventList = new List<TouchEx>(16);

    /// <summary>
    /// Finger id mapped to the key that accepted that finger's touch-down, so move and up events
    /// reach the same key.
    /// </summary>
    private readonly Dictionary<int, KeyEntity> _touchIdToKeyDict = new Dictionary<int, KeyEntity>();

    /// <summary>
    /// Finger id mapped to the keyboard road it highlights; 0 means the finger highlights nothing.
    /// </summary>
    private readonly Dictionary<int, int> _touchIdToRoad = new Dictionary<int, int>();

    /// <summary>
    /// Holds the five most recent touch-began records, oldest first.
    /// </summary>
    private readonly List<TouchLog> _touchBeganLogList = new List<TouchLog>(8);

    private readonly List<TouchLog> _touchBingoLogList = new List<TouchLog>(8);

    /// <summary>
    /// Screen y bounds of the key panel: index 0 is the lower bound and index 1 the upper bound.
    /// </summary>
    private List<float> _keyPanelVBoundary;

    public BattleService()
    {
        _contexts = Contexts.sharedInstance;
    }

    public void SetBattleEntity(BattleEntity battle)
    {
        // Resets the window start and registers for the entity's destroy callback.
        _keyIndex = 0;
        _battleEntity = battle;
        _battleEntity.AddBattleDestroyedListener(this);
    }

    public void AddKey(KeyEntity keyEntity)
    {
        _keyEntitys.Add(keyEntity);
    }

    public void MapKey(KeyEntity keyEntity, BaseKey key)
    {
        _keyEntityToBaseKeys[keyEntity] = key;
    }

    public void SortKeys()
    {
        // The z difference is rounded up, so the order is fixed only to whole units: 10.3 against
        // 10.0 gives 1 and puts it after, while 10.0 against 10.3 gives 0 and counts as equal.
        _keyEntitys.Sort((key1, key2) => (int)Math.Ceiling(key1.position.value.z - key2.position.value.z));
    }

    public void SetDelay(float delay)
    {
        _delay = delay;
    }

    public float GetCurTime()
    {
        return _curTime;
    }

    public void SetCurTime(float curTime)
    {
        // Takes the delay again from the user settings, then jumps the camera by the time
        // difference. A jump of 0.5 s at speed 0.6 moves the camera 300 units along z. StartBattle
        // must have set the camera entity first.
        _delay = _battleEntity.hasAudio ? GetMp3Delay() : GetYoutubeDelay();
        var diff = curTime - _curTime;
        _curTime = curTime;
        _musicTime = curTime;
        _mainCameraPos.z += diff * 1000 * _speed;
        _mainCameraEntity.ReplacePosition(_mainCameraPos);
    }

    public float GetStartTime()
    {
        return _startTime;
    }

    public void SetStartTime(float startTime)
    {
        _startTime = startTime;
        // Both setters recompute the duration, so it comes out as end minus start whichever of
        // them runs last.
        _songDuration = _endTime - _startTime;
    }

    public float GetSongDuration()
    {
        return _songDuration;
    }

    public float GetEndTime()
    {
        return _endTime;
    }

    public void SetEndTime(float endTime)
    {
        _endTime = endTime;
        _songDuration = _endTime - _startTime;
    }

    public float GetSpeed()
    {
        return _speed;
    }

    public void SetSpeed(float speed)
    {
        _speed = speed;
    }

    public void AddSpeedToKey(int keyIndex, float speed)
    {
        _keyToSpeed[keyIndex] = speed;
    }

    public void SetRollbackTime(float rollbackTime)
    {
        _rollbackTime = rollbackTime;
    }

    public float GetItemHeight()
    {
        return _itemHeight;
    }

    public void SetItemHeight(float height)
    {
        _itemHeight = height;
    }

    public float GetKeyHitTestUp()
    {
        // The hit area reaches three quarters of the item height both up and down; an item height
        // of 200 gives 150.
        return _itemHeight * 3f / 4f;
    }

    public float GetKeyHitTestDown()
    {
        return _itemHeight * 3f / 4f;
    }


    public float GetMp3Delay()
    {
        // The setting is stored in milliseconds; a value of 250 becomes 0.25 s.
        return _contexts.userState.mp3Delay.value / 1000f;
    }

    public float GetYoutubeDelay()
    {
        return _contexts.userState.youtubeDelay.value / 1000f;
    }

    public void StartBattle()
    {
        // These lookups are cached on the first start and kept, because GameOver() does not clear
        // them.
        if (_mainCameraEntity == null) _mainCameraEntity = _contexts.battle.mainCameraEntity;
        if (_keyPanelVBoundary == null) _keyPanelVBoundary = GameObjectCache.GetKeyPanelVBoundary();
        _mainCameraPos = _mainCameraEntity.position.value;
        if (_perfectDistance < 0) _perfectDistance = TransformUtils.GetPerfectLineDis();
        if (_viewDistance < 0) _viewDistance = TransformUtils.GetViewLineDis();
        if (_oriCamareDistance < 0) _oriCamareDistance = TransformUtils.GetMainCameraOriginalZ();
        _keyIndex = 0;
        // Starting from -1 makes ShowNextKey scan from index 0.
        _showKeyIndex = -1;
        ShowNextKey();
    }

    public void Update()
    {
        if (_battleEntity == null || _mainCameraEntity == null || !_contexts.battle.hasBattleState) return;
        if (_contexts.battle.battleState.state == BattleStateComponent.State.Playing)
        {
            // On the first Playing frame with audio, the current time is attached as AudioPlaying
            // and the rest of the frame is skipped.
            if (_contexts.battle.simulatorEntity.hasAudio && !_contexts.battle.simulatorEntity.hasAudioPlaying)
            {
                _contexts.battle.simulatorEntity.AddAudioPlaying(_curTime);
                return;
            }

            // Touches are read and dispatched first; then time advances, then keys are checked,
            // and finally newly visible keys are shown.
            UpdateTouchEventList();
            CheckTouchEvent();
            if (_delay > 0) CheckDelay();
            else MoveCamera();
            CheckKey();
            ShowNextKey();
        }
        else if (_contexts.battle.battleState.state == BattleStateComponent.State.GameOver)
        {
            RollbackCamera();
        }
    }

    private void CheckKey()
    {
        for (var i = _keyIndex; i <= _showKeyIndex; i++)
        {
            var key = _keyEntitys[i];
            if (_contexts.battle.isAutoPlay)
            {
                // Under autoplay, a key counts once it is within the perfect distance plus 250
                // units ahead of the camera. It updates progress and is flagged for autoplay
                // unless it was already missed or touched.
                if (key.position.value.z < _mainCameraPos.z + _perfectDistance + 250)
                {
                    // Progress is the key index over the key count; key 50 of 200 gives 0.25.
                    var progress = (float)key.keyIndex.value / _keyEntitys.Count;
                    CountStars(progress);
                    if (!key.isKeyMiss && !key.hasKeyTouched)
                        key.isKeyAutoPlay = true;
                }
            }
            else
            {
                //自动播放关闭
                if (key.position.value.z < _mainCameraPos.z + _oriCamareDistance && !key.isKeyMiss &&
                    !key.hasKeyTouched)
                {
                    var vec2 = RectTransformUtility.WorldToScreenPoint(GameObjectCache.BackgroundCamera,
                        GameObjectCache.PerfectLine.transform.position);
                    // A key that the camera-relative line has passed with no touch is a miss: the
                    // combo resets, the miss count goes up and one life is lost.
                    _contexts.battle.ReplaceCombo(0, ComboType.NONE);
                    var miss = _contexts.battle.miss.count + 1;
                    _contexts.battle.ReplaceMiss(miss);
                    var playerLife = _contexts.battle.playerLife.value - 1f;
                    _contexts.battle.ReplacePlayerLife(playerLife, false);
                    // When life reaches zero, touched and missed keys are deactivated and the
                    // state becomes GameOver. The death is recorded with this key's index, and the
                    // return stops checking the rest of the window.
                    if (playerLife <= 0)
                    {
                        //结束
                        foreach (var e in _contexts.key.GetGroup(KeyMatcher.KeyTouched))
                        {
                            e.ReplaceActive(false);
                        }

                        foreach (var e in _contexts.key.GetGroup(KeyMatcher.KeyMiss))
                        {
                            e.ReplaceActive(false);
                        }

                        _contexts.battle.ReplaceBattleState(BattleStateComponent.State.GameOver);
                        _contexts.battle.ReplaceDeath(true, _contexts.battle.death.count + 1, key.keyIndex.value);
                        return;
                    }
                    else
                    {
                        // Marking the key as missed keeps it from being counted again on later
                        // frames.
                        key.isKeyMiss = true;
                    }
                }

                // Keys that are passed, missed or touched all push star progress forward.
                if (key.position.value.z < _mainCameraPos.z + _oriCamareDistance || key.isKeyMiss ||
                    key.hasKeyTouched)
                {
                    // 结算星数
                    var progress = (float)key.keyIndex.value / _keyEntitys.Count;
                    CountStars(progress);
                }
            }

            // A key is retired only after its far end (z plus height) has passed the line. The
            // window start then moves past it, and any speed change tied to that key takes effect.
            if (key.position.value.z + key.keyHeight.value < _mainCameraPos.z + _oriCamareDistance)
            {
                _keyIndex = i + 1;
                if (_keyToSpeed.ContainsKey(key.keyIndex.value))
                {
                    _speed = _keyToSpeed[key.keyIndex.value];
                }

                key.ReplaceActive(false);
            }
        }
    }

    private void ShowNextKey()
    {
        // Scans forward from the last shown key and activates inactive keys that lie between the
        // camera and the view distance. It stops at the first key outside that range, which relies
        // on the z order. Keys that are already active are skipped without moving _showKeyIndex.
        for (var i = _showKeyIndex + 1; i < _keyEntitys.Count; i++)
        {
            var key = _keyEntitys[i];
            if (key.position.value.z > _mainCameraPos.z &&
                key.position.value.z < _mainCameraPos.z + _viewDistance)
            {
                if (key.hasActive && !key.active.value)
                {
                    key.ReplaceActive(true);
                    _showKeyIndex = i;
                }
            }
            else
            {
                break;
            }
        }
    }

    private void CheckDelay()
    {
        // With audio the delay counts down by frame time. Otherwise it ends once the video
        // player's time since start reaches the user's video delay.
        if (_battleEntity.hasAudio)
        {
            _delay -= Time.deltaTime;
        }
        else
        {
            if (YoutubePlayer.getCurrTime() - _startTime >= GetYoutubeDelay())
            {
                _delay = 0;
            }
        }
    }

    private void MoveCamera()
    {
        if (_battleEntity.hasVideo)
        {
            // With video, the target time comes from the player position minus the start time and
            // the user delay. Otherwise it grows by frame time.
            _musicTime = YoutubePlayer.getCurrTime() - _startTime - GetYoutubeDelay();
        }
        else
        {
            _musicTime += Time.deltaTime;
        }

        var diff = _musicTime - _curTime;
        // Clamps the frame step. Above 0.02 becomes 0.02, so a 0.05 lag is caught up over several
        // frames. A negative value becomes 0.013, and anything from 0 up to 0.016 becomes 0.016,
        // so the camera moves forward on every call.
        if (diff > 0.02f)
        {
            diff = 0.02f;
        }
        else if (diff < 0)
        {
            diff = 0.013f;
        }
        else if (diff < 0.016f)
        {
            diff = 0.016f;
        }

        _curTime += diff;
        // The camera moves 1000 × speed units per second; a 0.016 s step at speed 0.5 moves it 8
        // units.
        _mainCameraPos.z += diff * 1000 * _speed;
        _mainCameraEntity.ReplacePosition(_mainCameraPos);
    }

    private void RollbackCamera()
    {
        // After a death, the camera runs backward at the same rate until _rollbackTime is used up.
        if (_contexts.battle.death.isDead)
        {
            _curTime -= Time.deltaTime;
            var newZ = _mainCameraPos.z - Time.deltaTime * 1000 * _speed;
            _mainCameraPos.z = newZ;
            _mainCameraEntity.ReplacePosition(_mainCameraPos);
            //回退到暂停的位置，设置isDead为false
            _rollbackTime -= Time.deltaTime;
            // When the rollback ends, the death key is flagged for revival and the dead flag is
            // cleared while the count is kept. Going beyond the configured revival times leads to
            // Result; otherwise the revival panel is shown.
            if (_rollbackTime <= 0)
            {
                var keyId = _contexts.battle.deathEntity.death.keyIndex;
                _contexts.key.GetEntityWithKeyIndex(keyId).isKeyRevival = true;
                _contexts.battle.ReplaceDeath(false, _contexts.battle.death.count, 0);
                //显示复活界面
                if (_contexts.battle.death.count > _contexts.config.revivalTimes.value)
                {
                    _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Result);
                }
                else
                {
                    _contexts.ui.Popup("Ui/RevivalUI/RevivalPanel", null);
                }
            }
        }
    }

    private void CountStars(float progress)
    {
        // Acts only when progress increases. It scans the five thresholds from the highest down
        // and gives the star count of the first threshold that is met. With thresholds 20, 40, 60,
        // 80, 100 and progress 0.65, the first match is 60 at i = 2, which gives 3 stars. If none
        // is met, nothing changes.
        if (progress > _contexts.battle.progress.value)
        {
            _contexts.battle.ReplaceProgress(progress);
            var playSongId = _contexts.battle.playSongId.value;
            var songLibEntity = _contexts.songLib.GetEntityWithSongId(playSongId);
            var starsLength = 5;
            var starsCount = starsLength;
            for (var i = starsLength - 1; i >= 0; i--)
            {
                // starsPercent must have at least five entries.
                if (_contexts.battle.progress.value * 100 >= songLibEntity.starsPercent.value[i])
                {
                    if (_contexts.battle.stars.value == starsCount)
                    {
                        break;
                    }

                    _contexts.battle.ReplaceStars(starsCount);
                    return;
                }

                starsCount--;
            }
        }
    }

    public void OnDestroyed(BattleEntity entity)
    {
        Debug.Log("BattleService OnDestroyed");
    }

    public void GameOver()
    {
        // Clears only per-battle data. The cached camera, distances, panel bounds, touch maps,
        // logs, item height and rollback time are kept.
        _battleEntity = null;
        _keyEntitys.Clear();
        _speed = 0;
        _keyToSpeed.Clear();
        _keyEntityToBaseKeys.Clear();
        _delay = 0;
        _musicTime = 0;
        _startTime = 0;
        _endTime = 0;
        _curTime = 0;
        _keyIndex = 0;
        _showKeyIndex = -1;
    }

    private void UpdateTouchEventList()
    {
        // Rebuilt each frame from Input, and each touch is stamped with the current UTC time in
        // milliseconds.
        _touchEventList.Clear();

        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                TouchEx evt = new TouchEx(Input.GetTouch(i), TimeUtils.UtcNowMS());

                _touchEventList.Add(evt);
            }
        }

        RecordTouchBeganLog();
    }

    /// <summary> 记录 touch_began 的轨道与游戏物体位置 </summary>
    private void RecordTouchBeganLog()
    {
        // For each new touch, stores the screen position of the first live key on the same road,
        // or zero if there is none, and keeps the last five records.
        foreach (var evt in _touchEventList.Where(t => t.Touch.phase == TouchPhase.Began))
        {
            if (_touchBeganLogList.Count >= 5) _touchBeganLogList.RemoveAt(0);

            var screen_vec2 = Vector2.zero;

            //检测哪些Key即将判定，记录其屏幕位置
            for (var i = _keyIndex; i <= _showKeyIndex; i++)
            {
                var key = _keyEntitys[i];
                if (key.keyRoad.value == evt.Road)
                {
                    screen_vec2 = RectTransformUtility.WorldToScreenPoint(GameObjectCache.MainCamera,
                        key.position.value);
                    break;
                }
            }

            var log = new TouchLog(
                evt.Touch.fingerId,
                evt.Touch.position,
                evt.Road,
                evt.Timestamp,
                screen_vec2
            );

            _touchBeganLogList.Add(log);
        }
    }

    // 记录 touch_bingo 参与判定的物体
    private void RecordTouchBingoLog(int fid, Vector2 pos, int road, long t)
    {
        // Keeps the last five hits; the screen position comes from the first live key on the road,
        // as in the began log.
        if (_touchBingoLogList.Count >= 5) _touchBingoLogList.RemoveAt(0);
        var screen_vec2 = Vector2.zero;

        for (var i = _keyIndex; i <= _showKeyIndex; i++)
        {
            var key = _keyEntitys[i];
            if (key.keyRoad.value == road)
            {
                screen_vec2 = RectTransformUtility.WorldToScreenPoint(GameObjectCache.MainCamera, key.position.value);
                break;
            }
        }

        var log = new TouchLog(
            fid,
            pos,
            road,
            t,
            screen_vec2
        );

        _touchBingoLogList.Add(log);
    }

    private void CheckTouchEvent()
    {
        foreach (var evt in _touchEventList)
        {
            // Stationary touches are ignored, and any phase not listed throws.
            switch (evt.Touch.phase)
            {
                case TouchPhase.Began:
                    HandleTouchDown(evt);
                    break;
                case TouchPhase.Moved:
                    HandleTouchMove(evt.Touch);
                    break;
                case TouchPhase.Stationary:
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    HandleTouchUp(evt.Touch);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    private void HandleTouchDown(TouchEx evt)
    {
        var bingoSth = false;
        // The first active live key in z order whose handler accepts the touch claims the finger,
        // and the scan stops there.
        for (int i = _keyIndex; i <= _showKeyIndex; i++)
        {
            KeyEntity key = _keyEntitys[i];

            if (key == null || !key.hasActive || !key.active.value)
            {
                continue;
            }

            BaseKey baseKey = _keyEntityToBaseKeys[key];
            if (baseKey == null)
            {
                continue;
            }

            if (baseKey.OnTouchDown(evt.Touch))
            {
                //记录 touch_bingo 参与判定的物体
                RecordTouchBingoLog(evt.Touch.fingerId, evt.Touch.position, evt.Road, evt.Timestamp);

                _touchIdToKeyDict[evt.Touch.fingerId] = key;
                TouchKeyChecker.RecordKeyPlayed(key.keyType.type);
                bingoSth = true;
                break;
            }
        }

        // A touch that no key claims but that falls inside the key panel band highlights its road,
        // and the road is remembered for that finger.
        if (bingoSth)
        {
            return;
        }

        // 检查是否点击上键盘，高亮按键动画
        if (evt.Touch.position.y >= _keyPanelVBoundary[0] && evt.Touch.position.y <= _keyPanelVBoundary[1])
        {
            int road = evt.Road;
            _touchIdToRoad[evt.Touch.fingerId] = road;
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, true);
        }
    }

    private void HandleTouchMove(Touch touch)
    {
        // A move goes to the claimed key while it is still active. Otherwise, inside the panel
        // band, the road is looked up again and the highlight moves when it changes. A recorded
        // road of 0 leaves the highlight as it is.
        KeyEntity key = null;
        _touchIdToKeyDict.TryGetValue(touch.fingerId, out key);
        if (key != null && key.hasActive && key.active.value)
        {
            _keyEntityToBaseKeys[key].OnTouchMove(touch);
        }
        else if (touch.position.y >= _keyPanelVBoundary[0] && touch.position.y <= _keyPanelVBoundary[1])
        {
            // 检查当前手指点击的按键上轨与之前点到的按键下轨是否有变化，并更新高亮的按键
            int road = TouchKeyChecker.FindTouchedRoad(touch.position, -1);
            int roadLast;
            _touchIdToRoad.TryGetValue(touch.fingerId, out roadLast);
            if (roadLast != 0 && roadLast != road)
            {
                _touchIdToRoad[touch.fingerId] = road;
                Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(roadLast, false);
                Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, true);
            }
        }
    }

    private void HandleTouchUp(Touch touch)
    {
        // 来自手指 UP 的取消高亮按键
        int road;
        // A missing entry reads as 0, so nothing is un-highlighted. The entry is set to 0 instead
        // of being removed.
        _touchIdToRoad.TryGetValue(touch.fingerId, out road);
        if (road > 0)
        {
            Signals.Get<KeyPanelTouchAnimSignal>().Dispatch(road, false);
        }

        _touchIdToRoad[touch.fingerId] = 0;

        KeyEntity key = null;
        _touchIdToKeyDict.TryGetValue(touch.fingerId, out key);
        // The key's OnTouchUp runs and the finger's mapping is removed only when the key is still
        // active.
        if (key == null || !key.hasActive || !key.active.value) return;

        _keyEntityToBaseKeys[key].OnTouchUp(touch);
        _touchIdToKeyDict.Remove(touch.fingerId);
    }
}
