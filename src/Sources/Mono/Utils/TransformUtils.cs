/*
 * Relates the main camera's view, the background UI camera and the ground plane y = 0 to get world
 * z positions of screen-space markers. For the perfect line and the view line, a marker's screen
 * point is taken through the background camera, and a ray is cast from the main camera onto the
 * plane. The stored value is the hit z minus the camera z minus GetMainCameraOriginalZ. Each
 * distance is computed once and cached in a static field, while GetPerfectLineWorldPosZ reads the
 * camera's current z on every call.
 */
using UnityEngine;

namespace Sources.Mono.Utils {
    public class TransformUtils {
        /**
         * 世界空间坐标对应的Canvas上的坐标
         * @param canvas canvas
         * @param camera canvas上的摄像机，不根据canvas render mode设置，需要传入对应的camera
         * @param worldPos 世界空间的坐标
         */
        public static Vector2 WorldPointToCanvasPoint(Canvas canvas, Camera camera, Vector3 worldPos) {
            // Viewport coordinates run from 0 to 1, so shifting by the pivot and scaling by the
            // canvas size gives a position relative to the pivot. For example, pivot 0.5, width
            // 1080 and viewport x 0.75 give 270.
            var viewportPoint = camera.WorldToViewportPoint(worldPos);
            var rectTransform = canvas.GetComponent<RectTransform>();
            var sizeDelta = rectTransform.sizeDelta;
            var pivot = rectTransform.pivot;
            return new Vector2((viewportPoint.x - pivot.x) * sizeDelta.x, (viewportPoint.y - pivot.y) * sizeDelta.y);
        }

        /// <summary>
        /// -1 marks a value not yet computed. If the ray misses the plane, it stays -1 and the cast
        /// is retried on the next call.
        /// </summary>
        private static int _cameraOriginalZ = -1;

        // 主摄像机，视口下边缘中点对应 Z 轴坐标（相对摄像机）， 不包含视角偏移
        public static int GetMainCameraOriginalZ() {
            if (_cameraOriginalZ == -1) {
                var ray = GameObjectCache.MainCamera.ScreenPointToRay(new Vector3(Screen.width / 2f, 0, 0));

                Plane plane = new(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
                if (plane.Raycast(ray, out var enter)) {
                    var pos = ray.GetPoint(enter);
                    // Both z values are truncated to int before subtracting. For example, a hit z
                    // of 512.7 and a camera z of -100.4 give 512 - (-100) = 612.
                    _cameraOriginalZ = (int)pos.z - (int)GameObjectCache.MainCamera.transform.position.z;
                }
            }

            return _cameraOriginalZ;
        }

        private static int _perfectLineDis = -1;

        // Perfect 线距离摄像机的距离
        public static int GetPerfectLineDis() {
            if (_perfectLineDis == -1) {
                var screenPos = RectTransformUtility.WorldToScreenPoint(GameObjectCache.BackgroundCamera,
                    GameObjectCache.PerfectLine.transform.position);
                var ray = GameObjectCache.MainCamera.ScreenPointToRay(screenPos);

                Plane plane = new(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
                if (plane.Raycast(ray, out var enter)) {
                    var pos = ray.GetPoint(enter);
                    // Measured from the same reference as GetMainCameraOriginalZ, so adding both
                    // to the camera z restores the line's world z.
                    _perfectLineDis = (int)pos.z - (int)GameObjectCache.MainCamera.transform.position.z -
                                      GetMainCameraOriginalZ();
                }
            }

            return _perfectLineDis;
        }

        // Perfect 线世界坐标
        public static float GetPerfectLineWorldPosZ() {
            // Camera z is read on each call, so the result follows camera movement while the two
            // cached offsets stay fixed.
            return GameObjectCache.MainCamera.transform.position.z + GetMainCameraOriginalZ() + GetPerfectLineDis();
        }

        private static int _viewLineDis = -1;

        // viewLine 线距离摄像机的距离
        public static int GetViewLineDis() {
            if (_viewLineDis == -1) {
                var screenPos =
                    RectTransformUtility.WorldToScreenPoint(GameObjectCache.BackgroundCamera,
                        GameObjectCache.ViewLine.transform.position);
                var ray = GameObjectCache.MainCamera.ScreenPointToRay(screenPos);
                
                Plane plane = new Plane(new Vector3(0, 1, 0), new Vector3(0, 0, 0));
                if (plane.Raycast(ray, out var enter)) {
                    var pos = ray.GetPoint(enter);
                    // Same method as GetPerfectLineDis, applied to the ViewLine marker.
                    _viewLineDis = (int)pos.z - (int)GameObjectCache.MainCamera.transform.position.z -
                                   GetMainCameraOriginalZ();
                }
            }

            return _viewLineDis;
        }

        /// <summary>
        /// Height of a canvas whose width is the design width and whose aspect matches the screen.
        /// For example, a design width of 1080 on a 1080×2340 screen gives 1080 / (1080 / 2340) =
        /// 2340.
        /// </summary>
        public static float CanvasHeight() {
            var width = DesignResolution.Width;
            var deviceRate = (float)Screen.width / (float)Screen.height;
            return width / deviceRate;
        }
    }
}
