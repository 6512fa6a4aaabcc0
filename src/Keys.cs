/// <summary>
/// Holds the string keys for saved data: the fields of a song record, the top-level storage
/// entries, and the fields of user info and user state. The classes are internal and each value is
/// const, so the string is fixed wherever it is used. Renaming a member is harmless, but changing a
/// value means data already saved under the old string is no longer found.
/// </summary>
internal static class SongRecordKey
{
    /// <summary>
    /// This value is "song_records", which differs from StorageKey.SongRecord ("SongRecord"). The
    /// two keys cannot be swapped for one another.
    /// </summary>
    public const string SongRecords = "song_records";
    public const string Score = "score";
    public const string Stars = "stars";
    public const string IsFavorited = "isFavorited";
    public const string IsPurchased = "isPurchased";
    public const string HasPlayed = "hasPlayed";
    public const string HasHpShowed = "hasHpShowed";
}

/// <summary>
/// The values mix naming styles, for example "songlib", "jj_songlist" and "UserInfo". Each must be
/// kept exactly as written.
/// </summary>
internal static class StorageKey
{
    public const string PatchAssetVersion = "PatchAssetVersion";
    public const string PatchAssetConfig = "PatchAssetConfig";
    public const string RemoteAssetConfig = "RemoteAssetConfig";
    public const string SongLibrary = "songlib";
    public const string MainSongList = "jj_songlist";
    public const string ValueConfig = "value";
    public const string LanguageMusic = "language";
    public const string Robot = "Robot";
    public const string UserInfo = "UserInfo";
    public const string UserState = "UserState";
    public const string SongRecord = "SongRecord";
    public const string LastPlaySongId = "LastPlaySongId";
    public const string AppStoreScoreShowTimes = "AppStoreScoreShowTimes";
    public const string AppStoreScore = "AppStoreScore";
    public const string VipButtonPosition = "VipButtonPosition";
    public const string VipState = "VipState";
    public const string DeviceLanguage = "DeviceLanguage";
    public const string ShockState = "ShockState";
    public const string PushNotics = "PushNotics";
}

internal static class UserInfoKey
{
    public const string Uid = "uid";
    public const string Name = "name";
    public const string Avatar = "avatar";
}

internal static class UserStateKey
{
    public const string Coin = "coin";
    public const string Energy = "energy";
    public const string TotalStars = "total_stars";
    public const string EnergyTimestamp = "energy_timestamp";
    public const string CoinAdTimes = "coin_ad_times";
    public const string CoinAdWatchTime = "coin_ad_watch_time";
    public const string EnergyAdTimes = "energy_ad_times";
    public const string EnergyAdWatchTime = "energy_ad_watch_time";
    public const string RegTime = "reg_time";
    public const string BattleCounter = "battle_counter";
    public const string VibrateSetting = "vibrate_setting";
    public const string Mp3Delay = "mp3_delay";
    public const string YoutubeDelay = "youtube_delay";
    public const string LoginRewardTime = "login_reward_time";
    public const string Luckybox = "luckybox";
    public const string KeytypesPlayed = "keytypes_played";
    public const string TrialListen = "trial_listen";
    public const string TotalPlayTimes = "total_play_times";
    /// <summary>
    /// The member name and the stored string differ. Only the string matters to saved data.
    /// </summary>
    public const string UserVipFreeEnergyTime = "vip_free_energy";
}
