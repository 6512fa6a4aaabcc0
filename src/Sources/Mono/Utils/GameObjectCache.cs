/*
 * Finds scene objects on first access and keeps them in static fields for later calls. The objects
 * are cameras, canvases, key-panel children and effect objects under the track root. Lookups use
 * an object name or a slash-separated hierarchy path. Most effect getters reach their objects
 * through TrackGameObject, so the track root must be active the first time any of them runs.
 * Indexed getters take 1-based indices and return null outside their range. ActiveTrackGameObject
 * uses several of these getters to hide leftover effects before it switches the track camera and
 * root.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Sources.Mono.Views.Ui.MainUI;

namespace Sources.Mono.Utils
{
    /// <summary>
    /// Has only static members, so every caller shares the same cached references.
    /// </summary>
    public class GameObjectCache
    {
        #region MainCamera

        private static Camera _mainCamera;

        public static Camera MainCamera
        {
            get
            {
                // `is null` tests the plain reference, so once the field is set it is reused. A
                // new lookup runs only while the field is still unset, for example when
                // Camera.main returned null because no enabled camera carries the MainCamera tag.
                if (_mainCamera is null)
                {
                    _mainCamera = Camera.main;
                }

                return _mainCamera;
            }
        }
        #endregion

        #region BackgroundCamera

        private static Camera _backgroundCamera;

        public static Camera BackgroundCamera
        {
            get
            {
                if (_backgroundCamera is null)
                {
                    // GameObject.Find only sees active objects. If no active "BackgroundCamera"
                    // exists, Find returns null and the GetComponent call throws. The other camera
                    // getters below follow the same rule for their own names.
                    _backgroundCamera = GameObject.Find("BackgroundCamera").GetComponent<Camera>();
                }

                return _backgroundCamera;
            }
        }

        #endregion

        #region ForegroundCamera

        private static Camera _foregroundCamera;

        public static Camera ForegroundCamera
        {
            get
            {
                if (_foregroundCamera is null)
                {
                    _foregroundCamera = GameObject.Find("ForegroundCamera").GetComponent<Camera>();
                }

                return _foregroundCamera;
            }
        }

        #endregion

        #region TrackCamera

        private static Camera _trackCamera;

        public static Camera TrackCamera
        {
            get
            {
                if (_trackCamera is null)
                {
                    _trackCamera = GameObject.Find("TrackCamera").GetComponent<Camera>();
                }

                return _trackCamera;

            }
        }

        #endregion

        #region TrackGameObject

        private static GameObject _trackGameObject;

        public static GameObject TrackGameObject
        {
            get
            {
                if (_trackGameObject is null)
                {
                    // Unlike the camera getters, this one returns null when "TrackObj" is missing
                    // or inactive, and keeps retrying on later calls. The effect getters further
                    // down dereference the result at once.
                    _trackGameObject = GameObject.Find("TrackObj");
                }

                return _trackGameObject;
            }
        }

        /// <summary>
        /// Shows or hides the battle track. On hide it also switches off the success, combo-step
        /// and double effects, so none of them is still visible when the track is shown again.
        /// </summary>
        public static void ActiveTrackGameObject(bool act)
        {
            // Runs for both values of act, so the miss animation's Animator stays off after any
            // call.
            BattleMissAnim.GetComponent<Animator>().enabled = false;

            if (act == false)
            {
                // These lookups run before TrackGameObject is deactivated in the last line. On a
                // first call with act false, TrackObj can therefore still be found while it is
                // active.
                SuccessfulLiziAnim.SetActive(false);
                SuccessfulDhAnim.SetActive(false);
                
                foreach (var go in GetComboStepAnims())
                {
                    go.SetActive(false);
                }
                GetDoubleAnim(1).SetActive(false);
                GetDoubleAnim(2).SetActive(false);
            }

            // The camera and the root are switched together; the camera comes first.
            TrackCamera.enabled = act;
            TrackGameObject.SetActive(act);
        }

        #endregion

        #region UIEffectCamera

        private static Camera _uiEffectCamera;

        public static Camera UIEffectCamera
        {
            get
            {
                if (_uiEffectCamera is null)
                {
                    _uiEffectCamera = GameObject.Find("UIEffectCamera").GetComponent<Camera>();
                }

                return _uiEffectCamera;
            }
        }

        #endregion

        #region UICamera

        private static Camera _UICamera;

        public static Camera UICamera
        {
            get
            {
                if (_UICamera is null)
                {
                    _UICamera = GameObject.Find("UICamera").GetComponent<Camera>();
                }

                return _UICamera;
            }
        }
        #endregion

        #region BackgroundCanvas

        private static GameObject _backgroundCanvas;

        public static GameObject BackgroundCanvas
        {
            get
            {
                if (_backgroundCanvas is null)
                {
                    _backgroundCanvas = GameObject.Find("BackgroundCanvas");
                }

                return _backgroundCanvas;

            }
        }

        #endregion

        #region ForegroundCanvas

        private static GameObject _foregroundCanvas;

        public static GameObject ForegroundCanvas
        {
            get
            {
                if (_foregroundCanvas is null)
                {
                    _foregroundCanvas = GameObject.Find("ForegroundCanvas");
                }

                return _foregroundCanvas;

            }
        }

        #endregion

        #region PerfectLine

        private static GameObject _perfectLine;

        public static GameObject PerfectLine
        {
            get
            {
                if (_perfectLine is null)
                {
                    // A path argument makes Find walk the hierarchy one name per segment. The
                    // lookup fails if the key panel sits under a differently named canvas.
                    _perfectLine = GameObject.Find("BackgroundCanvas/KeyPanel/perfectLine");
                }

                return _perfectLine;

            }
        }

        #endregion
        
        #region ViewLine

        private static GameObject _viewLine;

        public static GameObject ViewLine
        {
            get
            {
                if (_viewLine is null)
                {
                    _viewLine = GameObject.Find("BackgroundCanvas/KeyPanel/viewLine");
                }

                return _viewLine;

            }
        }

        #endregion



        #region KeyPoint
        /// <summary>
        /// Built once, holding the four key objects in order key1..key4. A key that is not found is
        /// stored as null and stays null.
        /// </summary>
        private static List<GameObject> _keysPoints;

        public static GameObject GetKeyPoint(int index)
        {
            // Valid indices are 1 to 4. Any other value, including 0, returns null without
            // building the list.
            if (index < 1 || index > 4)
                return null;

            if (_keysPoints == null)
            {
                _keysPoints = new List<GameObject>(4);
                for (int i = 1; i <= 4; ++i)
                {
                    _keysPoints.Add(GameObject.Find($"BackgroundCanvas/KeyPanel/key{i}"));
                }
            }

            // Index 1 reads slot 0 (key1), and index 4 reads slot 3 (key4).
            return _keysPoints[index - 1];
        }
        #endregion

        #region KeyPanel

        private static List<float> _keyPanelVBoundary;

        /// <summary>
        /// Returns the key panel's lower and upper edge as screen-space y values from the
        /// background camera. The values are computed on the first call and reused afterwards.
        /// </summary>
        public static List<float> GetKeyPanelVBoundary()
        {
            var camera = BackgroundCamera;
            // The BackgroundCamera getter has just filled _backgroundCamera, so this test guards
            // against the lookup that line made.
            if (!(_backgroundCamera is null))
            {
                if (_keyPanelVBoundary == null)
                {
                    // Treats the panel's world position as its vertical centre and its rect height
                    // as its extent.
                    var keyPanel = GameObject.Find("BackgroundCanvas/KeyPanel").GetComponent<RectTransform>();
                    var keyPanelY = keyPanel.position.y;
                    var keyPanelHeight = keyPanel.rect.height;
                
                    // For example, with y = 0 and height = 200, the world points y = -100 and y =
                    // 100 are projected to screen pixels. v2 is the lower edge and v1 the upper.
                    var v2 = camera.WorldToScreenPoint(new Vector3(0, keyPanelY - keyPanelHeight / 2.0f, 0));
                    var v1 = camera.WorldToScreenPoint(new Vector3(0, keyPanelY + keyPanelHeight / 2.0f, 0));

                    // Element 0 is the lower edge and element 1 the upper edge.
                    _keyPanelVBoundary = new List<float>(2) { v2.y, v1.y };
                }
            }

            return _keyPanelVBoundary;
        }

        #endregion



        #region KeyTest

        private static GameObject _keyTest;

        public static GameObject KeyTest
        {
            get
            {
                if (_keyTest is null)
                {
                    _keyTest = GameObject.Find("KeyTest");
                }

                return _keyTest;

            }
        }

        #endregion


        #region TrackAnim

        private static List<GameObject> _trackAnims;

        public static GameObject GetTrackAnim(int index)
        {
            if (index < 1 || index > 4)
                return null;

            if (_trackAnims == null)
            {
                _trackAnims = new List<GameObject>(4);
                for (int i = 1; i <= 4; ++i)
                {
                    // Transform.Find also finds inactive children, so the effects can be fetched
                    // while they are hidden. A missing child makes `.gameObject` throw instead of
                    // storing null.
                    _trackAnims.Add(TrackGameObject.transform.Find("BattleBgAnim").Find($"TrackAnim{i}").gameObject);
                }
            }

            return _trackAnims[index - 1];
        }

        #endregion

        #region KeyAnim

        private static List<GameObject> _keyAnims;

        public static GameObject GetKeyAnim(int index)
        {
            if (index < 1 || index > 4)
                return null;

            if (_keyAnims == null)
            {
                _keyAnims = new List<GameObject>(4);
                for (int i = 1; i <= 4; ++i)
                {
                    _keyAnims.Add(TrackGameObject.transform.Find("BattleBgAnim").Find($"KeyAnim{i}").gameObject);
                }
            }

            return _keyAnims[index - 1];
        }

        #endregion

        #region ShockAnim

        private static GameObject _battleShockAnim;

        public static GameObject BattleShockAnim
        {
            get
            {
                if (_battleShockAnim is null)
                {
                    _battleShockAnim = TrackGameObject.transform.Find("BattleBgAnim").Find("ShockAnim").gameObject;
                }

                return _battleShockAnim;
            }
        }

        #endregion

        #region ShuangJi

        private static List<GameObject> _doubleAnims;

        public static GameObject GetDoubleAnim(int index)
        {
            // Only indices 1 and 2 exist here.
            if (index < 1 || index > 2)
                return null;

            if (_doubleAnims == null)
            {
                _doubleAnims = new List<GameObject>(2);
                for (int i = 1; i <= 2; ++i)
                {
                    // The child names come out as shuangji_lz_01 and shuangji_lz_02.
                    _doubleAnims.Add(TrackGameObject.transform.Find("shuangji_tx_lz_all").Find($"shuangji_lz_0{i}").gameObject);
                }
            }

            return _doubleAnims[index - 1];
        }
        #endregion
        
        #region TestImage

        private static List<Transform> _testImg;

        public static Transform GetTestImage(int index)
        {
            if (index < 1 || index > 4)
                return null;

            if (_testImg == null)
            {
                _testImg = new List<Transform>(4);
                for (int i = 1; i <= 4; ++i)
                {
                    // Transform.Find returns null for a missing child; that null is stored, and
                    // Show/HideTestImage check for it.
                    var childTrans = ForegroundCanvas.transform.Find($"Image{i}");
                    _testImg.Add(childTrans);
                }
            }

            return _testImg[index - 1];
        }

        public static void ShowTestImage(int index)
        {
            Debug.Log("ShowTestImage  "+index);
            // Takes a 0-based index. An index of 0 shows Image1, 3 shows Image4, and 4 maps to 5,
            // which is out of range, so nothing happens.
            var go = GetTestImage(index + 1);
            if (go != null)
            {
                go.gameObject.SetActive(true);
            }
        }

        public static void HideTestImage(int index)
        {
            var go = GetTestImage(index + 1);
            if (go != null)
            {
                go.gameObject.SetActive(false);
            }
        }

        #endregion
        
        #region BattleMissAnim

        private static GameObject _battleMissAnim;
        
        public static GameObject BattleMissAnim
        {
            get
            {
                if (_battleMissAnim is null)
                {
                    // A direct child of the track root; ActiveTrackGameObject reads its Animator.
                    _battleMissAnim = TrackGameObject.transform.Find("guidao_miss_dh").gameObject;
                }

                return _battleMissAnim;
            }
        }
        #endregion

        // 主界面Layout
        private static GameObject _mainScrollLayout;
        public static GameObject MainScrollLayout
        {
            get
            {
                // Uses Unity's == here, so a destroyed layout also counts as missing. The lookup
                // repeats on each access until the main panel exists.
                if (_mainScrollLayout == null)
                {
                    // The "(Clone)" suffix is the name Unity gives an instantiated prefab, so this
                    // finds a main panel spawned at runtime. If no active "Canvas" exists, the
                    // Find call throws.
                    var mainUI = GameObject.Find("Canvas").transform.Find("MainPanel(Clone)");
                    if(mainUI!=null)
                        _mainScrollLayout = mainUI.GetComponent<MainPanel>().scrollLayout;
                }

                return _mainScrollLayout;
            }
        }

        #region ComboStepAnim

        /// <summary>
        /// Starts as an empty list, so Count rather than null marks the not-yet-filled state.
        /// </summary>
        private static List<GameObject> _comboStepAnims = new List<GameObject>();

        public static List<GameObject> GetComboStepAnims()
        {
            // Fills the list with the three combo-step objects on first use. The cached list
            // itself is returned, so a caller that changes it changes the cache.
            if (_comboStepAnims.Count == 0)
            {
                _comboStepAnims.Add(TrackGameObject.transform.Find("jieduan_tx_all_01").gameObject);
                _comboStepAnims.Add(TrackGameObject.transform.Find("jieduan_tx_all_02").gameObject);
                _comboStepAnims.Add(TrackGameObject.transform.Find("jieduan_tx_all_03").gameObject);
            }
            return _comboStepAnims;
        }

        #endregion
        
        #region ComboStepBaoAnim

        private static List<GameObject> _comboStepBaoAnims = new List<GameObject>();

        public static List<GameObject> GetComboStepBaoAnims()
        {
            // Same fill-on-empty rule as GetComboStepAnims, here for the three "bao" objects.
            if (_comboStepBaoAnims.Count == 0)
            {
                _comboStepBaoAnims.Add(TrackGameObject.transform.Find("jieduan_bao_dh_01").gameObject);
                _comboStepBaoAnims.Add(TrackGameObject.transform.Find("jieduan_bao_dh_02").gameObject);
                _comboStepBaoAnims.Add(TrackGameObject.transform.Find("jieduan_bao_dh_03").gameObject);
            }
            return _comboStepBaoAnims;
        }

        #endregion
        
        #region SuccessfulAnim

        private static GameObject _successfulLiziAnim;

        public static GameObject SuccessfulLiziAnim
        {
            get
            {
                if (_successfulLiziAnim is null)
                {
                    // A missing child makes `.gameObject` throw; the field then stays null, and
                    // the next access tries again.
                    _successfulLiziAnim = TrackGameObject.transform.Find("success_tx_lz_all").gameObject;
                }

                return _successfulLiziAnim;
            }
        }


        private static GameObject _successfulDhAnim;

        public static GameObject SuccessfulDhAnim
        {
            get
            {
                if (_successfulDhAnim is null)
                {
                    _successfulDhAnim = TrackGameObject.transform.Find("success_dh_all").gameObject;
                }

                return _successfulDhAnim;
            }
        }

        #endregion
    }
}
