/*
 * Judges touches against keys in a four-lane view and records the outcome in the shared battle and
 * user-state contexts. Init must run once before GetComboType or FixTouchPosition. It caches the
 * key panel's vertical screen bounds, the screen positions of eight marker points on the panel,
 * and the main camera. GetComboType rejects touches outside the panel band or in a different lane
 * from the key, then grades by how far the key's z lies from the perfect line. RecordCombo applies
 * a grade to best combo, combo, score and the per-grade counts.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sources.Mono.Utils {
    public static class TouchKeyChecker {
        /// <summary>
        /// Set on the first Init call so that later calls return at once. The cached positions
        /// therefore reflect the screen and cameras as they were at that first call.
        /// </summary>
        private static bool _isInited;
        /// <summary>
        /// Screen-y range of the key panel. GetComboType treats [0] as the lowest and [1] as the
        /// highest accepted touch y.
        /// </summary>
        private static List<float> _keyPanelVBoundary;
        /// <summary>
        /// Screen positions of the panel markers. FixTouchPosition uses the unsuffixed points for
        /// all four lanes. It uses the points with suffix 2 only in lanes 1 and 4, where it
        /// averages them with the first set.
        /// </summary>
        private static Vector2 _pointLeftTopPos;
        private static Vector2 _pointLeftBottomPos;
        private static Vector2 _pointRightTopPos;
        private static Vector2 _pointRightBottomPos;
        
        private static Vector2 _pointLeftTopPos2;
        private static Vector2 _pointLeftBottomPos2;
        private static Vector2 _pointRightTopPos2;
        private static Vector2 _pointRightBottomPos2;

        /// <summary>
        /// Grade windows in world z units around the perfect line. A key is PERFECT from 200 below
        /// to 140 above, GREAT from 250 below to 180 above, and otherwise GOOD. The Good values are
        /// used only to size the debug sprites.
        /// </summary>
        private static float GoodOffsetTop = 300;
        private static float GoodOffsetBottom = 300;
        
        private static float GreatOffsetTop = 180;
        private static float GreatOffsetBottom = 250;
        
        private static float PerfectOffsetTop = 140;
        private static float PerfectOffsetBottom = 200;

        /// <summary>
        /// Horizontal plane y = 0 with normal +y. Screen touches are ray-cast onto it to find a
        /// world z.
        /// </summary>
        private static Plane _planeZ10 = new(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
        private static Camera _mainCamera;

        /// <summary>
        /// Needs BackgroundCanvas/KeyPanel and its eight Point children in the scene.
        /// GameObject.Find returns null for a missing path, and the following GetComponent then
        /// throws.
        /// </summary>
        public static void Init() {
            if (_isInited) return;
            _isInited = true;

            var cam = GameObjectCache.BackgroundCamera;
            var keyPanelTransform = GameObject.Find("BackgroundCanvas/KeyPanel").GetComponent<RectTransform>();

            _keyPanelVBoundary = GameObjectCache.GetKeyPanelVBoundary();

            RectTransform points;
           
            // Debug mode only. It fades the panel image to 0.3 alpha and sizes the six KeyTest
            // bands to screen width by each grade offset, so the grading windows become visible.
            if (Constants.EnableKeyDebugging) {
                
                var keyTestGO = GameObjectCache.KeyTest;
                
                var keyPanelTransformImage = keyPanelTransform.GetComponent<UnityEngine.UI.Image>();
                var keyPanelTransformImageColor = keyPanelTransformImage.color;
                keyPanelTransformImageColor.a = 0.3f;
                keyPanelTransformImage.color = keyPanelTransformImageColor;

                var perfectUp = keyTestGO.transform.Find("PerfectUp");
                var greatUp = keyTestGO.transform.Find("GreatUp");
                var goodUp = keyTestGO.transform.Find("GoodUp");
                var perfectDown = keyTestGO.transform.Find("PerfectDown");
                var greatDown = keyTestGO.transform.Find("GreatDown");
                var goodDown = keyTestGO.transform.Find("GoodDown");

                var width = Screen.width;

                perfectUp.GetComponent<SpriteRenderer>().size = new Vector2(width, PerfectOffsetTop);
                greatUp.GetComponent<SpriteRenderer>().size = new Vector2(width, GreatOffsetTop);
                goodUp.GetComponent<SpriteRenderer>().size = new Vector2(width, GoodOffsetTop);
                
                perfectDown.GetComponent<SpriteRenderer>().size = new Vector2(width, PerfectOffsetBottom);
                greatDown.GetComponent<SpriteRenderer>().size = new Vector2(width, GreatOffsetBottom);
                goodDown.GetComponent<SpriteRenderer>().size = new Vector2(width, GoodOffsetBottom);
            }

            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointLeftTop").GetComponent<RectTransform>();
            // Each marker's world position is converted to screen pixels through the background
            // camera, so FixTouchPosition can compare it directly with touch coordinates.
            _pointLeftTopPos = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointLeftBottom").GetComponent<RectTransform>();
            _pointLeftBottomPos = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointRightTop").GetComponent<RectTransform>();
            _pointRightTopPos = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointRightBottom").GetComponent<RectTransform>();
            _pointRightBottomPos = cam.WorldToScreenPoint(points.position);
            
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointLeftTop2").GetComponent<RectTransform>();
            _pointLeftTopPos2 = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointLeftBottom2").GetComponent<RectTransform>();
            _pointLeftBottomPos2 = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointRightTop2").GetComponent<RectTransform>();
            _pointRightTopPos2 = cam.WorldToScreenPoint(points.position);
            points = GameObject.Find("BackgroundCanvas/KeyPanel/PointRightBottom2").GetComponent<RectTransform>();
            _pointRightBottomPos2 = cam.WorldToScreenPoint(points.position);

            // Kept for the ray casts in GetComboType. Camera.main is the camera tagged MainCamera
            // at the moment Init runs.
            _mainCamera = Camera.main;
        }

        /// <summary>
        /// Best combo extends only while the same grade repeats. For example, PERFECT, PERFECT,
        /// GREAT leaves bestCombo at (1, GREAT), because a change of grade restarts it at 1. combo
        /// rises by one on every call, even for NONE. NONE changes none of the three per-grade
        /// counts.
        /// </summary>
        public static void RecordCombo(ComboType comboType) {
            
            var contexts = Contexts.sharedInstance;

            if (comboType == contexts.battle.bestCombo.comboType) {
                var bestComboCount = contexts.battle.bestCombo.count;
                contexts.battle.ReplaceBestCombo(bestComboCount + 1, contexts.battle.bestCombo.comboType);
            }
            else {
                contexts.battle.ReplaceBestCombo(1, comboType);
            }

            var combo = contexts.battle.combo.count;
            contexts.battle.ReplaceCombo(combo + 1, comboType);

            var score = contexts.battle.score.value;
            // The integer value of the ComboType enum is the score awarded for that grade.
            score += (int)comboType;
            contexts.battle.ReplaceScore(score);

            var perfectScore = contexts.battle.scoreTypeCount.perfectCount;
            var greatScore = contexts.battle.scoreTypeCount.greatCount;
            var goodScore = contexts.battle.scoreTypeCount.goodCount;

            if (comboType == ComboType.PERFECT) {
                perfectScore++;
            }
            else if (comboType == ComboType.GREAT) {
                greatScore++;
            }
            else if (comboType == ComboType.GOOD) {
                goodScore++;
            }

            // All three counts are written back together, with at most one of them raised.
            contexts.battle.ReplaceScoreTypeCount(perfectScore, greatScore, goodScore);
        }

        /// <summary>
        /// keyType values map to bit (keyType - 1); for example, keyType 3 sets bit 2 (value 4).
        /// ReplaceKeyTypesPlayed is called only when that bit was not already set, so replaying a
        /// known type causes no update.
        /// </summary>
        public static void RecordKeyPlayed(KeyType keyType) {
            var contexts = Contexts.sharedInstance;

            // keyTypesPlayed 是一个二进制方式，用于记录玩家已经玩过的美术资源
            var v = contexts.userState.keyTypesPlayed.value;
            v |= 1 << ((int)keyType - 1);
            if (v != contexts.userState.keyTypesPlayed.value) {
                contexts.userState.ReplaceKeyTypesPlayed(v);
            }
        }

        /// <summary>
        /// Checks run in this order: touch inside the panel's screen-y band, the auto-play
        /// shortcut, same lane, and the touch's ground hit lying within the battle service's window
        /// around the key's z. Only then is the key's own z, not the touch's, graded against the
        /// perfect line.
        /// </summary>
        public static ComboType GetComboType(Vector3 keyPos, Vector2 touchPos) {
            if (touchPos.y < _keyPanelVBoundary[0] || touchPos.y > _keyPanelVBoundary[1]) {
                return ComboType.NONE;
            }

            // 自动播放时 x 为 0 的点击, 全都是 Perfect
            if (Contexts.sharedInstance.battle.isAutoPlay && touchPos.x == 0) {
                return ComboType.PERFECT;
            }

            // If the ray misses the plane, hit stays at zero, and the z window test below is made
            // against z = 0.
            var hit = Vector3.zero;
            var ray = _mainCamera.ScreenPointToRay(touchPos);

            if (_planeZ10.Raycast(ray, out var enter)) hit = ray.GetPoint(enter);

            // Gives a 0-based lane from the key's world x across the design width centred on 0.
            // For example, if the design width were 1000, x = -200 would give (-200 + 500) / 250 =
            // 1.2, truncated to lane 1.
            var keyRoad = (int)((keyPos.x + DesignResolution.Width / 2) / (DesignResolution.Width / 4));
            // FindTouchedRoad numbers lanes 1 to 4, so 1 is subtracted to match keyRoad's 0-based
            // index.
            var touchRoad = FindTouchedRoad(touchPos, keyRoad) - 1;

            if (keyRoad != touchRoad) return ComboType.NONE;

            if (hit.z < keyPos.z - global::Services.Battle.GetKeyHitTestDown() ||
                hit.z > keyPos.z + global::Services.Battle.GetKeyHitTestUp()) {
                return ComboType.NONE;
            }

            var defaultCombo = ComboType.NONE;

            var perfectLineWorldPosZ = TransformUtils.GetPerfectLineWorldPosZ();

            // Worked case with the perfect line at z = 1000: a key at z = 850 is PERFECT (800 to
            // 1140), z = 770 is GREAT (750 to 1180), and z = 700 falls through to GOOD.
            if (keyPos.z >= (perfectLineWorldPosZ - PerfectOffsetBottom) &&
                keyPos.z <= ( perfectLineWorldPosZ + PerfectOffsetTop)) {
                defaultCombo = ComboType.PERFECT;
            }
            else if (keyPos.z >= (perfectLineWorldPosZ - GreatOffsetBottom) && keyPos.z <= (perfectLineWorldPosZ + GreatOffsetTop)) {
                defaultCombo = ComboType.GREAT;
            }
            else {
                defaultCombo = ComboType.GOOD;
            }

            return defaultCombo;
        }

        /// <summary>
        /// Splits the screen width into quarters, with lane 1 at the left. A point exactly on a
        /// boundary goes to the left lane; on a 1080-pixel screen, x = 270 is lane 1 and x = 271 is
        /// lane 2. Values beyond the screen edges land in lane 1 or lane 4.
        /// </summary>
        public static int FindTouchedRoad(Vector2 touchPos, int keyRoad = -1) {
            var road = -1;
            var touchedRoad = touchPos.x;

            if (touchedRoad <= Screen.width / 4f)
            {
                road = 1;
            }
            else if (touchedRoad <= Screen.width / 2f)
            {
                road = 2;
            }
            else if (touchedRoad <= Screen.width * 3f / 4f)
            {
                road = 3;
            }
            else
            {
                road = 4;
            }

            return road;
        }

        /// <summary>
        /// Keeps the touch's y and replaces x with a midpoint between two lines at that y, chosen
        /// by the lane the raw x falls in. Lane 1 averages the two left marker lines, lanes 2 and 3
        /// average one side's marker line with the screen centre, and lane 4 averages the two right
        /// marker lines. The marker points are set only by Init.
        /// </summary>
        public static Vector2 FixTouchPosition(Vector2 touchPos) {
            var width = Screen.width;
            var fixedTouchPosition = touchPos;

            var road = FindTouchedRoad(touchPos);

            var y = touchPos.y;
            var x = 0f;
            if (road == 1) {
                // Finds x on the line through a top and a bottom marker at height y, as (y -
                // top.y) / slope + top.x, where slope = dy/dx. For example, top (100, 900) and
                // bottom (0, 100) give slope 8, so y = 500 yields (500 - 900) / 8 + 100 = 50.
                var x1 = (y - _pointLeftTopPos.y) / ((_pointLeftBottomPos.y - _pointLeftTopPos.y) / (_pointLeftBottomPos.x - _pointLeftTopPos.x)) + _pointLeftTopPos.x;
                var x2 = (y - _pointLeftTopPos2.y) / ((_pointLeftBottomPos2.y - _pointLeftTopPos2.y) / (_pointLeftBottomPos2.x - _pointLeftTopPos2.x)) + _pointLeftTopPos2.x;
                x = (x1 + x2) / 2;
            }
            else if (road == 2) {
                var x1 = (y - _pointLeftTopPos.y) / ((_pointLeftBottomPos.y - _pointLeftTopPos.y) / (_pointLeftBottomPos.x - _pointLeftTopPos.x)) + _pointLeftTopPos.x;
                // Screen.width is an int, so width / 2 is integer division and rounds the centre
                // down on odd widths.
                var x2 = width / 2;
                x = (x1 + x2) / 2;
            }
            else if (road == 3) {
                var x1 = (y - _pointRightTopPos.y) / ((_pointRightBottomPos.y - _pointRightTopPos.y) / (_pointRightBottomPos.x - _pointRightTopPos.x)) + _pointRightTopPos.x;
                var x2 = width / 2;
                x = (x1 + x2) / 2;
            }
            else if (road == 4) {
                var x1 = (y - _pointRightTopPos.y) / ((_pointRightBottomPos.y - _pointRightTopPos.y) / (_pointRightBottomPos.x - _pointRightTopPos.x)) + _pointRightTopPos.x;
                var x2 = (y - _pointRightTopPos2.y) / ((_pointRightBottomPos2.y - _pointRightTopPos2.y) / (_pointRightBottomPos2.x - _pointRightTopPos2.x)) + _pointRightTopPos2.x;
                x = (x1 + x2) / 2;
            }

            fixedTouchPosition.x = x;

            return fixedTouchPosition;
        }
    }
}
