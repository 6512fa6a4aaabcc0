/*
 * Renders and drives a linked hold key: a chain of points and vertical and horizontal line pieces
 * built from the entity's key list, which the player follows across lanes while holding.
 * RegisterListeners lays the chain out once in local space and stores it in _keyBodys in path
 * order. OnTouchDown starts a hold, and then Update calls UpdateLine each frame to consume pieces
 * by _handleIndex, shrink the active line and move the marker along with the camera. Camera
 * movement per frame is measured against _lastCameraPosZ, which Update refreshes last. Touch up,
 * reaching the chain's end, a miss, a pause, disable and destroy each release the looping header
 * animation and fade the lane track animation.
 */
using Entitas;
using Sources.Mono;
using Sources.Mono.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Entitas listener interfaces let the key entity push revival, miss, destroy and auto-play
/// events into this view; the touch handlers override BaseKey members.
/// </summary>
public class LinkKey : BaseKey, IEventListener, IKeyRevivalListener, IKeyMissListener, IKeyDestroyedListener, IKeyAutoPlayListener
{
    /// <summary>
    /// Marker that travels along the chain while held; UpdateLine compares its world position
    /// against piece ends and the touch.
    /// </summary>
    public GameObject key;
    /// <summary>
    /// Template cloned for every line piece; RegisterListeners hides it, along with both point
    /// templates, after all clones exist.
    /// </summary>
    public GameObject line;
    public GameObject smallPoint;
    public GameObject bigPoint;

    private Contexts _contexts;
    private KeyEntity _entity;
    /// <summary>
    /// Chain pieces in path order: the first vertical line and its end point, then for each further
    /// key a horizontal line, its start point, a vertical line and its end point. The last key gets
    /// the vertical part only when its ext is 3.
    /// </summary>
    private List<GameObject> _keyBodys = new List<GameObject>();
    /// <summary>
    /// Looping header animation while held; null when none is running.
    /// </summary>
    GameObject _loopPointAnim;
    bool _pressDown = false;
    float _oriCameraPosZ = 0;
    /// <summary>
    /// Index into _keyBodys of the piece currently being traversed; once it passes the end, the
    /// hold finishes.
    /// </summary>
    private int _handleIndex = 0;
    bool _onHorizontalLine = false;
    bool _onVerticalLine = false;
    float _onHorizontalLineTime = 0;
    /// <summary>
    /// Set once the hold ends; Update and OnTouchDown then do nothing until OnKeyRevival clears it.
    /// </summary>
    bool _over = false;
    private float _itemHeight = Sources.Mono.DesignResolution.ItemHeight;
    int _animFrame = 0;
    int _lastRoad = 0;
    /// <summary>
    /// A line's z scale is its length divided by this value, so a scale of 1 stands for 60 units.
    /// </summary>
    float _lineLenght = 60.0F;
    private ComboType _comboType;
    /// <summary>
    /// Seconds left during which an unpressed key that has passed the perfect line keeps drifting
    /// at decelerated speed.
    /// </summary>
    private float _stopDelay = Constants.KeyStopDelay;
    private float _liziTime = 0;
    private float _touchBeginCameraPosZ = 0;
    /// <summary>
    /// Last combo count reported, so each count is recorded only once.
    /// </summary>
    private int _comboTimes = 0;
    private bool _isAutoPlay;
    /// <summary>
    /// Camera z at the end of the previous Update; both UpdateLine and the drift use the change
    /// from it.
    /// </summary>
    private float _lastCameraPosZ;
    private Vector2 _touchPos;
    private Camera _mainCamera;

    /// <summary>
    /// 初始化链接键
    /// </summary>
    public void RegisterListeners(Contexts contexts, IEntity entity)
    {
        _mainCamera = Camera.main;
        _contexts = contexts;
        _entity = (KeyEntity)entity;
        Services.Battle.MapKey(_entity, this);

        _itemHeight = Services.Battle.GetItemHeight();

        // 生成配置的路数位置坐标
        float changeWidth = Sources.Mono.DesignResolution.Width / 8.0f;

        // Lanes are measured from the left edge of the design width; key times push points forward
        // from a z origin half the screen height below zero.
        float perfectLineWordspaceX = -Sources.Mono.DesignResolution.Width / 2.0f;
        float perfectLineWordspaceZ = -Screen.height / 2.0f;

        // Centres of four lanes, each a quarter of the design width; for width 1080 they are -405,
        // -135, 135 and 405.
        float[] locations = new float[4] { perfectLineWordspaceX + changeWidth
            , perfectLineWordspaceX + changeWidth * 3
            , perfectLineWordspaceX + changeWidth * 5
            , perfectLineWordspaceX + changeWidth * 7};

        var _keyModels = _entity.linkKey.keyList;
        // World position of the first key. Later points are placed relative to it because they
        // become children of this root, which sits there.
        Vector3 handlePoint = new Vector3();
        // Last end point, which becomes the start of the next horizontal line.
        GameObject oriPoint = null;
        float moveSpeed = _entity.linkKey.speed;
        for (int i = 0; i < _keyModels.Count; i++)
        {
            var key = _keyModels[i];
            var keyLocation = locations[key.road];
            // Distance along the track is time multiplied by speed.
            var keyPositionZ = key.time * moveSpeed;
            var position = new Vector3(keyLocation, 0, perfectLineWordspaceZ + keyPositionZ);
            var duration = key.duration * moveSpeed;
            // A vertical part reaches to where the next key starts, not to its own duration; speed
            // 10 with times 1 and 3 gives 30 - 10 = 20. Only the last key keeps its own duration.
            if (i + 1 < _keyModels.Count)
            {
                var nextKey = _keyModels[i + 1];
                if (nextKey != null)
                    duration = nextKey.time * moveSpeed - keyPositionZ;
            }
            if (i == 0)
            {
                // The root takes the first key's position, so the first vertical line runs from
                // the local origin to the point at z = duration.
                transform.localPosition = position;
                handlePoint = position;
                Vector3 p2 = new Vector3(0, 0, duration);
                GameObject p = Instantiate(smallPoint, p2, Quaternion.identity);
                p.name = "Point";
                p.transform.SetParent(transform);

                p.transform.localPosition = p2;
                oriPoint = p;
                GameObject line1 = CreateVerticalLine(gameObject, p);
                _keyBodys.Add(line1);
                _keyBodys.Add(p);
            }
            else if (i == _keyModels.Count - 1)
            {
                // ext 3 gives the last key a hold: horizontal link, small point, vertical line and
                // a big end point. Otherwise the chain ends on a big point right after the
                // horizontal link.
                if (key.ext == 3)
                {
                    var p2 = position - handlePoint;
                    // Flattened to y 0 so every piece lies in the root's plane.
                    p2.y = 0;

                    GameObject p = Instantiate(smallPoint, p2, Quaternion.identity);
                    p.name = "Point";
                    p.transform.SetParent(transform);

                    p.transform.localPosition = p2;

                    if (oriPoint != null)
                    {
                        GameObject line1 = CreateHorizontalLine(oriPoint, p);
                        _keyBodys.Add(line1);
                    }
                    p2 = new Vector3(p2.x, p2.y, p2.z + duration);
                    GameObject p1 = Instantiate(bigPoint, p2, Quaternion.identity);
                    p1.name = "Point";
                    p1.transform.SetParent(transform);

                    p1.transform.localPosition = p2;
                    GameObject line2 = CreateVerticalLine(p, p1);
                    _keyBodys.Add(p);
                    _keyBodys.Add(line2);
                    _keyBodys.Add(p1);
                }
                else
                {
                    var p2 = position - handlePoint;
                    p2.y = 0;

                    GameObject p = Instantiate(bigPoint, p2, Quaternion.identity);
                    p.name = "Point";
                    p.transform.SetParent(transform);

                    p.transform.localPosition = p2;

                    if (oriPoint != null)
                    {
                        var line2 = CreateHorizontalLine(oriPoint, p);
                        _keyBodys.Add(line2);
                    }
                    _keyBodys.Add(p);
                }
            }
            else
            {
                var p2 = position - handlePoint;
                p2.y = 0;

                GameObject p = Instantiate(smallPoint, p2, Quaternion.identity);
                p.name = "Point";
                p.transform.SetParent(transform);

                p.transform.localPosition = p2;

                // The horizontal link runs from the previous end point to this key's start; both
                // share a z because the previous vertical part was sized to reach this key's time.
                if (oriPoint != null)
                {
                    GameObject line1 = CreateHorizontalLine(oriPoint, p);
                    _keyBodys.Add(line1);
                }

                p2 = new Vector3(p2.x, p2.y, p2.z + duration);
                GameObject p1 = Instantiate(smallPoint, p2, Quaternion.identity);
                p1.name = "Point";
                p1.transform.SetParent(transform);

                p1.transform.localPosition = p2;
                // This end point starts the next horizontal link.
                oriPoint = p1;
                GameObject line22 = CreateVerticalLine(p, p1);
                _keyBodys.Add(p);
                _keyBodys.Add(line22);
                _keyBodys.Add(p1);
            }
        }

        // Templates are hidden only after cloning, so the clones keep their active state.
        line.SetActive(false);
        smallPoint.SetActive(false);
        bigPoint.SetActive(false);

        _entity.AddKeyRevivalListener(this);
        _entity.AddKeyMissListener(this);

        _animFrame = 0;

        _entity.AddKeyDestroyedListener(this);

        // The auto-play listener is added only in auto-play battles.
        if (_contexts.battle.isAutoPlay)
        {
            _entity.AddKeyAutoPlayListener(this);
        }
    }

    /// <summary>
    /// Scales a clone of the line template to the z gap between two points and puts it at the
    /// second point. When p1 is this root, the gap is p2's local z, since the root is the local
    /// origin. A gap of 300 gives a z scale of 5.
    /// </summary>
    public GameObject CreateVerticalLine(GameObject p1, GameObject p2)
    {
        GameObject line1 = Instantiate(line, new Vector3(), Quaternion.identity);
        line1.name = "VerticalLine";
        line1.transform.SetParent(transform);
        if (p1 == gameObject)
        {
            var z2 = p2.transform.localPosition.z;
            line1.transform.localScale = new Vector3(1, 1, z2 / _lineLenght);
        }
        else
        {
            var lenght = p2.transform.localPosition.z - p1.transform.localPosition.z;
            line1.transform.localScale = new Vector3(1, 1, lenght / _lineLenght);
        }
        Vector3 position2 = p2.transform.localPosition;
        line1.transform.localPosition = position2;
        return line1;
    }

    /// <summary>
    /// Turns the clone 90 degrees about y, one way or the other depending on which side p2 lies,
    /// scales it to the x gap and puts it at p2. When p1 is this root, the scale is left unchanged.
    /// </summary>
    public GameObject CreateHorizontalLine(GameObject p1, GameObject p2)
    {
        GameObject line2 = Instantiate(line, new Vector3(), Quaternion.identity);
        line2.name = "Horizontalline";
        line2.transform.SetParent(transform);

        Vector3 tmp = line2.transform.localEulerAngles;
        tmp.y = p1.transform.localPosition.x > p2.transform.localPosition.x ? tmp.y - 90 : tmp.y + 90;
        line2.transform.localEulerAngles = tmp;

        if (p1 != gameObject)
        {
            var lenght = Math.Abs(p2.transform.localPosition.x - p1.transform.localPosition.x);
            line2.transform.localScale = new Vector3(1, 1, lenght / _lineLenght);
        }
        Vector3 position2 = p2.transform.localPosition;
        line2.transform.localPosition = position2;
        return line2;
    }

    /// <summary>
    /// Starts the hold and returns whether the touch was taken. A negative fingerId marks the
    /// synthetic touch from OnKeyAutoPlay and is judged PERFECT; real touches are judged by
    /// TouchKeyChecker against the marker and rejected on NONE.
    /// </summary>
    public override bool OnTouchDown(Touch touch)
    {
        if (_over == true)
            return false;

        if (_pressDown == true && _isAutoPlay == false)
            return false;

        if (touch.fingerId < 0)
        {
            _comboType = ComboType.PERFECT;
        }
        else
        {
            _comboType = Sources.Mono.Utils.TouchKeyChecker.GetComboType(key.transform.position, touch.position);

            if (ComboType.NONE == _comboType)
                return false;

            // Reached only in auto-play with a hold already running: the real touch is accepted
            // without restarting the hold.
            if (_pressDown == true)
                return true;
        }

        _pressDown = true;
        // All camera baselines start at the press, so the first moveOffset counts only movement
        // after it.
        _oriCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
        _lastCameraPosZ = _oriCameraPosZ;
        _touchBeginCameraPosZ = _oriCameraPosZ;
        PlayAnim(transform);
        Sources.Mono.Utils.DeviceUtils.doVibrate(1);

        _entity.AddKeyTouched(true);

        _touchPos = touch.position;
        return true;
    }

    /// <summary>
    /// Only records the position; UpdateLine reads it each frame.
    /// </summary>
    public override void OnTouchMove(Touch touch)
    {
        _touchPos = touch.position;
    }

    /// <summary>
    /// Releasing ends the key: _over stays set until a revival, so a new touch cannot resume the
    /// chain.
    /// </summary>
    public override void OnTouchUp(Touch touch)
    {
        if (_pressDown == false)
        {
            return;
        }

        _pressDown = false;
        _over = true;

        if (_loopPointAnim != null)
        {
            Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
        SetAlpha(true);
    }

    /// <summary>
    /// Advances the hold by one frame. moveOffset is the camera's z movement since the last Update.
    /// The touch is projected onto the y = 0 plane; if the ray misses, ScreenToWorldPoint at depth
    /// minus camera z is used instead. The piece at _handleIndex decides the step, and mode = true
    /// marks an early finish that closes the hold at the end.
    /// </summary>
    private void UpdateLine()
    {
        float moveOffset = _contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ;
        bool mode = false;
        var v = new Vector2(_touchPos.x, _touchPos.y);
        Vector3 screenToWorldPoint;

        Ray ray = _mainCamera.ScreenPointToRay(v);
        var plane = new Plane(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
        float val;
        if (plane.Raycast(ray, out val))
        {
            screenToWorldPoint = ray.GetPoint(val);
        }
        else
        {
            var screenPos = new Vector3(_touchPos.x, _touchPos.y, -_contexts.battle.mainCameraEntity.position.value.z);
            screenToWorldPoint = _mainCamera.ScreenToWorldPoint(screenPos);
        }

        if (_handleIndex < _keyBodys.Count)
        {
            var handleTarget = _keyBodys[_handleIndex];
            var name = handleTarget.name;
            GameObject nextTarget = null;
            Vector3 position1 = new Vector3();
            // nextTarget and position1 stay empty when the current piece is the last.
            if (_handleIndex + 1 < _keyBodys.Count)
            {
                nextTarget = _keyBodys[_handleIndex + 1];
                position1 = nextTarget.transform.position;
            }

            if (name == "VerticalLine")
            {
                _onHorizontalLine = false;
                // On entering a vertical line, the marker is pulled back by moveOffset, which
                // cancels the forward step at the end of this method for that frame.
                if (_onVerticalLine == false)
                {
                    _onVerticalLine = true;
                    var position = key.transform.position;
                    position.z -= moveOffset;
                    key.transform.position = position;
                }
                // Remaining length ahead of the marker; the line is rescaled so only that part
                // shows. Below 10 units the line is used up and the next piece takes over.
                var distance = handleTarget.transform.position.z - key.transform.position.z - moveOffset;
                var localScale = handleTarget.transform.localScale;
                localScale.z = distance / _lineLenght;
                handleTarget.transform.localScale = localScale;
                if (distance - moveOffset < 10)
                {
                    _handleIndex++;
                    handleTarget.SetActive(false);
                }
                else if (distance < 400)
                {
                    // Lane skip within 400 units of the end. If the touch is already within 100
                    // units of the x of the piece two ahead (the horizontal link, placed at the
                    // next lane), the path jumps. The rest of this line, its end point, the link
                    // and the next start point are hidden, the unused distance is added to the
                    // following vertical line, and the marker moves to its lane.
                    var index = _handleIndex + 2;
                    if (index < _keyBodys.Count)
                    {
                        var body_H_line = _keyBodys[index - 1];
                        var body_V_end_point = _keyBodys[index];
                        if (Math.Abs(screenToWorldPoint.x - body_V_end_point.transform.position.x) < 100f)
                        {
                            _handleIndex = _handleIndex + 2;
                            body_H_line.SetActive(false);
                            body_V_end_point.SetActive(false);
                            handleTarget.SetActive(false);
                            var body_V_next_line = _keyBodys[index + 1];
                            if (body_V_next_line != null)
                            {
                                body_V_next_line.SetActive(false);
                                if (index + 2 < _keyBodys.Count)
                                {
                                    _handleIndex = _handleIndex + 2;
                                    var line_H = _keyBodys[index + 2];
                                    if (line_H != null)
                                    {
                                        // A following line of scale 5 (300 units) with 120 units
                                        // left here becomes 420 / 60 = 7.
                                        var z = line_H.transform.localScale.z * _lineLenght + distance;
                                        var lineTmp = line_H.transform.localScale;
                                        lineTmp.z = z / _lineLenght;
                                        line_H.transform.localScale = lineTmp;
                                        var keyPositionTmp = key.transform.position;
                                        keyPositionTmp.x = line_H.transform.position.x;
                                        key.transform.position = keyPositionTmp;
                                        Sources.Mono.Utils.DeviceUtils.doVibrate(1);
                                        PlayTrackAnim(line_H.transform);
                                    }
                                }

                            }
                        }
                    }
                }

            }
            else if (name == "Point")
            {
                // Points are passed through in a single frame.
                _onHorizontalLine = false;
                _onVerticalLine = false;
                _handleIndex++;
                handleTarget.SetActive(false);
            }
            else if (name == "Horizontalline")
            {
                // _onHorizontalLineTime counts how long the marker has sat on this link,
                // restarting whenever it arrives.
                _onVerticalLine = false;
                if (!_onHorizontalLine)
                {
                    _onHorizontalLineTime = 0;
                }
                _onHorizontalLineTime += Time.deltaTime;
                _onHorizontalLine = true;
                // The link and its two neighbours are dragged forward to stay level with the
                // marker, so the next vertical line's start point creeps toward that line's end.
                for (int i = _handleIndex - 1; i <= _handleIndex + 1; i++)
                {
                    var keyBody = _keyBodys[i];
                    if (keyBody)
                    {
                        var keyBodyPosition = keyBody.transform.position;
                        keyBodyPosition.z = key.transform.position.z + moveOffset;
                        keyBody.transform.position = keyBodyPosition;
                    }

                }
                // When a vertical line follows, its length is the gap between the dragged start
                // point and its end; at 10 or less, the next part was lost while waiting and the
                // hold ends. On the last link, the hold ends after half a second instead.
                var _index = _handleIndex + 2;
                if (_index < _keyBodys.Count)
                {
                    var body_V_start_point = _keyBodys[_index - 1];
                    var body_V_end_point = _keyBodys[_index];
                    var distance2 = body_V_end_point.transform.position.z - body_V_start_point.transform.position.z;
                    var tmp = body_V_end_point.transform.localScale;
                    tmp.z = distance2 / _lineLenght;
                    if (distance2 <= 10.0f)
                    {
                        _onHorizontalLine = false;
                        mode = true;
                    }
                    else
                    {
                        body_V_end_point.transform.localScale = tmp;
                    }
                }
                else if (_onHorizontalLineTime > 0.5)
                {
                    _onHorizontalLine = false;
                    mode = true;
                }

                // In manual play the marker can snap to an intermediate screen column on the way
                // to the next point.
                if (_isAutoPlay == false)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        // Columns sit at 0, 2, 4 and 6 eighths of the screen width in integer
                        // pixels; width 1080 gives 0, 270, 540 and 810.
                        var locX = UnityEngine.Screen.width / 8 * ((i - 1) * 2);
                        var target = position1.x - locX;
                        var oriTarget = position1.x - key.transform.position.x;
                        // A column qualifies when it is on the same side of the next point as the
                        // marker, nearer that point than the marker, more than an eighth of the
                        // design width from the marker, and within 100 units of the touch. The
                        // link is then shortened to end at the marker.
                        if (Math.Abs(target) > 0 && Math.Abs(oriTarget) > 0 && target / oriTarget > 0)
                        {
                            if (Math.Abs(target) < Math.Abs(oriTarget) && Math.Abs(oriTarget - target) > Sources.Mono.DesignResolution.Width / 4f / 2)
                            {
                                if (Mathf.Abs(screenToWorldPoint.x - locX) < 100f)
                                {
                                    var keyPosition = key.transform.position;
                                    keyPosition.x = locX;
                                    key.transform.position = keyPosition;
                                    var distance = Mathf.Abs(handleTarget.transform.position.x - keyPosition.x);
                                    var line = handleTarget.transform.localScale;
                                    line.z = distance / _lineLenght;
                                    handleTarget.transform.localScale = line;
                                }
                            }
                        }
                    }

                    // Coming within 100 units of the next point's x completes the link: the marker
                    // jumps to that point and the track animation moves to its lane.
                    if (Mathf.Abs(screenToWorldPoint.x - position1.x) < 100f)
                    {
                        _onHorizontalLine = false;
                        _handleIndex++;
                        PlayTrackAnim(handleTarget.transform);
                        key.transform.position = nextTarget.transform.position;
                        handleTarget.SetActive(false);
                        Sources.Mono.Utils.DeviceUtils.doVibrate(1);
                    }
                }
                else
                {
                    // Auto-play crosses a link in one frame.
                    _onHorizontalLine = false;
                    _handleIndex++;
                    PlayTrackAnim(handleTarget.transform);
                    key.transform.position = nextTarget.transform.position;
                    handleTarget.SetActive(false);
                    Sources.Mono.Utils.DeviceUtils.doVibrate(1);
                }


            }
            // The marker advances by the camera's movement, keeping pace with it.
            key.transform.position = key.transform.position + new Vector3(0, 0, moveOffset);
            if (_loopPointAnim)
            {
                Sources.Mono.Utils.AnimationPlayer.MoveLoopPointAnim(key.transform.position, _loopPointAnim);
            }

        }
        else
        {
            // Reached after the last piece is consumed; mode is false in this branch, so the end
            // animation plays and the marker is hidden.
            if (!mode)
            {
                PlayAnimEnd(key.transform);
                key.SetActive(false);
            }

            _pressDown = false;
            _over = true;
        }
        if (mode || _pressDown == false)
        {
            // Shared close-out for an early finish or any path that cleared _pressDown.
            _pressDown = false;
            _over = true;
            SetAlpha(true);
            if (_loopPointAnim != null)
            {
                Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
                _loopPointAnim = null;
            }
            Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
        }
    }

    void PlayAnim(Transform t)
    {
        // Starts the lane track animation, then the looping header animation if none is running;
        // with one already running, a one-shot header animation plays instead.
        PlayTrackAnim(t);
        if (!_loopPointAnim)
        {
            var headerAnim = AnimationPlayer.PlayLoopPointAnim(key.transform.position, KeyType.LINK_KEY_HEADER);
            _loopPointAnim = headerAnim;
            return;
        }
        AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.LINK_KEY_HEADER, null);
    }

    void PlayAnimEnd(Transform t)
    {
        // Hands the looping header animation to a final point animation, clears the reference,
        // then fades the lane under t.
        int road = (int)((t.position.x + DesignResolution.Width / 2f) / (DesignResolution.Width / 4f)) + 1;

        if (_loopPointAnim)
        {
            AnimationPlayer.PlayPointAnim(key.transform.position, KeyType.LINK_KEY_HEADER, _loopPointAnim);
            _loopPointAnim = null;
        }
        
        AnimationPlayer.ChangeLoopTrackAnimFadeOut(road);
    }

    void PlayTrackAnim(Transform t)
    {
        // Lane number from world x: with width 1080 and x = 135, (135 + 540) / 270 = 2.5 truncates
        // to 2, giving lane 3.
        int road = (int)((t.position.x + DesignResolution.Width / 2f) / (DesignResolution.Width / 4f)) + 1;
        AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
        AnimationPlayer.PlayLoopTrackAnim(road);
        // Remembered so the next call, and every cleanup path, fades the right lane; it starts at
        // 0 before any track plays.
        _lastRoad = road;
    }

    void PlayFrameAnim()
    {
        AnimationPlayer.PlayShockAnim(KeyType.LINK_KEY_HEADER);
    }

    void Update()
    {
        // All per-frame work stops once _over is set.
        if (_over == true)
            return;

        var perfectLineWorldspaceZ = TransformUtils.GetPerfectLineWorldPosZ();

        if (_pressDown == true)
        {
            if (_isAutoPlay == true)
            {
                Touch t = new Touch();
                t.fingerId = -_entity.keyIndex.value - 1;
                UpdateLine();
            }
            else
            {
                UpdateLine();
            }
            // Every fifth held frame plays the shock animation; the particle effect follows the
            // marker after each 0.1 s of hold time.
            _animFrame++;
            if (_animFrame == 5)
            {
                PlayFrameAnim();
                _animFrame = 0;
            }
            _liziTime += Time.deltaTime;
            if (_liziTime > 0.1f)
            {
                float pressingRoad = (key.transform.position.x + DesignResolution.Width / 2f) / (DesignResolution.Width / 4f);
                AnimationPlayer.PlayBattleLiziAnim(key.transform.position, false);
                _liziTime = 0;
            }

            // 计时
            var heightOffset = _keyBodys[_keyBodys.Count - 1].transform.position.z - key.transform.position.z;
            // Progress is keyHeight minus the distance from the marker to the last piece, counted
            // in item heights and rounded up. Each new positive count records one combo with the
            // press's judgement; keyHeight 600 with 450 left and item height 100 gives ceil(1.5) =
            // 2.
            if (heightOffset > 0)
            {
                heightOffset = _entity.keyHeight.value - heightOffset;
                var comboTimes = (int)Math.Ceiling(heightOffset / _itemHeight);
                if (comboTimes > 0 && comboTimes != _comboTimes)
                {
                    _comboTimes = comboTimes;
                    Sources.Mono.Utils.TouchKeyChecker.RecordCombo(_comboType);
                }
            }
        }
        else if (_stopDelay > 0 && key.transform.position.z - perfectLineWorldspaceZ < 0)
        {
            // When not held and behind the perfect line, the entity keeps moving for _stopDelay
            // seconds by the camera's movement scaled by KeyDecelerate.
            _stopDelay -= Time.deltaTime;
            var position = transform.position;
            position.z += (_contexts.battle.mainCameraEntity.position.value.z - _lastCameraPosZ) * Constants.KeyDecelerate;
            _entity.ReplacePosition(position);
        }

        // Updated last so UpdateLine and the drift above both measure only this frame's camera
        // movement.
        _lastCameraPosZ = _contexts.battle.mainCameraEntity.position.value.z;
    }

    void OnDestroy()
    {
        // Returns the looping header animation to the pool and fades the last lane's track; the
        // miss, pause and disable handlers do the same.
        if (_loopPointAnim != null)
        {
            Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
    }

    public void OnKeyRevival(KeyEntity entity)
    {
        // Acts only when the entity is flagged for revival. It clears the flag, makes the key
        // pressable again, restores the first vertical line to its full length from the root and
        // puts the marker back at the root.
        if (!entity.isKeyRevival)
            return;

        entity.isKeyRevival = false;
        _over = false;
        _pressDown = false;
        _stopDelay = Constants.KeyStopDelay;
        var distance = _keyBodys[0].transform.position.z - transform.position.z;
        var localScale = _keyBodys[0].transform.localScale;
        localScale.z = distance / _lineLenght;
        _keyBodys[0].transform.localScale = localScale;
        key.transform.position = transform.position;
        SetAlpha(false);
    }

    public void OnKeyMiss(KeyEntity entity)
    {
        // Releases the animations but leaves _over and _pressDown as they are.
        SetAlpha(true);

        if (_loopPointAnim != null)
        {
            Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
    }

    public void OnDestroyed(KeyEntity entity)
    {
        // The view is destroyed together with its entity, which also runs OnDisable and OnDestroy.
        Destroy(gameObject);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (_loopPointAnim != null)
        {
            Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);

        // A pause during a hold also deactivates the whole key.
        if (_pressDown)
        {
            gameObject.SetActive(false);
        }
    }

    public void OnKeyAutoPlay(KeyEntity entity)
    {
        // Presses through the synthetic fingerId -1 path in OnTouchDown, which is judged PERFECT.
        _isAutoPlay = true;

        Touch t = new Touch();
        t.fingerId = -1;
        OnTouchDown(t);
    }

    private void OnDisable()
    {
        if (_loopPointAnim != null)
        {
            Sources.Mono.Utils.ObjectPoolManager.Instance.RecyclBattleSpineAnim(_loopPointAnim);
            _loopPointAnim = null;
        }
        Sources.Mono.Utils.AnimationPlayer.ChangeLoopTrackAnimFadeOut(_lastRoad);
    }

    void SetAlpha(bool alpha)
    {
    }
}
