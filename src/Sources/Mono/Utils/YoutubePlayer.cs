namespace Sources.Mono.Utils {
    /// <summary>
    /// Every member does nothing, and getCurrTime always returns 0, so callers get no playback.
    /// </summary>
    public class YoutubePlayer
    {
        public static void loadWithVideoId(string youtubeId, float startTime) {
        }

        public static void pauseVideo() {
        }
        
        public static void resumeVideo() {
        }
        
        public static void stopVideo() {
        }

        public static void seekTo(float time) {
        }

        public static float getCurrTime() {
            return 0;
        }
        
        public static void setVisible(bool visible) {
        }
        
        public static void loadPreviewVideo(string youtubeId, float startTime) {
        }

        public static void stopPreviewVideo() {
        }

        public static void pausePreviewVideo() {
        }

        public static void resumePreviewVideo() {
        }

        public static void setPreviewVisible(bool visible) {
        }
    }
}
