/*
 * Sizes an orthographic camera so that the 750-unit design width fills the screen width at any
 * aspect ratio.
 */
using UnityEngine;

namespace Sources.Mono
{
    public static class DesignResolution
    {
    	public static float Width = 750; // 设定宽
        public static float Height = 1334; // 设定高
        public static readonly float ItemHeight = 500;
    }

    public class ScreenAdaptator:MonoBehaviour {
        void Awake()
        {
            float orthographic = DesignResolution.Width;
            float currentRatio = (float)Screen.width / (float)Screen.height;
            // A 1080x1920 screen has a ratio of 0.5625, so the half-height is 750 / 0.5625 / 2 ≈
            // 666.7.
            var orthographicSize = orthographic / currentRatio / 2.0f;
            GetComponent<Camera>().orthographicSize = orthographicSize;
        }
    }
}
