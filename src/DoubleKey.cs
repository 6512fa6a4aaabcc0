/*
 * Handles a note with two heads, keyA and keyB, two lanes apart, which touches clear one head at a
 * time or both at once. OnTouchDown scores each still-active head the touch reaches, hides it,
 * records a combo, and marks the entity touched once both are hidden. Update slows the note for a
 * limited time once keyA passes the perfect line, and a revival restores the position captured in
 * Start and shows both heads again.
 */
using Entitas;
using Sources.Mono;
using Sources.Mono.Utils;
using UnityEngine;

public class DoubleKey : BaseKey, IEventListener, IKeyRevivalListener, IKeyDestroyedListener, IKeyAutoPlayListener
{
    private Contexts _contexts;
    private KeyEntity _entity;

    public GameObject keyA;
    public GameObject keyB;
    private bool _pressDown;
    private float _stopDelay = Constants.KeyStopDelay;
    private ComboType _comboType;
    private float _lastCameraPosZ;
    private Vector3 _oriPosition;

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _contexts = contexts;
        _entity = (KeyEntity)entity;
        Services.Battle.MapKey(_entity, this);
        Vector3 localPos2 = keyB.transform.localPosition;
        // Half the design width is two lanes of a quarter width each, matching the road + 2 used
        // for keyB's effects.
        localPos2.x = DesignResolution.Width / 2;
        keyB.transform.localPosition = localPos2;
        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyDestroyedListener(this);
        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }
    }

    private void Start()
    {
        // Captured before any slowdown moves the note, so OnKeyRevival can put it back.
        _oriPosition = transform.position;
    }

    private void PlayAnim(GameObject key, int road)
    {
        // The shock effect plays only when exactly one head is active; callers hide the head after
        // this call, so it marks the hit that clears the second head.
        if (keyA.activeSelf && !keyB.activeSelf || !keyA.activeSelf  && keyB.activeSelf )
        {
            AnimationPlayer.PlayShockAnim(KeyType.DOUBLE);
        }
        AnimationPlayer.PlayTrackAnim(road, KeyType.DOUBLE);
        AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.DOUBLE);
        AnimationPlayer.PlayBattleLiziAnim(key.transform.position);
    }

    public void OnDestroyed(KeyEntity entity)
    {
        Destroy(gameObject);
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        Touch t = new Touch();
        t.fingerId = -1;
        OnTouchDown(t);
    }

    private void Update()
    {
        float perfectLinePosZ = TransformUtils.GetPerfectLineWorldPosZ();
        // Same slowdown as the bend note, keyed on keyA's position.
        if (_stopDelay > 0 && keyA.transform.position.z - perfectLinePosZ < 0)
        {
            _stopDelay -= Time.deltaTime;
            Vector3 pos = transform.position;
            pos.z += (_contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ) * Constants.KeyDecelerate;

            _entity.ReplacePosition(pos);
        }
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    public override bool OnTouchDown(Touch touch)
    {
        // Once both heads are cleared, further touches are ignored.
        if (_pressDown)
        {
            return false;
        }
        ComboType comboType = ComboType.NONE;
        if (keyA.activeSelf)
        {
            if (touch.fingerId < 0)
            {
                comboType = ComboType.PERFECT;
            }
            else
            {
                comboType = TouchKeyChecker.GetComboType(keyA.transform.position, touch.position );
            }
            if (comboType != ComboType.NONE)
            {
                // _comboType keeps the smaller enum value of the hits so far, and that stored
                // value, not this hit's own, is recorded.
                if (_comboType == ComboType.NONE)
                {
                    _comboType = comboType;
                }
                if (comboType < _comboType)
                {
                    _comboType = comboType;
                }
                PlayAnim(keyA, _entity.keyRoad.value);
                AnimationPlayer.PlayDoubleAnim(1);
                keyA.SetActive(false);
                TouchKeyChecker.RecordCombo(_comboType);
            }
        }
        // Both heads are checked against the same touch, so one touch, or one synthetic auto-play
        // touch, can clear both.
        if (keyB.activeSelf)
        {
            if (touch.fingerId < 0)
            {
                comboType = ComboType.PERFECT;
            }
            else
            {
                comboType = TouchKeyChecker.GetComboType(keyB.transform.position, touch.position);
            }
            if (comboType != ComboType.NONE)
            {
                if (_comboType == ComboType.NONE)
                {
                    _comboType = comboType;
                }
                if (comboType < _comboType)
                {
                    _comboType = comboType;
                }
                PlayAnim(keyB, _entity.keyRoad.value + 2);
                AnimationPlayer.PlayDoubleAnim(2);
                keyB.SetActive(false);
                TouchKeyChecker.RecordCombo(_comboType);
            }
        }
        // The press counts as complete only when both heads are hidden.
        if (!keyA.activeSelf && !keyB.activeSelf)
        {
            _pressDown = true;
            _entity.AddKeyTouched(true);
            DeviceUtils.doVibrate(HapticFeedbackType.Medium);
        }
        // Returns true even when neither head was hit.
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
        // Acts only when the revival flag is set, clearing it so the revival runs once.
        if (!entity.isKeyRevival)
        {
            return;
        }
        entity.isKeyRevival = false;
        _stopDelay = Constants.KeyStopDelay;
        transform.position = _oriPosition;
        _pressDown = false;
        keyA.SetActive(true);
        keyB.SetActive(true);
    }
}
