/*
 * Drives a flick note. A touch on the key starts it; then the first horizontal move of more than
 * 10 pixels, in the direction set by singleSwipingKeyDirect, slides the key and its looping point
 * animation 200 local units sideways over 0.05 s. When that tween finishes, AfterMove ends the
 * note, hides the key, records the combo, and plays effects on the neighbouring road. While
 * pressed, Update feeds autoplay moves, recycles the looping animation after a frame countdown,
 * and after _actionDelay seconds either carries a still-tweening key with the camera or, if no
 * swipe happened, recycles the animation and stops.
 */
using UnityEngine;
using DG.Tweening;
using Entitas;
using static Services;
using Sources.Mono.Utils;

public class SingleSwipingKey : BaseKey, IEventListener,
                                         IKeyRevivalListener,
                                         IKeyDestroyedListener,
                                         IKeyAutoPlayListener
{
    public GameObject key;
    public GameObject arrow;

    private Contexts _contexts;
    private KeyEntity _entity;

    private float _stopDelay = Constants.KeyStopDelay;
    /// <summary>
    /// Seconds of holding after which Update stops waiting for a swipe; it counts down only while
    /// pressed.
    /// </summary>
    private float _actionDelay = 0.2f;

    private GameObject _loopPointAnim;
    private bool _pressDown = false;
    private int _animFrame;
    private ComboType _comboType;
    private bool _isAutoPlay = false;

    /// <summary>
    /// The touch-down point; swipe distance is measured from here, not from the previous move.
    /// </summary>
    private Vector2 _lastTouchPos;

    /// <summary>
    /// Set once the slide tween starts, so the swipe fires only once and stop-delay movement is
    /// skipped from then on.
    /// </summary>
    private bool _isMoving = false;
    private float _lastCameraPosZ;
    private Vector3 _oriPosition;
    private bool _over;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = entity as KeyEntity;

        Battle.MapKey(_entity, this);

        // A false direction flag turns the arrow 180 degrees about y.
        if (!_entity.singleSwipingKeyDirect.value)
        {
            var localEulerAngles = arrow.transform.localEulerAngles;
            localEulerAngles.y -= 180;
            arrow.transform.localEulerAngles = localEulerAngles;
        }

        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyDestroyedListener(this);

        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }
    }

    void Start()
    {
        this._oriPosition = this.transform.position;
    }

    public override bool OnTouchDown(Touch touch)
    {
        if (_pressDown)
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
            _comboType = TouchKeyChecker.GetComboType(this.key.transform.position, touch.position);
            if (_comboType == ComboType.NONE)
            {
                return false;
            }
            // Stored only for real touches, because OnTouchMove skips the distance test when
            // _isAutoPlay is set.
            _lastTouchPos = touch.position;
        }

        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
        AnimationPlayer.PlayTrackAnim(_entity.keyRoad.value, KeyType.SINGLE_SWIPING);
        _loopPointAnim = AnimationPlayer.PlayLoopPointAnim(key.transform.position, KeyType.SINGLE_SWIPING);
        DeviceUtils.doVibrate(1);
        _pressDown = true;
        // Frames left before Update recycles the looping animation if no swipe has reused it.
        _animFrame = 10;

        _entity.AddKeyTouched(true);
        return true;
    }

    public override void OnTouchMove(Touch touch)
    {
        if (!_pressDown)
        {
            return;
        }

        if (!_isMoving)
        {
            // Example: with the flag true, moving from x 400 to 415 is a delta of 15 > 10 and
            // triggers; with the flag false the delta must be below −10.
            const int DirectMinLen = 10;
            bool keyDirect = _entity.singleSwipingKeyDirect.value;
            bool touchLeft = keyDirect && (touch.position.x - _lastTouchPos.x) > DirectMinLen;
            bool touchRight = (!keyDirect) && (touch.position.x - _lastTouchPos.x) < (-DirectMinLen);
            if (_isAutoPlay || touchLeft || touchRight)
            {
                arrow.SetActive(false);

                // Calculate delta vector
                int greatOne = touchLeft ? 1 : -1;
                if (_isAutoPlay)
                {
                    greatOne = _entity.singleSwipingKeyDirect.value ? 1 : -1;
                }
                Vector3 destPos = key.transform.localPosition + new Vector3(greatOne * 200, 0, 0);

                // Animation with proper speed
                key.transform.DOLocalMove(destPos, 0.05f).OnComplete(AfterMove);
                if (_loopPointAnim != null)
                {
                    Vector3 loopPointAnimDestPosition = _loopPointAnim.transform.localPosition + new Vector3(greatOne * 200, 0, 0);
                    _loopPointAnim.transform.DOLocalMove(loopPointAnimDestPosition, 0.05f);
                }
                _isMoving = true;
            }
        }
    }

    void AfterMove()
    {
        _over = true;
        _pressDown = false;

        key.SetActive(false);
        // Replace rather than Add, since OnTouchDown already added KeyTouched to the entity.
        _entity.ReplaceKeyTouched(true);
        TouchKeyChecker.RecordCombo(_comboType);

        PlayAnim();
    }

    public override void OnTouchUp(Touch touch)
    {
        if (!_pressDown)
        {
            return;
        }
        // Releasing only returns the looping animation to the pool; _pressDown stays set.
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    void PlayAnim()
    {
        // The flick lands on the neighbouring road: road 2 becomes 3 when the flag is true and 1
        // otherwise.
        var road = _entity.keyRoad.value;
        if (_entity.singleSwipingKeyDirect.value)
        {
            road += 1;
        }
        else
        {
            road -= 1;
        }

        AnimationPlayer.PlayShockAnim(KeyType.SINGLE_SWIPING);
        AnimationPlayer.PlayTrackAnim(road, KeyType.SINGLE_SWIPING);
        if (_loopPointAnim)
        {
            // A surviving looping instance is handed to PlayPointAnim and is no longer owned here.
            AnimationPlayer.PlayBattleLiziAnim(_loopPointAnim.transform.localPosition, true);
            AnimationPlayer.PlayPointAnim(this.key.transform.position, KeyType.SINGLE_SWIPING, _loopPointAnim);
            _loopPointAnim = null;
        }
    }

    void Update()
    {
        Vector3 position = this.transform.position;
        if (_pressDown)
        {
            if (_isAutoPlay)
            {
                // Autoplay swipes on its first held frame through the _isAutoPlay bypass;
                // _isMoving then stops any repeat.
                OnTouchMove(new Touch());
            }

            _animFrame--;
            if (_loopPointAnim && _animFrame < 0)
            {
                ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                _loopPointAnim = null;
            }

            _actionDelay -= Time.deltaTime;
            // After the delay, a key still tweening follows the camera and the rest of Update is
            // skipped. A key that was never swiped loses its looping animation and returns early
            // on every later frame while pressed.
            if (_actionDelay < 0)
            {
                if (_isMoving)
                {
                    // 不能让map动, 不然key会超过map出背景
                    position.z += _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
                    _entity.ReplacePosition(position);
                    return;
                }

                // 静止状态删掉点播环
                if (this._loopPointAnim != null)
                {
                    ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                    _loopPointAnim = null;
                }

                SetAlpha(true);
                return;
            }
        }
        // Stop-delay movement applies only before a swipe starts.
        if (!_isMoving)
        {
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
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    void OnDestroy()
    {
        if (_loopPointAnim)
        {
            ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only on flagged revivals: moves the root back to the Start position, allows
        // pressing again and restores the stop delay.
        if (!entity.isKeyRevival)
        {
            return;
        }

        entity.isKeyRevival = false;
        _pressDown = false;
        _stopDelay = Constants.KeyStopDelay;
        this.transform.position = _oriPosition;
        SetAlpha(false);
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        // The flag is set first so OnTouchMove later bypasses the distance test; fingerId −1
        // scores PERFECT.
        _isAutoPlay = true;
        OnTouchDown(new Touch { fingerId = -1 });
    }

    void SetAlpha(bool alpha)
    {
    }
}
