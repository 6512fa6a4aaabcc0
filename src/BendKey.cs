/*
 * Plays a note made of a chain of points joined by line segments, which the player holds and
 * follows across lanes. RegisterListeners builds the chain once from the entity's key list and
 * subscribes to entity events. OnTouchDown starts the hold, and each Update then calls UpdateLine
 * to slide the head object along the current segment by the camera's forward movement, consuming
 * segments in order. The hold ends when the finger lifts, drifts too far sideways, or the last
 * segment is used up, and each of these paths sets _over so Update stops. The looping head effect
 * in _loopPointAnim is shared state that these exits either return to the object pool or hand to
 * the closing point animation.
 */
using Entitas;
using System;
using System.Collections.Generic;
using Sources.Mono;
using Sources.Mono.Utils;
using UnityEngine;

public class BendKey: BaseKey, IEventListener, IKeyRevivalListener, IKeyMissListener, IKeyDestroyedListener, IKeyAutoPlayListener
{
    public GameObject key;
    public GameObject line;
    public GameObject point;

    private Contexts _contexts;
    private KeyEntity _entity;
    /// <summary>
    /// CreateLine divides each segment's length by this to get the line's z scale, so the line
    /// template is taken to span this many units at scale 1.
    /// </summary>
    private float _lineLenght = 39f ;
    private GameObject _loopPointAnim;
    private bool _pressDown;
    private float _oriCameraPosZ;
    /// <summary>
    /// Seconds of slowdown left once the unheld head has passed the perfect line; Update counts it
    /// down by Time.deltaTime and a revival restores it.
    /// </summary>
    private float _stopDelay = Constants.KeyStopDelay ;
    /// <summary>
    /// Index in _keyBodys of the segment the head is travelling; its end point is at _handleIndex +
    /// 1, and the index advances by 2 per consumed segment.
    /// </summary>
    private int _handleIndex;
    /// <summary>
    /// Set when the hold ends by release, drift or completion; Update and OnTouchDown then do
    /// nothing, and only a revival clears it.
    /// </summary>
    private bool _over;
    private int _animFrame;
    //判断是否重新刷新了特效轨道
    private int _lastRoad;
    private ComboType _comboType;
    /// <summary>
    /// Alternates line, point, line, point, so even indices are segments and odd indices are the
    /// end points of the segment before them.
    /// </summary>
    private List<GameObject> _keyBodys = new List<GameObject>();
    private float _itemHeight = DesignResolution.ItemHeight;
    private float _touchTime;
    private float _touchBeginCameraPosZ;
    /// <summary>
    /// Last combo count recorded for this hold, so each new item-height span of progress records a
    /// combo once.
    /// </summary>
    private int _comboTimes;
    private bool _isAutoPlay;
    /// <summary>
    /// Camera z at the previous Update; the difference to the current camera z is the per-frame
    /// distance that UpdateLine and the slowdown use.
    /// </summary>
    private float _lastCameraPosZ;
    /// <summary>
    /// Last finger screen position, compared with the head's screen position to detect sideways
    /// drift.
    /// </summary>
    private Vector2 _touchPos;
    private float _keyHeight;
    private Camera _mainCamera;

    /// <summary>
    /// The first model moves this object itself and renames key; each later point becomes a child
    /// at an offset from that first point, because oldPos is only set at i == 0, while oldKey moves
    /// on so each line joins two consecutive points.
    /// </summary>
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _mainCamera = Camera.main;
        _itemHeight = Services.Battle.GetItemHeight();
        _contexts = contexts;
        _entity = (KeyEntity)entity;
        Services.Battle.MapKey(_entity, this);
        _keyHeight = _entity.keyHeight.value;
        // Lane centres sit at the odd eighths of the design width: with a width of 800, paths is
        // -300, -100, 100, 300, so model.road must be 0 to 3.
        float unit = DesignResolution.Width / 8f;
        float xLeft = -DesignResolution.Width / 2f;
        float yBottom = -Screen.height / 2f;
        float[] paths = new float[] { xLeft + unit, xLeft + unit * 3 , xLeft + unit * 5 , xLeft + unit * 7 };
        List<KeyModel> models = _entity.bendKey.keyList;
        float speed = _entity.bendKey.speed;
        Vector3 oldPos = new Vector3();
        GameObject oldKey = null;
        for (int i = 0; i < models.Count; i++)
        {
            KeyModel model = models[i];
            float x = paths[model.road];
            // A model's time times the note speed gives its z distance up from the screen bottom.
            float z = model.time * speed;
            Vector3 pos = new Vector3(x, 0, yBottom + z);
            if (i == 0)
            {
                transform.localPosition = pos;
                oldPos = pos;
                oldKey = key;
                key.name = "Point";
            }
            else
            {
                Vector3 localPos = pos - oldPos;
                GameObject newPoint = Instantiate(point, localPos , Quaternion.identity );
                newPoint.name = "Point";
                newPoint.transform.SetParent(transform);
                newPoint.transform.localPosition = localPos;
                GameObject newLine = CreateLine( oldKey, newPoint);
                oldKey = newPoint;
                _keyBodys.Add(newLine);
                _keyBodys.Add(newPoint);
            }
        }
        // Hiding the templates only after the loop keeps every clone active, since Instantiate
        // copies the source's active state.
        _animFrame = 0;
        line.SetActive(false);
        point.SetActive(false);
        _entity.AddKeyDestroyedListener(this);
        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyMissListener(this);
        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }
    }

    /// <summary>
    /// Worked example: points 30 apart in z and 40 in x give m = 50, a z scale of 50 / 39 ≈ 1.28
    /// and acos(0.6) ≈ 53.13 degrees of turn.
    /// </summary>
    private GameObject CreateLine(GameObject p1, GameObject p2)
    {
        GameObject newLine = Instantiate(line, new Vector3(), Quaternion.identity);
        newLine.name = "Line";
        newLine.transform.SetParent(transform);
        float dz = p2.transform.localPosition.z - p1.transform.localPosition.z;
        Vector3 v1 = p1.transform.position;
        Vector3 v2 = p2.transform.position;
        float dx = Mathf.Abs(v1.x - v2.x);
        float m = Mathf.Sqrt(dz * dz + dx * dx);
        newLine.transform.localScale = new Vector3(1, 1, m / _lineLenght);
        newLine.transform.position = v2;
        // 57.29578 converts radians to degrees; the sign flips when the earlier point lies to the
        // right, so the line turns the other way.
        float degree = Mathf.Acos(dz / m) * 57.29578f;
        if (v1.x > v2.x)
        {
            degree *= -1;
        }
        newLine.transform.Rotate(0, degree, 0);
        return newLine;
    }

    public override bool OnTouchDown(Touch touch)
    {
        // Returns false to decline the touch when the note is finished, already held by a real
        // finger, or missed.
        if (_over)
        {
            return false;
        }
        // In auto-play a held note still takes touches: a real finger that hits returns true
        // without restarting, while another synthetic touch re-runs the setup below.
        if (_pressDown && !_isAutoPlay)
        {
            return false;
        }
        // A negative fingerId marks the synthetic touch from OnKeyAutoPlay, scored perfect with no
        // position check.
        if (touch.fingerId < 0)
        {
            _comboType = ComboType.PERFECT;
        }
        else
        {
            _comboType = TouchKeyChecker.GetComboType(key.transform.position, touch.position);
            if (_comboType == ComboType.NONE)
            {
                return false;
            }
            if (_pressDown)
            {
                return true;
            }
            _touchPos = touch.position;
        }
        
        _pressDown = true;
        // Snapshot of camera z so the first UpdateLine delta is measured from the moment of the
        // press.
        _oriCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
        _lastCameraPosZ = _oriCameraPosZ ;
        _touchBeginCameraPosZ = _oriCameraPosZ;
        PlayAnim(transform);
        DeviceUtils.doVibrate(HapticFeedbackType.Light);
        _entity.AddKeyTouched(true);
        return true;
    }

    public override void OnTouchMove(Touch touch)
    {
        _touchPos = touch.position;
    }

    public override void OnTouchUp(Touch touch)
    {
        // Lifting the finger ends the note for good unless revived, even if segments remain.
        if (!_pressDown)
        {
            return;
        }
        _pressDown = false;
        _over = true;
        // A Unity object tests false here once destroyed, so an already recycled effect is not
        // recycled twice.
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        AnimationPlayer.ChangeBendTrackAnimFadeOut(_lastRoad);
        SetAlpha(true);
    }

    private void UpdateLine()
    {
        // Camera z advance since the previous frame, which is how far the head moves this frame.
        float deltaCamnraZ = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
        bool isMoveMax = false;
        if (_handleIndex < _keyBodys.Count)
        {
            GameObject lineObj = _keyBodys[_handleIndex];
            GameObject pointObj = _keyBodys[_handleIndex + 1];
            Vector3 p1 = pointObj.transform.position;
            Vector3 p0 = key.transform.position;
            // Taken while the next point is still beyond where the head would land this frame.
            if(p1.z > p0.z + deltaCamnraZ)
            {
                float x = p0.x;
                float z = p0.z;
                // Moves the head along the segment in proportion: from (0, 0) towards (50, 100)
                // with a delta of 10, x becomes 5 and z becomes 10.
                x = p0.x - (p1.x - p0.x) * deltaCamnraZ / (p0.z - p1.z);
                z = p0.z + deltaCamnraZ;
                Vector3 lineScale = lineObj.transform.localScale;
                // Shrinks the segment by the fraction just consumed: in that example its z scale
                // is multiplied by 0.9.
                lineScale.z = lineScale.z * (1 - deltaCamnraZ / (p1.z - p0.z));
                lineObj.transform.localScale = lineScale;
                p0.x = x;
                p0.z = z;
            }
            else
            {
                // Reaching or passing the point snaps the head to it, dropping any overshoot,
                // hides the used segment and point and moves on to the next pair.
                _handleIndex += 2;
                p0 = p1;
                pointObj.SetActive(false);
                lineObj.SetActive(false);
                DeviceUtils.doVibrate(HapticFeedbackType.Light);
            }
            var touchPos = _mainCamera.WorldToScreenPoint(p0);
            // Drift is measured in screen pixels and only horizontally; auto-play skips it.
            if (!_isAutoPlay && Mathf.Abs(_touchPos.x - touchPos.x) > MAX_DIST)
            {
                isMoveMax = true;
            }
            key.transform.position = p0;
            if (!object.Equals(_loopPointAnim, null))
            {
                AnimationPlayer.MoveLoopPointAnim(key.transform.position, _loopPointAnim);
            }
            
            PlayTrackAnim(key.transform);
        }
        else
        {
            // All segments are consumed, so the note completes and the head is hidden.
            PlayAnimEnd(key.transform);
            key.SetActive(false);
            _pressDown = false;
            _over = true;
            if (_loopPointAnim)
            {
                ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                _loopPointAnim = null;
            }
        }
        // Drifting too far ends the hold the same way a release does.
        if (isMoveMax)
        {
            _pressDown = false;
            _over = true;
            SetAlpha(true);
            if (_loopPointAnim)
            {
                ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                _loopPointAnim = null;
            }
            AnimationPlayer.ChangeBendTrackAnimFadeOut(_lastRoad);
        }
    }

    /// <summary>
    /// Computed once from Screen.width when the type initialises: three eighths of the width, e.g.
    /// 405 pixels on a 1080-pixel-wide screen.
    /// </summary>
    private static float MAX_DIST = Screen.width / 8f * 3f;
    /// <summary>
    /// 播放特效
    /// </summary>
    private void PlayAnim(Transform t)
    {
        // The first press starts the looping head effect; a repeated press while one exists plays
        // a one-shot point effect instead.
        if (!_loopPointAnim)
        {
            GameObject anim = AnimationPlayer.PlayLoopPointAnim(key.transform.position, KeyType.BEND_KEY_HEADER);
            _loopPointAnim = anim;
        }
        else
        {
            AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.BEND_KEY_HEADER);
        }
        PlayTrackAnim(key.transform);
    }

    private void PlayAnimEnd(Transform t)
    {
        if (_loopPointAnim)
        {
            // The loop effect is handed over and the field cleared, so no later path recycles it.
            AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.BEND_KEY_HEADER, _loopPointAnim);
            _loopPointAnim = null;
        }
        AnimationPlayer.ChangeBendTrackAnimFadeOut(_lastRoad);
    }

    private void PlayTrackAnim(Transform t)
    {
        // Maps world x to a 1-based lane of a quarter design width each: with a width of 800, x =
        // -300 gives lane 1 and x = 100 gives lane 3.
        int road = (int) ((t.position.x + DesignResolution.Width / 2) / (DesignResolution.Width / 4)) + 1;
        // Effects switch only when the head crosses into another lane.
        if (_lastRoad == road)
        {
            return;
        }
        AnimationPlayer.ChangeBendTrackAnimFadeOut(_lastRoad);
        AnimationPlayer.PlayLoopBendTrackAnim(road);
        _lastRoad = road;
    }

    

    private void PlayFrameAnim()//单帧动画
    {
        AnimationPlayer.PlayShockAnim(KeyType.BEND_KEY_HEADER);
    }

    private void Update()
    {
        if (_over)
        {
            return;
        }
        if (_pressDown)
        {
            if (_isAutoPlay)
            {
                UpdateLine();
            }
            else
            {
                UpdateLine();
            }
            // A shock effect plays on every fifth held frame.
            _animFrame++;
            if (_animFrame == 5)
            {
                PlayFrameAnim();
                _animFrame = 0;
            }
            // distZ is the head's distance to the final point. With keyHeight 300 and item height
            // 100, distZ 250 covers 50 and gives c = 1, distZ 150 gives c = 2, and each change
            // records one combo.
            float distZ = _keyBodys[_keyBodys.Count - 1].transform.position.z - key.transform.position.z;
            if (distZ > 0)
            {
                distZ = _entity.keyHeight.value - distZ;
                var c = (int)(Math.Ceiling(distZ / _itemHeight));
                if (c > 0 && c != _comboTimes)
                {
                    _comboTimes = c;
                    TouchKeyChecker.RecordCombo(_comboType);
                }
            }
        }
        else
        {
            float perfectLinePosZ = TransformUtils.GetPerfectLineWorldPosZ();
            // An unheld head that passed the perfect line keeps moving at a slower rate until
            // _stopDelay runs out.
            if (_stopDelay > 0 && key.transform.position.z - perfectLinePosZ < 0)
            {
                _stopDelay -= Time.deltaTime;
                Vector3 pos = transform.position;
                pos.z += (_contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ) * Constants.KeyDecelerate;

                _entity.ReplacePosition(pos);
            }
        }
        // Updated every frame that is not over, so camera deltas stay per-frame.
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    private void OnDestroy()
    {
        if (_loopPointAnim )
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only when the entity's revival flag is set, and clears it so the revival is handled
        // once.
        if (!entity.isKeyRevival)
        {
            return;
        }
        entity.isKeyRevival = false;
        _over = false;
        _pressDown = false;
        _stopDelay = Constants.KeyStopDelay;
        SetAlpha(false);
    }

    public void OnKeyMiss(KeyEntity entity)
    {
        // A miss recycles the loop effect but leaves _over and _pressDown unchanged.
        SetAlpha(true);
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        // A held note is deactivated on pause, which also fires OnDisable.
        if (_pressDown)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        // Marks auto-play first so OnTouchDown's held-state checks let later synthetic touches
        // through.
        _isAutoPlay = true;
        Touch t = new Touch();
        t.fingerId = -1;
        OnTouchDown(t);
    }

    void OnDisable()
    {
        if (_loopPointAnim )
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    private void SetAlpha(bool alpha)
    {
    }
}
