/*
 * Shared settings grouped by use. They cover asset and rank endpoints with their file names and
 * asset type tags, battle timing values, HTTP status codes, ad place ids, request priorities,
 * headset type codes, debugging switches, an opaque and a quarter-alpha white color, and key
 * motion tuning.
 */
using UnityEngine;

internal static class Constants
{
    public const string CnfAssetUrl = "http://assets.example/";
    public const string ResAssetUrl = "http://assets.example/";
    public const string ResultRankUrl = "https://ranks.example/ranks/ranks/song/update";
    public const string MainRankUrl = "https://ranks.example/ranks/ranks/song/list";
    public const string AssetLastUpdateFile = "manifest.json";
    public const string AssetVersionConfigFile = "asset-version.json";
    public const string DefaultAssetVersionConfigFile = "default-remote-asset-version.json";
    public const string AssetTypeExcel = "excel";
    public const string AssetTypeDormezo = "song";
    public const string AssetTypeMp3 = "mp3";
    public const string RankUrlToken = "YOUR_RANK_URL_TOKEN";

    public const float StepMaxTime = 0.02f;
    public const float StepMidTime = 0.016f;
    public const float StepMinTime = 0.013f;
    public const float Mp3Delay = 0.156f;
    public const float YoutubeDelay = 0.022f;
    public const bool IsVibrateOn = true;
    /// <summary>
    /// Seconds that AudioPlayingListener moves the battle clock back on app pause, clamped there to
    /// the current time.
    /// </summary>
    public const float RollbackTime = 1f;
    public const string SongDefaultImage = "Textures/shouye_lb_mr_fm";

    /// <summary>
    /// Standard HTTP statuses, plus -1001 for a null URL. That code is negative, so it cannot match
    /// any real server status.
    /// </summary>
    public const int HttpResponseOk = 200;
    public const int HttpResponseOkPartial = 206;
    public const int HttpResponseNotModified = 304;
    public const int HttpResponseErrorUrlIsNull = -1001;
    public const int HttpResponseRangeNotSatisfiable = 416;

    /// <summary>
    /// Ad place id strings. AdUtils passes a place id to the ad manager and copies the callback's
    /// id into AdRewarded and AdClosed entities.
    /// </summary>
    public const string AdPlaySongInterAd = "PlaySongInterAd";
    public const string AdBattlePanelRewardAd = "BattlePanelRewardAd";
    public const string AdMainPanelRewardAd = "MainPanelRewardAd";
    public const string AdCoinPanelRewardAd = "CoinPanelRewardAd";
    public const string AdCoinSongPanelRewardAd = "CoinSongPanelRewardAd";
    public const string AdEnergePanelRewardAd = "EnergePanelRewardAd";
    public const string AdResultPanelRewardAd = "ResultPanelRewardAd";
    public const string AdRevivalPanelRewardAd = "RevivalPanelRewardAd";
    public const string AdDailyRewardPanelRewardAd = "DailyRewardPanelRewardAd";
    public const string AdLuckyBoxPanelRewardAd = "LuckyBoxPanelRewardAd";
    public const string AdBattleHpPanelRewardAd = "BattleHpPanelRewardAd";

    public const int RequestPriorityDefault = -1;
    public const int RequestPrioritySong = 10;
    public const int RequestPriorityImage = -10;

    public const int HeadsetTypeNone = 0;
    public const int HeadsetTypeWired = 1;
    public const int HeadsetTypeWireless = 2;

    /// <summary>
    /// These are static rather than const, so they can change at run time. CameraController reads
    /// EnableKeyDebugging both at init and every frame.
    /// </summary>
    public static bool EnableKeyDebugging = false;
    public static bool EnableDelayDebugging = true;

    /// <summary>
    /// Full alpha versus 0.25 alpha, both white.
    /// </summary>
    public static Color OPAQUE = new Color(1f, 1f, 1f, 1f);
    public static Color ALPHA = new Color(1f, 1f, 1f, 0.25f);

    public static float KeyStopDelay = 0.3f;
    public static float KeyDecelerate = 0.67f;
    public static float LONG_KEY_MULTIPLE = 0.5f;
}
