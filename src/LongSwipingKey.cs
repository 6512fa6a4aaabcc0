/*
 * Drives a sliding note drawn as a row of star copies, laid along a diagonal from the key root
 * whose width and height come from longSwipingKeyInfo. A touch on the template star starts the
 * slide and records one combo. Each OnTouchMove then clears stars strictly in order, hiding the
 * next one once the finger nears it and playing star and track effects. The slide ends when every
 * star is cleared or the finger lifts. While held, Update records another combo per item height
 * the camera has moved since touch-down, and in autoplay feeds synthetic moves that clear stars as
 * they pass the perfect line. An unheld key behind the perfect line is pushed with the camera,
 * scaled by KeyDecelerate, until _stopDelay runs out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Entitas;
using static Services;
using Sources.Mono;
using Sources.Mono.Utils;

public class LongSwipingKey : BaseKey, IKeyRevivalListener,
                                       IEventListener,
                                       IKeyDestroyedListener,
                                       IKeyAutoPlayListener
{
    public GameObject star;

    private Contexts _contexts;
    private KeyEntity _entity;
    private List<GameObject> _starsList;
    /// <summary>
    /// Subtracted from the info height before the star path is laid out.
    /// </summary>
    private float _keyHeight = 176;
    private float _itemHeight = DesignResolution.ItemHeight;
    /// <summary>
    /// Roads whose track animation has already played; entries are never removed, so each road
    /// lights at most once.
    /// </summary>
    private Dictionary<int, bool> _trackMap = new Dictionary<int, bool>();
    private float _stopDelay = Constants.KeyStopDelay;
    private float _lastStarX;
    /// <summary>
    /// Star effects are throttled: a new one plays only if its screen x is more than a twelfth of
    /// the screen width from the last one played, which starts at 0.
    /// </summary>
    private readonly float _usefulDis = Screen.width / 12f;
    private bool _pressDown;
    private bool _over;
    private ComboType _comboType;
    private float _touchBeginCameraPosZ;
    private int _comboTimes = 0;
    private bool _isAutoPlay = false;

    private float _lastCameraPosZ;
    /// <summary>
    /// Index of the next star still to clear; every star before it is hidden.
    /// </summary>
    private int _handleIndex = 0;
    private Camera _mainCamera;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _mainCamera = Camera.main;
        _contexts = contexts;
        _entity = entity as KeyEntity;
        _starsList = new List<GameObject>();

        Battle.MapKey(_entity, this);

        _itemHeight = Battle.GetItemHeight();

        float width = _entity.longSwipingKeyInfo.width;
        float height = _entity.longSwipingKeyInfo.height - _keyHeight;
        float lenght = Mathf.Sqrt(width * width + height * height);
        // Splits the diagonal into steps of about 200 units, rounding the count to nearest, then
        // spreads the length evenly. Example: width 300 and height 576 − 176 = 400 give length
        // 500; 500 / 200 = 2 with remainder 100, which is not above 100, so there are 2 steps of
        // 250 and 3 stars.
        int stepLen = 200;
        int stepCount = (int)(lenght / stepLen);
        stepCount = ((int)lenght % stepLen) > stepLen / 2 ? stepCount + 1 : stepCount;
        stepLen = (int)(lenght / stepCount);
        // 向量分解
        float angle = Mathf.Atan(height / width);
        var xDelta = (float)(stepLen * Math.Cos(angle));
        var yDelta = (float)(stepLen * Math.Sin(angle));
        // 反向
        if (_entity.longSwipingKeyInfo.isLeft)
        {
            xDelta *= -1;
        }

        // Star i sits i steps from the root, so the first one is on the root. The template star is
        // hidden afterwards but still serves as the hit target in OnTouchDown and the anchor for
        // the stop-delay check in Update.
        for (int i = 0; i <= stepCount; ++i)
        {
            GameObject newStar = Instantiate(star, transform);
            Vector3 newStarPos;
            newStarPos = transform.position;
            newStarPos.x += xDelta * i;
            newStarPos.z += yDelta * i;
            newStar.transform.position = newStarPos;
            _starsList.Add(newStar);
        }
        star.SetActive(false);

        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyDestroyedListener(this);

        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }
    }

    public override bool OnTouchDown(Touch touch)
    {
        if (_pressDown && !_isAutoPlay)
        {
            return false;
        }
        if (_over)
        {
            return false;
        }

        if (touch.fingerId < 0)
        {
            _comboType = ComboType.PERFECT;
        }
        else
        {
            _comboType = TouchKeyChecker.GetComboType(this.star.transform.position, touch.position);
            if (_comboType == ComboType.NONE)
            {
                return false;
            }
            if (_pressDown)
            {
                return true;
            }
        }

        // Base for Update's combo count.
        _touchBeginCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
        PlayTraceAnim(_entity.keyRoad.value);
        _pressDown = true;
        PlayStarAnim(star.transform.position);
        DeviceUtils.doVibrate(1);
        _entity.AddKeyTouched(true);
        TouchKeyChecker.RecordCombo(_comboType);
        return true;
    }

    public override void OnTouchMove(Touch touch)
    {
        if (!_pressDown)
        {
            return;
        }

        // Only the next uncleared star is tested, so at most one star clears per move event.
        if (_handleIndex < _starsList.Count)
        {
            var star = _starsList[_handleIndex];
            // worldPos->screenPos-new screenPos-newWorldPos
            // 有改变y的screenPos, 再映射回世界坐标, x相同
            var starWorldPos = star.transform.position;
            var starScreenPos = _mainCamera.WorldToScreenPoint(starWorldPos);
            starScreenPos = new Vector3(touch.position.x, touch.position.y, starScreenPos.z);
            var touchWorldPos = _mainCamera.ScreenToWorldPoint(starScreenPos);

            float xDis = Mathf.Abs(touchWorldPos.x - starWorldPos.x);
            // deltaDis < 100f 是屏幕上距离约80px, 忽略
            // deltaDis < 250f 分支自动演奏, 音符靠近完美线250距离内
            float zDis = Mathf.Abs(touchWorldPos.z - starWorldPos.z);
            bool checkDis = xDis < 100f && zDis < 250f;
            // Lets autoplay clear a star once its z is behind the camera z plus the perfect line
            // distance, whatever the touch position.
            bool checkSpeed = _isAutoPlay && star.transform.position.z < _contexts.battle.mainCameraEntity.position.value.z + TransformUtils.GetPerfectLineDis();
            if (checkDis || checkSpeed)
            {
                ++_handleIndex;
                star.SetActive(false);
                PlayStarAnim(star.transform.position);
                // 图标的星星从-960起, 每个宽176, 向右偏移1/2
                int road = (((int)((starWorldPos.x + DesignResolution.Width / 2f) / (DesignResolution.Width / 4f))) + 1);
                PlayTraceAnim(road);
                DeviceUtils.doVibrate(1);
            }
        }
        // Clearing the last star finishes the slide without a touch up; from then on Update
        // returns early.
        if (_handleIndex == _starsList.Count)
        {
            _pressDown = false;
            _over = true;
        }
    }

    /// <summary>
    /// Lifting the finger ends the slide, leaving any uncleared stars visible and unscored.
    /// </summary>
    public override void OnTouchUp(Touch touch)
    {
        if (!_pressDown)
        {
            return;
        }

        _pressDown = false;
        _over = true;
        SetAlpha(true);
    }

    public void PlayStarAnim(Vector3 position)
    {
        // Converted to screen space first because the throttle distance is in screen pixels.
        var pos = _mainCamera.WorldToScreenPoint(position);
        if (Math.Abs(pos.x - _lastStarX) > _usefulDis)
        {
            AnimationPlayer.PlayStarAnim(pos);
            _lastStarX = pos.x;
        }
    }


    public void PlayTraceAnim(int road)
    {
        if (!_trackMap.ContainsKey(road))
        {
            AnimationPlayer.PlayTrackAnim(road, KeyType.LONG_SWIPING);
            _trackMap[road] = true;
        }
    }

    void Update()
    {
        if (_over)
        {
            return;
        }

        if (_pressDown)
        {
            // 模拟touch更新手指划过
            if (_isAutoPlay)
            {
                Touch fakeTouch = new Touch();
                // The fingerId is −keyIndex − 1, which is negative for any non-negative index.
                fakeTouch.fingerId = -_entity.keyIndex.value - 1;
                this.OnTouchMove(fakeTouch);
            }

            // The count is the floor of camera travel over item height; e.g. travel 250 with item
            // height 100 gives 2, recording once at 1 and again at 2, on top of the combo from
            // OnTouchDown.
            var deltaHeight = _contexts.battle.mainCameraEntity.position.value.z - _touchBeginCameraPosZ;
            var times = Mathf.FloorToInt(deltaHeight / _itemHeight);
            if (times > 0 && times != _comboTimes)
            {
                Debug.Log($"deltaHeight={deltaHeight}, times={times}, comboTyp={_comboType}");
                _comboTimes = times;
                TouchKeyChecker.RecordCombo(_comboType);
            }
        }
        else
        {
            var point_z = TransformUtils.GetPerfectLineWorldPosZ();
            // The template star's z stands in for the key's position in the stop-delay test.
            if (_stopDelay > 0 && star.transform.position.z - point_z < 0)
            {
                _stopDelay -= Time.deltaTime;
                var cameraDeltaZ = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
                Vector3 new_pos = transform.position;
                new_pos.z += cameraDeltaZ * Constants.KeyDecelerate;
                _entity.ReplacePosition(new_pos);
            }
        }
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        _isAutoPlay = true;
        OnTouchDown(new Touch { fingerId = -1 });
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only on flagged revivals: shows every star again and restores the stop delay.
        if (!entity.isKeyRevival)
        {
            return;
        }

        entity.isKeyRevival = false;
        _over = false;
        _pressDown = false;
        _stopDelay = Constants.KeyStopDelay;
        foreach (var star in _starsList)
        {
            star.SetActive(true);
        }
        SetAlpha(false);
    }

    void SetAlpha(bool alpha)
    {
    }

}
