/*
 * Drives tutorial guidance over four numbered roads. It shows, moves and hides a guide hand per
 * road and plays or hides a per-road track warning animation, reacting to Entitas key and battle
 * events. InitializeView stores a per-road z offset from the main camera at which a key counts as
 * reached. While the battle is Playing, Update checks each key whose hand is shown but not hidden
 * and, by key type, sets GuideHandHide or GuideHandMoveX on it; this class also listens for those
 * components. Per-road maps of the last keyIndex stop an older key from clearing a newer key's
 * hand or warning.
 */
using UnityEngine;
using Entitas;
using Sources.Mono.Utils;
using Sources.Mono;
using System.Collections.Generic;
using System;

public class GuideMaskPanel : UnityGameView, IEventListener, IAnyBattleStateListener, IAnyKeyWarningListener, IAnyGuideHandShowListener, IAnyGuideHandHideListener, IAnyKeyTouchedListener, IAnyGuideHandMoveXListener
{
    /// <summary>
    /// Roads are numbered 1 to RoadCnt, and every per-road dictionary and loop uses that range.
    /// </summary>
    private static int RoadCnt = 4;

    private KeyEntity _ke;
    private BattleEntity _bs;

    /// <summary>
    /// Per road, the z offset added to the main camera z to get the line a key must pass before its
    /// guide hand acts.
    /// </summary>
    private Dictionary<int, float> _roadCheckPoints;

    /// <summary>
    /// One pooled guide animation object per road. The field is static, so each InitializeView
    /// replaces it for every instance.
    /// </summary>
    private static Dictionary<int, GameObject> _guideAnims;

    /// <summary>
    /// Road to the keyIndex that last showed a hand there; a hide from a different keyIndex is
    /// ignored.
    /// </summary>
    private static Dictionary<int, int> _hand2KeyIndex;
    /// <summary>
    /// Road to the keyIndex that last started a warning animation there; used the same way for
    /// warnings.
    /// </summary>
    private static Dictionary<int, int> _road2KeyIndex;

    /// <summary>
    /// Sub-key cursor per bend keyIndex, set to 0 when its hand is shown.
    /// </summary>
    private Dictionary<int, int> _benkKeySubIndices;
    /// <summary>
    /// Sub-key cursor per link keyIndex, set to 1 when its hand is shown.
    /// </summary>
    private Dictionary<int, int> _linkKeySubIndices;

    public override void InitializeView(Contexts contexts, IEntity entity)
    {
        base.InitializeView(contexts, entity);
        _benkKeySubIndices = new Dictionary<int, int>();
        _linkKeySubIndices = new Dictionary<int, int>();
        _hand2KeyIndex = new Dictionary<int, int>(RoadCnt);
        _road2KeyIndex = new Dictionary<int, int>(RoadCnt);

        _guideAnims = new Dictionary<int, GameObject>(RoadCnt);

        _roadCheckPoints = new Dictionary<int, float>(RoadCnt);
        var camera = GameObjectCache.BackgroundCamera;
        int originZ = TransformUtils.GetMainCameraOriginalZ();
        // For each road, the key point seen by the background camera goes to screen space and is
        // then cast from the main camera onto the y=0 plane. A ray that misses that plane stores
        // no offset for the road.
        for (int i = 1; i <= RoadCnt; i++)
        {
            _guideAnims[i] = ObjectPoolManager.Instance.GetGuideSpineAnim();

            var keyPointOnScreen = camera.WorldToScreenPoint(GameObjectCache.GetKeyPoint(i).transform.position);
            var ray = Camera.main.ScreenPointToRay(keyPointOnScreen);
            Plane plane = new Plane(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
            if (plane.Raycast(ray, out float distanceToPoint))
            {
                var keyPointInMainCam = ray.GetPoint(distanceToPoint);
                // Example: hit z 800, main camera z 100, originZ 200 gives 500; with the camera
                // later at 1000 the check line is 1500.
                _roadCheckPoints[i] = keyPointInMainCam.z - Camera.main.transform.position.z - originZ; 
            }
        }
    }

    void OnDestroy()
    {
        // These entities exist only to carry this view's listener components, so destroying them
        // ends the subscriptions.
        if (_ke != null)
        {
            _ke.Destroy();
            _ke = null;
        }
        if (_bs != null)
        {
            _bs.Destroy();
            _bs = null;
        }
    }

    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        // Uses the base class _contexts rather than the parameters, so InitializeView must have
        // run first.
        _bs = _contexts.battle.CreateEntity();
        _bs.AddAnyBattleStateListener(this);

        _ke = _contexts.key.CreateEntity();
        _ke.AddAnyGuideHandShowListener(this);
        _ke.AddAnyGuideHandHideListener(this);
        _ke.AddAnyGuideHandMoveXListener(this);
        _ke.AddAnyKeyWarningListener(this);
        _ke.AddAnyKeyTouchedListener(this);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Pausing hides hands and warnings but keeps the pooled animations loaded.
        if (pauseStatus == true)
        {
            ClearGuideAnims(false);
        }
    }

    public void OnAnyBattleState(BattleEntity entity, BattleStateComponent.State state)
    {
        // At the result screen the hands are reset and the pooled guide animations are unloaded.
        if (state == BattleStateComponent.State.Result)
        {
            ClearGuideAnims(true);
        }
    }

    public void OnAnyKeyWarning(KeyEntity key)
    {
        var road = key.keyRoad.value;
        var keyIndex = key.keyIndex.value;
        PlayTrackAnim(road);
        _road2KeyIndex[road] = keyIndex;

        // A double key also warns on road + 2, so a double on road 1 covers roads 1 and 3, and one
        // on road 2 covers roads 2 and 4.
        if (key.keyType.type == KeyType.DOUBLE)
        {
            PlayTrackAnim(road + 2);
            _road2KeyIndex[road + 2] = keyIndex;
        }
    }

    public void OnAnyKeyTouched(KeyEntity key, bool value)
    {
        if (value == true)
        {
            var road = key.keyRoad.value;
            var keyIndex = key.keyIndex.value;
            // Hides only when no keyIndex is recorded or the recorded one matches, so a newer
            // key's warning on this road stays.
            if (CanHideKeyWaringOnRoad(road, keyIndex))
            {
                _road2KeyIndex.Remove(road);
                HideTrackAnim(road);
            }

            if (key.keyType.type == KeyType.DOUBLE &&
                CanHideKeyWaringOnRoad(road + 2, keyIndex))
            {
                _road2KeyIndex.Remove(road + 2);
                HideTrackAnim(road + 2);
            }
        }
    }

    #region [Register2Notifier]
    public void OnAnyGuideHandShow(KeyEntity key, List<int> roads, int keyIndex)
    {
        foreach (var road in roads)
        {
            GuideHand.ShowHandAtPos(road);
            // Records the showing key so that only its own hide request can reset this road's
            // hand.
            _hand2KeyIndex[road] = keyIndex;
        }

        switch (key.keyType.type)
        {
            case KeyType.LINK_KEY_HEADER:
                _linkKeySubIndices[key.keyIndex.value] = 1;
                break;
            case KeyType.BEND_KEY_HEADER:
                _benkKeySubIndices[key.keyIndex.value] = 0;
                break;
            default:
                break;
        }
    }

    public void OnAnyGuideHandHide(KeyEntity key, List<int> roads, int keyIndex)
    {
        foreach (var road in roads)
        {
            if (CanHideGuideHandOnRoad(road, keyIndex))
            {
                _hand2KeyIndex.Remove(road);
                GuideHand.ResetHand(road);
            }
        }
    }

    public void OnAnyGuideHandMoveX(KeyEntity entity, int road, float x, float duration, Action onComplete)
    {
        GuideHand.MoveHandToPosX(road, x, duration, onComplete);
    }
    #endregion

    /// <summary>
    /// Runs every frame, but only while the main camera entity exists and the battle state is
    /// Playing.
    /// </summary>
    void Update()
    {
        if (_contexts.battle.mainCameraEntity == null ||
            !_contexts.battle.hasBattleState ||
            _contexts.battle.battleState.state != BattleStateComponent.State.Playing)
        {
            return;
        }

        var keys = _contexts.key.GetGroup(KeyMatcher.KeyType);
        foreach (var key in keys)
        {
            // Skips keys whose hand was never shown or whose hide has already been requested.
            if (!(key.hasGuideHandShow && !key.hasGuideHandHide))
            {
                continue;
            }

            switch (key.keyType.type)
            {
                case KeyType.SINGLE:
                    CheckSingleKey(key);
                    break;
                case KeyType.DOUBLE:
                    CheckDoubleKey(key);
                    break;
                case KeyType.SINGLE_SWIPING:
                    CheckSingleSwipingKey(key);
                    break;
                case KeyType.LONG:
                    CheckLongKey(key);
                    break;
                case KeyType.LONG_SWIPING:
                    CheckLongSwipingKey(key);
                    break;
                case KeyType.LINK_KEY_HEADER:
                    CheckLinkKey(key);
                    break;
                case KeyType.BEND_KEY_HEADER:
                    CheckBendKey(key);
                    break;
                default:
                    break;
            }
        }
                
    }

    void CheckSingleKey(KeyEntity key)
    {
        // Check line = camera z + road offset; once the key's z is below it, the hand hides.
        var distance = _contexts.battle.mainCameraEntity.position.value.z + _roadCheckPoints[key.keyRoad.value];
        if (key.position.value.z < distance)
        {
            key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
        }
    }

    void CheckDoubleKey(KeyEntity key)
    {
        var distance = _contexts.battle.mainCameraEntity.position.value.z + _roadCheckPoints[key.keyRoad.value];
        if (key.position.value.z < distance)
        {
            // Mirrors the road + 2 pairing used for double-key warnings.
            key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value, key.keyRoad.value + 2 }, key.keyIndex.value);
        }
    }

    void CheckSingleSwipingKey(KeyEntity key)
    {
        // Once a move has started it is not restarted each frame; the move callback requests the
        // hide.
        if (key.hasGuideHandMoveX)
        {
            return;
        }

        var distance = _contexts.battle.mainCameraEntity.position.value.z + _roadCheckPoints[key.keyRoad.value];
        if (key.position.value.z < distance)
        {
            // Slides one road right when the direction flag is true, otherwise one left (road 2
            // goes to road 3 or 1) over 0.2 s.
            key.ReplaceGuideHandMoveX(key.keyRoad.value,
                AnimationPlayer.GetAnimPosition(key.keyRoad.value + (key.singleSwipingKeyDirect.value ? +1 : -1)).x,
                0.2f,
                () =>
                {
                    key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
                });
        }
    }

    void CheckLongKey(KeyEntity key)
    {
        var distance = _contexts.battle.mainCameraEntity.position.value.z + _roadCheckPoints[key.keyRoad.value];
        // Adds the key height so the hand stays until the far end of the long key passes the line.
        if (key.position.value.z + key.keyHeight.value < distance)
        {
            key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
        }
    }

    void CheckLongSwipingKey(KeyEntity key)
    {
        if (key.hasGuideHandMoveX)
        {
            return;
        }

        var distance = _contexts.battle.mainCameraEntity.position.value.z + _roadCheckPoints[key.keyRoad.value];
        if (key.position.value.z < distance)
        {
            float tempX = GetLongSwipingKeyLastX(key).x;
            // Maps x to a 1-based road by quarter widths of a space centred on 0: x = -Width/2
            // gives road 1, x = 0 gives road 3.
            int endRoad = (int)((tempX + DesignResolution.Width / 2f) / (DesignResolution.Width / 4f)) + 1;
            key.ReplaceGuideHandMoveX(key.keyRoad.value,
                AnimationPlayer.GetAnimPosition(endRoad).x,
                key.longSwipingKeyInfo.duration / 1000f,
                () =>
                {
                    key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
                });
        }
    }

    void CheckBendKey(KeyEntity key)
    {
        if (key.hasGuideHandMoveX)
        {
            return;
        }

        var subIndex = _benkKeySubIndices[key.keyIndex.value];

        // The cursor already on the last sub-key means no further move is left.
        if (subIndex + 1 == key.bendKey.keyList.Count)
        {
            return;
        }

        int mainCamPosZ = TransformUtils.GetPerfectLineDis();
        // Bend keys measure against the perfect-line distance rather than the per-road offset from
        // InitializeView.
        if (GetBendSubKeyWorldZ(key, subIndex) < _contexts.battle.mainCameraEntity.position.value.z + mainCamPosZ)
        {
            var curSubKey = key.bendKey.keyList[subIndex];
            var nextSubKey = key.bendKey.keyList[subIndex + 1];
            // Sub-key times are in milliseconds, so each move lasts as long as the gap between the
            // two sub-keys.
            var duration = nextSubKey.time - curSubKey.time;
            key.ReplaceGuideHandMoveX(key.keyRoad.value,
                AnimationPlayer.GetAnimPosition(nextSubKey.road + 1).x,
                duration / 1000f,
                () =>
                {
                    // Removing MoveX lets the next Update schedule the following segment. With
                    // three sub-keys, cursor 0 moves to sub-key 1, cursor 1 moves to sub-key 2,
                    // and then the hand hides.
                    key.RemoveGuideHandMoveX();
                    _benkKeySubIndices[key.keyIndex.value] = ++subIndex;
                    if (subIndex + 1 == key.bendKey.keyList.Count)
                    {
                        _benkKeySubIndices.Remove(key.keyIndex.value);
                        key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
                    }
                });
        }
    }

    void CheckLinkKey(KeyEntity key)
    {
        var subIndex = _linkKeySubIndices[key.keyIndex.value];

        // This end check runs before the MoveX guard. The last sub-key's end (start z + duration ×
        // speed) below camera z hides the hand even while a move is in progress.
        if (subIndex + 1 == key.linkKey.keyList.Count &&
            GetLinkSubKeyWorldZ(key, subIndex) + key.linkKey.keyList[subIndex].duration * key.linkKey.speed < _contexts.battle.mainCameraEntity.position.value.z)
        {
            _linkKeySubIndices.Remove(key.keyIndex.value);
            key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
            return;
        }

        if (key.hasGuideHandMoveX)
        {
            return;
        }

        // A sub-key within 100 units ahead of the camera z starts a 0.2 s move to its road. Since
        // the cursor starts at 1, sub-key 0 is never a move target.
        if (GetLinkSubKeyWorldZ(key, subIndex) < _contexts.battle.mainCameraEntity.position.value.z + 100)
        {
            var subKey = key.linkKey.keyList[subIndex];
            key.ReplaceGuideHandMoveX(key.keyRoad.value,
                AnimationPlayer.GetAnimPosition(subKey.road + 1).x,
                0.2f,
                () =>
                {
                    key.RemoveGuideHandMoveX();
                    if (subIndex + 1 == key.linkKey.keyList.Count)
                    {
                        // When the last sub-key has ext 3, the hand stays after the move and only
                        // the end check above hides it.
                        if (key.linkKey.keyList[subIndex].ext != 3)
                        {
                            _linkKeySubIndices.Remove(key.keyIndex.value);
                            key.ReplaceGuideHandHide(new List<int>() { key.keyRoad.value }, key.keyIndex.value);
                        }
                    }
                    else
                    {
                        _linkKeySubIndices[key.keyIndex.value] = subIndex + 1;
                    }
                });
        }
    }

    void ClearGuideAnims(bool cleanup)
    {
        GuideHand.ResetHands();

        if (cleanup)
        {
            // All roads' animations are unloaded through the name of road RoadCnt's object.
            ObjectPoolManager.Instance.UnloadGuideSpineAnims(_guideAnims[RoadCnt].name);
        }
        else
        {
            for (int i = 1; i <= RoadCnt; i++)
            {
                HideTrackAnim(i);
            }
        }
    }

    void PlayTrackAnim(int road)
    {
        AnimationPlayer.PlayGuideTrackAnim(road, _guideAnims[road]);
    }

    void HideTrackAnim(int road)
    {
        AnimationPlayer.HideGuideTrackAnim(_guideAnims[road]);
    }

    bool CanHideGuideHandOnRoad(int road, int keyIndex)
    {
        // Returns true when nothing is recorded for the road, so a hide with no prior show still
        // goes ahead.
        if (_hand2KeyIndex.ContainsKey(road))
        {
            if (_hand2KeyIndex[road] != keyIndex)
            {
                Debug.Log(string.Format("CanHideGuideHandOnRoad, current keyIndex({0}) != last keyIndex({1})", keyIndex, _hand2KeyIndex[road]));
                return false;
            }
        }

        return true;
    }

    bool CanHideKeyWaringOnRoad(int road, int keyIndex)
    {
        if (_road2KeyIndex.ContainsKey(road))
        {
            if (_road2KeyIndex[road] != keyIndex)
            {
                Debug.Log(string.Format("CanHideKeyWaringOnRoad, current keyIndex({0}) != last keyIndex({1})", keyIndex, _road2KeyIndex[road]));
                return false;
            }
        }

        return true;
    }

    float GetBendSubKeyWorldZ(KeyEntity key, int subIndex)
    {
        // Bend sub-key z is time × speed with no screen offset, unlike link sub-keys below.
        return key.bendKey.keyList[subIndex].time * key.bendKey.speed;
    }

    float GetLinkSubKeyWorldZ(KeyEntity key, int subIndex)
    {
        // Link sub-key z is shifted down by half the screen height before time × speed is added.
        float height = -Screen.height / 2f;
        float cz = key.linkKey.keyList[subIndex].time * key.linkKey.speed;
        return height + cz;
    }

    /// <summary>
    /// Estimates the swipe's end point by splitting the path into sections of about 200 units.
    /// Example: width 300, height 576 → 400, dis 500, 2 sections, 250 each, cos 0.6 and sin 0.8
    /// give per step (150, 200), so the end is position + (300, 400).
    /// </summary>
    Vector2 GetLongSwipingKeyLastX(KeyEntity key)
    {
        float width = key.longSwipingKeyInfo.width;
        float height = key.longSwipingKeyInfo.height - 176f;
        double dis = Math.Sqrt(width * width + height * height);
        int speed = 200;

        int sectionNum = (int)(dis / speed);
        // A remainder over half a section adds one more section. In the example the remainder is
        // exactly 100, so no section is added.
        sectionNum = (int)dis % speed > speed / 2 ? sectionNum + 1 : sectionNum;

        int estimateSpeed = (int)(dis / sectionNum);
        double radian = Math.Atan(height / width);
        float per_width = (float)(estimateSpeed * Math.Cos(radian));
        float per_height = (float)(estimateSpeed * Math.Sin(radian));

        if (key.longSwipingKeyInfo.isLeft)
        {
            // Left swipes mirror the horizontal step; only the returned x is used by
            // CheckLongSwipingKey.
            per_width *= -1;
        }

        var position = key.position.value;
        return new Vector2(position.x + per_width * sectionNum, position.y + per_height * sectionNum);
    }
}
