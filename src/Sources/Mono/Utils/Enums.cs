/*
 * Enums for video state, login method, pool kind and vibration strength. KYoutubeVideoState and
 * VibrateType start at 1, so a default value of 0 matches none of their members.
 */
namespace Sources.Mono.Utils
{
    public enum KYoutubeVideoState
    {
        KYoutubeVideoStateLoadSuccess = 1,
        KYoutubeVideoStateLoadFailed = 2,
        KYoutubeVideoStateLoadBuffering = 3,
        KYoutubeVideoStatePlaying = 4,
        KYoutubeVideoStateResume = 5,
        KYoutubeVideoStatePaused = 6,
        KYoutubeVideoStateEnded = 7,
    }

    public enum LoginType
    {
        NotLoginIn = 0,
        Anonymously = 1,
        Facebook = 2,
        Google = 3,
        Apple = 4,
    }

    public enum PoolType
    {
        None = 0,
        Anim = 1,
    }

    public enum VibrateType
    {
        Light = 1,
        Medium = 2,
        Heavy = 3,
    }
}
