/*
 * Drives a held note made of a head (key), a stretched line and an end point, laid out from the
 * entity's keyHeight. A touch down, or an autoplay call with a negative fingerId, starts the hold.
 * While held, Update moves the head forward by the main camera's advance each frame, shrinks the
 * line toward the end point, plays periodic effects, and records a combo for each item height
 * covered. The hold ends when the head passes the end point or on touch up, and _over then blocks
 * input and per-frame work until OnKeyRevival resets it. Before a hold, a key behind the perfect
 * line is pushed with the camera, scaled by Constants.KeyDecelerate, until _stopDelay runs out.
 */
using System;
using UnityEngine;
using Entitas;
using DG.Tweening;
using static Services;
using Sources.Mono;
using Sources.Mono.Utils;

public class LongKey : BaseKey, IEventListener,
                              IKeyRevivalListener,
                              IKeyMissListener,
                              IKeyDestroyedListener,
                              IKeyAutoPlayListener
{
    public GameObject key;
    public GameObject line;
    public GameObject point;

    /// <summary>
    /// Line length in local units at z scale 1; every line scale is divided by it, so a 120-unit
    /// hold gives z scale 2.
    /// </summary>
    private float lineLenght = 60f;

    private Contexts _contexts;
    private KeyEntity _entity;
    private GameObject _loopPointAnim;
    private bool _pressDown = false;
    private bool _finish = false;
    private bool _over = false;
    /// <summary>
    /// Counts held frames so the shock animation plays on every fifth one; _liziTime accumulates
    /// seconds for the particle burst.
    /// </summary>
    private int _animFrame = 0;
    private float _liziTime = 0;

    private ComboType _comboType;
    private float _touchBeginCameraPosZ;
    private int _comboTimes = 0;
    private bool _isAutoPlay = false;

    /// <summary>
    /// Seconds left during which an unheld key past the perfect line keeps being repositioned;
    /// OnKeyRevival restores it.
    /// </summary>
    private float _stopDelay = Constants.KeyStopDelay;
    private float _itemHeight = DesignResolution.ItemHeight;
    /// <summary>
    /// Camera z from the previous frame; Update and OnTouchDown both write it so each movement is a
    /// per-frame delta.
    /// </summary>
    private float _lastCameraPosZ;

    /// <summary>
    /// Must run before Update or any touch, since both read _contexts and _entity. Places the end
    /// point and the line origin at z = keyHeight and scales the line to match, e.g. keyHeight 300
    /// gives z scale 300 / 60 = 5.
    /// </summary>
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = entity as KeyEntity;

        Battle.MapKey(_entity, this);

        // Replaces the design default with the battle's item height, which sets how much held
        // travel each extra combo needs.
        _itemHeight = Battle.GetItemHeight();

        line.transform.localScale = new Vector3(1, 1, _entity.keyHeight.value / lineLenght);
        Vector3 point_pos = point.transform.localPosition;
        point_pos.z = _entity.keyHeight.value;
        point.transform.localPosition = point_pos;
        line.transform.localPosition = point_pos;
        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyMissListener(this);
        _entity.AddKeyDestroyedListener(this);

        // The autoplay listener is only subscribed in autoplay battles.
        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }

        // Debug-only: shows the hitTestUp and hitTestDown sprites, sized to the battle's hit-test
        // ranges.
        if (Constants.EnableKeyDebugging)
        {
            var hitTestUp = transform.Find("hitTestUp");
            hitTestUp.gameObject.SetActive(true);
            hitTestUp.GetComponent<SpriteRenderer>().size = new Vector2(180, Battle.GetKeyHitTestUp());

            var hitTestDown = transform.Find("hitTestDown");
            hitTestDown.gameObject.SetActive(true);
            hitTestDown.GetComponent<SpriteRenderer>().size = new Vector2(180, Battle.GetKeyHitTestDown());
        }
    }

    void Update()
    {
        // Once the hold has ended or been released, all per-frame work stops, including stop-delay
        // movement, until revival.
        if (_over)
        {
            return;
        }

        if (_pressDown)
        {
            // Moving the head by exactly the camera's advance keeps it fixed relative to the
            // camera while the line behind it shrinks; lineHeight is the remaining world distance
            // from the head to the line origin at the end point.
            var deltaDistance = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
            var key_pos = key.transform.position;
            key_pos.z += deltaDistance;
            key.transform.position = key_pos;
            var lineHeight = line.transform.position.z - key_pos.z;
            var lineScale = line.transform.localScale;
            lineScale.z = lineHeight / lineLenght;
            line.transform.localScale = lineScale;
            _animFrame++;
            // Timing is counted in frames, not seconds, so the shock rate depends on frame rate.
            if (_animFrame == 5)
            {
                PlayFrameAnim();
                _animFrame = 0;
            }
            _liziTime += Time.deltaTime;
            // Particle bursts play at most every 0.1 s of held time.
            if (_liziTime > 0.1)
            {
                AnimationPlayer.PlayBattleLiziAnim(key.transform.position, false);
                _liziTime = 0;
            }
            if (lineHeight >= 0)
            {
                // Travel is keyHeight minus the remaining head-to-point gap; e.g. keyHeight 300,
                // gap 130 and item height 100 give ceil(170 / 100) = 2. A combo is recorded each
                // time this count changes. Because of the ceiling, the first combo comes as soon
                // as travel is positive, and OnTouchDown itself records none.
                var deltaHeight = point.transform.position.z - key.transform.position.z;
                deltaHeight = _entity.keyHeight.value - deltaHeight;
                var times = (int)Math.Ceiling(deltaHeight / _itemHeight);
                if (times > 0 && times != _comboTimes)
                {
                    _comboTimes = times;
                    TouchKeyChecker.RecordCombo(_comboType);
                }
            }
            // The head has passed the end point, so all three parts are hidden and the hold is
            // finished.
            if (lineHeight < 0)
            {
                key.SetActive(false);
                line.SetActive(false);
                point.SetActive(false);
                if (!_finish)
                {
                    _finish = true;
                    _over = true;
                    _pressDown = false;
                    PlayAnimEnd();
                }

                // 分支自动演奏
                if (_isAutoPlay)
                {
                    if (_loopPointAnim)
                    {
                        ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                        _loopPointAnim = null;
                    }
                    AnimationPlayer.ChangeLoopTrackAnimFadeOut(_entity.keyRoad.value);
                    SetAlpha(true);
                    _finish = true;
                    _over = true;
                    _pressDown = false;
                    PlayAnimEnd();
                }
            }
        }
        else
        {
            // Not held: once the head is behind the perfect line, the key root is shifted by the
            // camera delta times KeyDecelerate. The new position goes through the entity's
            // ReplacePosition rather than straight to the transform.
            var point_z = TransformUtils.GetPerfectLineWorldPosZ();
            if (_stopDelay > 0 && key.transform.position.z - point_z < 0)
            {
                _stopDelay -= Time.deltaTime;
                var cameraDeltaZ = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
                Vector3 new_pos = transform.position;
                new_pos.z += cameraDeltaZ * Constants.KeyDecelerate;
                _entity.ReplacePosition(new_pos);
            }
        }
        // Not updated once _over is set, because Update returns early.
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    /// <summary>
    /// Returns true when this key takes the touch. A negative fingerId marks the synthetic autoplay
    /// touch, which skips hit testing, scores PERFECT, and is let through even while the key is
    /// held. A real touch on an already held autoplay key returns true without restarting the hold.
    /// </summary>
    public override bool OnTouchDown(Touch touch)
    {
        if (_over)
        {
            return false;
        }
        if (_pressDown && !_isAutoPlay)
        {
            return false;
        }

        if (touch.fingerId < 0)
        {
            _comboType = ComboType.PERFECT;
        }
        else
        {
            _comboType = TouchKeyChecker.GetComboType(this.key.transform.position, touch.position);
            if (_comboType == ComboType.NONE)
            {
                return false;
            }
            if (_pressDown)
            {
                return true;
            }
        }

        // Both camera marks start at the touch moment, so the first held frame's delta is measured
        // from here.
        _touchBeginCameraPosZ = _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
        _pressDown = true;
        PlayAnimStart();
        DeviceUtils.doVibrate(1);
        _entity.AddKeyTouched(true);
        return true;
    }

    public override void OnTouchMove(Touch touch)
    {
    }

    /// <summary>
    /// Releasing early ends the hold in place: the head stays where it is because Update now
    /// returns early, the loop point animation goes back to the pool, and the track loop fades out.
    /// No end point animation is played.
    /// </summary>
    public override void OnTouchUp(Touch touch)
    {
        if (!_pressDown)
        {
            return;
        }
        _over = true;
        _pressDown = false;
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        AnimationPlayer.ChangeLoopTrackAnimFadeOut(_entity.keyRoad.value);
        SetAlpha(true);
    }

    private void PlayAnimStart()
    {
        // The instance is kept so PlayAnimEnd can reuse it, or release paths can return it to the
        // pool.
        _loopPointAnim = AnimationPlayer.PlayLoopPointAnim(key.transform.position, KeyType.LONG);
        AnimationPlayer.PlayLoopTrackAnim(_entity.keyRoad.value);
        AnimationPlayer.PlayBattleLiziAnim(key.transform.position, false);
    }

    private void PlayAnimEnd()
    {
        // 优先用点播环的实例(底衬会上飘)
        if (_loopPointAnim)
        {
            // Hands the looping instance to PlayPointAnim and drops the reference, so this key no
            // longer recycles it.
            AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.LONG, _loopPointAnim);
            _loopPointAnim = null;
        }
        AnimationPlayer.ChangeLoopTrackAnimFadeOut(_entity.keyRoad.value);
        AnimationPlayer.PlayBattleLiziAnim(key.transform.position, false);
    }

    private void PlayFrameAnim()
    {
        AnimationPlayer.PlayShockAnim(KeyType.LONG);
    }

    void OnDestroy()
    {
        // Nulling the field after recycling keeps OnDisable, OnApplicationPause and OnDestroy from
        // returning the same instance twice.
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only on flagged revivals and clears the flag.
        if (!entity.isKeyRevival)
        {
            return;
        }

        entity.isKeyRevival = false;
        _over = false;
        _pressDown = false;
        _stopDelay = Constants.KeyStopDelay;
        var pos = this.transform.position;
        // The head goes back to the key root and the line is rescaled to the full distance from
        // the root to the end point.
        var lineHeight = line.transform.position.z - pos.z;
        var lineScale = line.transform.localScale;
        lineScale.z = lineHeight / lineLenght;
        line.transform.localScale = lineScale;
        key.transform.position = pos;
        SetAlpha(false);
    }

    public void OnKeyMiss(KeyEntity entity)
    {
        SetAlpha(true);
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // pauseStatus is not checked, so this runs both when the app goes to the background and
        // when it returns.
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }

        // 无论按压下或没按压下或直接被平行线碾过, 退后台时, 长键环需要强行还位
        AnimationPlayer.ChangeLoopTrackAnimFadeOut(_entity.keyRoad.value);

        // 按下时退后台, 隐藏物体. 不按压下时隐藏, 可能会出现演出问题.
        if (_pressDown)
        {
            this.gameObject.SetActive(false);
        }

    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        // The flag is set first so OnTouchDown accepts the synthetic touch; fingerId -1 scores
        // PERFECT without hit testing.
        _isAutoPlay = true;
        OnTouchDown(new Touch { fingerId = -1 });
    }

    private void OnDisable()
    {
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    private void SetAlpha(bool alpha)
    {
    }

}
