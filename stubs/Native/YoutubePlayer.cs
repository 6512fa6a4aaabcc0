// Stand-in for the phone's YouTube player view (Java class
// com.dormezo.dormezo_library.video.YoutubePlayer): no picture or sound. Its play time runs with the
// frame time while it plays, and it reports each state to the simulator's VideoListener
// ("Simulator(Clone)".OnVideoStateChange) on the next frame, as a native callback arrives.
using UnityEngine;

namespace Native
{
    [AndroidNative("com.dormezo.dormezo_library.video.YoutubePlayer")]
    public static class YoutubePlayer
    {
        // The KYoutubeVideoState values it reports.
        const int LoadSuccess = 1;
        const int Resume = 5;
        const int Paused = 6;

        static Clock s_Clock;
        static float s_Time;
        static bool s_Playing;

        public static void loadWithVideoId(string videoId, float startTime)
        {
            s_Time = startTime;
            s_Playing = false;
            Report(LoadSuccess);
        }

        public static void pauseVideo()
        {
            s_Playing = false;
            Report(Paused);
        }

        public static void resumeVideo()
        {
            s_Playing = true;
            Report(Resume);
        }

        public static void stopVideo()
        {
            s_Playing = false;
        }

        public static void seekTo(float time)
        {
            s_Time = time;
        }

        public static float getCurrTime()
        {
            return s_Time;
        }

        static void Report(int state)
        {
            if (s_Clock == null)
            {
                s_Clock = new GameObject("YoutubePlayerView").AddComponent<Clock>();
            }
            NativeCallbacks.Send("Simulator(Clone)", "OnVideoStateChange", state.ToString());
        }

        sealed class Clock : MonoBehaviour
        {
            void Update()
            {
                if (s_Playing)
                {
                    s_Time += Time.deltaTime;
                }
            }
        }
    }
}
