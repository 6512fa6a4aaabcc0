/*
 * Drives a tap note that scores on a single touch. OnTouchDown hit tests the key, or treats a
 * negative fingerId from autoplay as PERFECT. It then plays shock, track, point and particle
 * effects, hides the key, marks the entity touched and records one combo. Move and up events are
 * ignored. Each frame, once the key is behind the perfect line, the root is pushed with the camera
 * scaled by KeyDecelerate until _stopDelay runs out; revival restores that delay and the start
 * position.
 */
using UnityEngine;
using Entitas;
using static Services;
using Sources.Mono.Utils;

public class SingleKey : BaseKey, IKeyRevivalListener,
                                  IEventListener,
                                  IKeyDestroyedListener,
                                  IKeyAutoPlayListener
{
    public GameObject key;

    private float _stopDelay = Constants.KeyStopDelay;
    private Contexts _contexts;
    private KeyEntity _entity;
    private bool _pressDown = false;
    private ComboType _comboType;
    private float _lastCameraPosZ;
    /// <summary>
    /// Captured in Start; OnKeyRevival moves the root back here to undo stop-delay movement.
    /// </summary>
    private Vector3 _oriPosition;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = entity as KeyEntity;

        Battle.MapKey(_entity, this);

        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyDestroyedListener(this);

        // The autoplay listener is only subscribed in autoplay battles.
        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }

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

    void Start()
    {
        _oriPosition = this.transform.position;
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        OnTouchDown(new Touch { fingerId = -1 });
    }

    /// <summary>
    /// Nothing here checks _pressDown, so a hit key still moves until _stopDelay reaches zero.
    /// </summary>
    void Update()
    {
        var point_z = TransformUtils.GetPerfectLineWorldPosZ();
        if (_stopDelay > 0 && key.transform.position.z - point_z < 0)
        {
            _stopDelay -= Time.deltaTime;
            var cameraDeltaZ = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
            Vector3 new_pos = transform.position;
            // Scaled camera delta, written through the entity with ReplacePosition rather than to
            // the transform directly.
            new_pos.z += cameraDeltaZ * Constants.KeyDecelerate;
            _entity.ReplacePosition(new_pos);
        }
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    public override bool OnTouchDown(Touch touch)
    {
        // _pressDown makes the key score only once.
        if (_pressDown)
        {
            return false;
        }

        // A negative fingerId is the synthetic autoplay touch: no hit test, always PERFECT.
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
        }

        _pressDown = true;
        AnimationPlayer.PlayShockAnim(KeyType.SINGLE);
        AnimationPlayer.PlayTrackAnim(_entity.keyRoad.value, KeyType.SINGLE);
        AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.SINGLE, null);
        AnimationPlayer.PlayBattleLiziAnim(key.transform.position, false);
        DeviceUtils.doVibrate(1);
        key.SetActive(false);
        _entity.AddKeyTouched(true);
        TouchKeyChecker.RecordCombo(_comboType);
        return true;
    }

    public override void OnTouchMove(Touch touch)
    {
    }

    public override void OnTouchUp(Touch touch)
    {
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only on flagged revivals and clears the flag.
        if (!entity.isKeyRevival)
        {
            return;
        }

        entity.isKeyRevival = false;
        _stopDelay = Constants.KeyStopDelay;
        this.transform.position = _oriPosition;
    }
}
