/*
 * Static wrappers that forward each call to a static method of one Android Java class through
 * AndroidJavaClass, with one set for the main video and one for the preview. Every call creates
 * and disposes its own AndroidJavaClass, so no Java reference is held between calls. The bridge
 * relies on the Android player, where the named class must be present.
 */
using UnityEngine;

namespace Sources.Mono.Utils {
    /// <summary>
    /// The YouTube player is a native view: each call goes to its Java class, which reports the
    /// player's states back to VideoListener.OnVideoStateChange and gives the play time.
    /// </summary>
    public class YoutubePlayer
    {
        /// <summary>
        /// Fully qualified Java class name used by every call. It must expose static methods with
        /// the names used below.
        /// </summary>
        private const string JavaClass = "com.dormezo.dormezo_library.video.YoutubePlayer";

        public static void loadWithVideoId(string youtubeId, float startTime) {
            Call("loadWithVideoId", youtubeId, startTime);
        }

        public static void pauseVideo() {
            Call("pauseVideo");
        }
        
        public static void resumeVideo() {
            Call("resumeVideo");
        }
        
        public static void stopVideo() {
            Call("stopVideo");
        }

        public static void seekTo(float time) {
            Call("seekTo", time);
        }

        /// <summary>
        /// The only call that returns a value, so it uses CallStatic&lt;float&gt; directly instead
        /// of going through Call.
        /// </summary>
        public static float getCurrTime() {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                return pluginClass.CallStatic<float>("getCurrTime");
            }
        }
        
        public static void setVisible(bool visible) {
            Call("setVisible", visible);
        }
        
        public static void loadPreviewVideo(string youtubeId, float startTime) {
            Call("loadPreviewVideo", youtubeId, startTime);
        }

        public static void stopPreviewVideo() {
            Call("stopPreviewVideo");
        }

        public static void pausePreviewVideo() {
            Call("pausePreviewVideo");
        }

        public static void resumePreviewVideo() {
            Call("resumePreviewVideo");
        }

        public static void setPreviewVisible(bool visible) {
            Call("setPreviewVisible", visible);
        }

        /// <summary>
        /// Arguments pass through as params. For example, loadWithVideoId sends a string and a
        /// float, which must match a Java static method with those parameter types.
        /// </summary>
        private static void Call(string method, params object[] args) {
            using (var pluginClass = new AndroidJavaClass(JavaClass))
            {
                pluginClass.CallStatic(method, args);
            }
        }
    }
}
