/*
 * Moves saved user data between storage dictionaries and the shared contexts. ReplaceUserInfo,
 * ReplaceUserState and ReplaceSongRecord copy parsed key-value data into the userInfo, userState
 * and songRecord contexts. InitUserState fills userState with first-run defaults, and
 * CleanSongRecord wipes song records and their collection tags. Several methods set DoNotSave on a
 * context first; SongRecordSystem reads that flag on the songRecord context to skip one save.
 */
using System;
using System.Collections.Generic;
using Sources.Mono.Utils;
using UnityEngine;


public class UserData
{
    public UserData() { }

    public static void ReplaceUserInfo(Dictionary<string,object> userInfo)
    {
        Contexts.sharedInstance.userInfo.ReplaceDoNotSave(true);
        
        object uidObj;
        // Only keys present in the dictionary are replaced, so absent ones keep their current
        // values; a non-string value becomes null through the as cast.
        if (userInfo.TryGetValue("uid", out uidObj))
        {
            Contexts.sharedInstance.userInfo.ReplaceUserId(uidObj as string);
        }

        object nameObj;
        if (userInfo.TryGetValue("name", out nameObj))
        {
            Contexts.sharedInstance.userInfo.ReplaceUserName(nameObj as string);
        }
        
        object avatarObj;
        if (userInfo.TryGetValue("avatar", out avatarObj))
        {
            Contexts.sharedInstance.userInfo.ReplaceUserAvatar(avatarObj as string);
        }
    }

    /// <summary>
    /// First-run state: coin, energy and ad counts come from the config context, timestamps and
    /// counters start at zero, and registration time is the current UTC time. The delay values
    /// match the fallbacks ReplaceUserState uses.
    /// </summary>
    public static void InitUserState()
    {
        var configContext = Contexts.sharedInstance.config;
        var userStateContext = Contexts.sharedInstance.userState;
        // DoNotSave is raised before the defaults are written, as ReplaceUserInfo does for
        // userInfo.
        userStateContext.ReplaceDoNotSave(true);
        userStateContext.ReplaceCoin(configContext.originalCoin.value);
        userStateContext.ReplaceEnergy(configContext.maxEnergy.value);
        userStateContext.ReplaceTotalStars(0);
        userStateContext.ReplaceEnergyTimestamp(0);
        userStateContext.ReplaceCoinAdTimes(configContext.coinAdMaxTimes.value);
        userStateContext.ReplaceCoinAdWatchTime(0);
        userStateContext.ReplaceEnergyAdTimes(configContext.energyAdMaxTimes.value);
        userStateContext.ReplaceEnergyAdWatchTime(0);
        userStateContext.ReplaceRegTime(TimeUtils.UtcNow());
        userStateContext.ReplaceBattleCounter(0);
        userStateContext.ReplaceVibrateSetting(true);
        // Convert.ToInt32 of 156f yields 156; the youtube delay below yields 22 the same way.
        userStateContext.ReplaceMp3Delay(Convert.ToInt32(156f));
        userStateContext.ReplaceYoutubeDelay((Convert.ToInt32(22f)));
        userStateContext.ReplaceLoginRewardTime(0);
        userStateContext.ReplaceLuckyBox(false);
        userStateContext.ReplaceKeyTypesPlayed(0);
        userStateContext.ReplaceTrialListen(false);
        userStateContext.ReplaceTotalPlayTimes(0);
        userStateContext.ReplaceUserVipFreeEnergyTime(0);
    }

    /// <summary>
    /// Every userState field is replaced, whether or not its key is present. Missing keys fall back
    /// to zero or false, unlike InitUserState, so coins, energy and ad counts become 0 rather than
    /// config values. The exceptions are reg_time, which becomes now, vibrate_setting, which
    /// becomes true, and the two delays, 156 and 22. Unlike the other loaders, this method sets no
    /// DoNotSave flag.
    /// </summary>
    public static void ReplaceUserState(Dictionary<string,object> userState)
    {
        var userStateContext = Contexts.sharedInstance.userState;

        // UserState
        object coinObj;
        // Convert.ToInt32 accepts the long or double a JSON parser produces. For example, 120
        // gives 120 and 2.5 rounds to even, giving 2, while a value past the int range throws
        // OverflowException.
        userStateContext.ReplaceCoin(userState.TryGetValue("coin", out coinObj) ? Convert.ToInt32(coinObj) : 0);

        object energyObj;
        userStateContext.ReplaceEnergy(userState.TryGetValue("energy", out energyObj) ? Convert.ToInt32(energyObj) : 0);

        object totalStarsObj;
        userStateContext.ReplaceTotalStars(userState.TryGetValue("total_stars", out totalStarsObj) ? Convert.ToInt32(totalStarsObj) : 0);

        object etsObj;
        userStateContext.ReplaceEnergyTimestamp(userState.TryGetValue("energy_timestamp", out etsObj) ? Convert.ToInt64(etsObj) : 0);

        object coinAdTimesObj;
        userStateContext.ReplaceCoinAdTimes(userState.TryGetValue("coin_ad_times", out coinAdTimesObj) ? Convert.ToInt32(coinAdTimesObj) : 0);

        object coinAdWatchTimeObj;
        userStateContext.ReplaceCoinAdWatchTime(userState.TryGetValue("coin_ad_watch_time", out coinAdWatchTimeObj) ? Convert.ToInt64(coinAdWatchTimeObj) : 0);

        object energyAdTimesObj;
        userStateContext.ReplaceEnergyAdTimes(userState.TryGetValue("energy_ad_times", out energyAdTimesObj) ? Convert.ToInt32(energyAdTimesObj) : 0);

        object energyAdWatchTimeObj;
        userStateContext.ReplaceEnergyAdWatchTime(userState.TryGetValue("energy_ad_watch_time", out energyAdWatchTimeObj) ? Convert.ToInt64(energyAdWatchTimeObj) : 0);

        object regTimeObj;
        userStateContext.ReplaceRegTime(userState.TryGetValue("reg_time", out regTimeObj) ? Convert.ToInt64(regTimeObj) : TimeUtils.UtcNow());

        object battleCounterObj;
        userStateContext.ReplaceBattleCounter(userState.TryGetValue("battle_counter", out battleCounterObj) ? Convert.ToInt32(battleCounterObj) : 0);

        object viObj;
        userStateContext.ReplaceVibrateSetting(userState.TryGetValue("vibrate_setting", out viObj) ? Convert.ToBoolean(viObj) : true);

        object mp3detObj;
        userStateContext.ReplaceMp3Delay(userState.TryGetValue("mp3_delay", out mp3detObj) ? Convert.ToInt32(mp3detObj) : Convert.ToInt32(156f));

        object ytDetObj;
        userStateContext.ReplaceYoutubeDelay(userState.TryGetValue("youtube_delay", out ytDetObj) ? Convert.ToInt32(ytDetObj) : (Convert.ToInt32(22f)));

        object logintimeObj;
        userStateContext.ReplaceLoginRewardTime(userState.TryGetValue("login_reward_time", out logintimeObj) ? Convert.ToInt64(logintimeObj) : 0);

        object luckyBoxObj;
        userStateContext.ReplaceLuckyBox(userState.TryGetValue("luckybox", out luckyBoxObj) ? Convert.ToBoolean(luckyBoxObj) : false);

        object keyTypePlayedObj;
        userStateContext.ReplaceKeyTypesPlayed(userState.TryGetValue("keytypes_played", out keyTypePlayedObj) ? Convert.ToInt32(keyTypePlayedObj) : 0);

        object trialListenObj;
        userStateContext.ReplaceTrialListen(userState.TryGetValue("trial_listen", out trialListenObj) ? Convert.ToBoolean(trialListenObj) : false);

        object totalPlayTimesObj;
        userStateContext.ReplaceTotalPlayTimes(userState.TryGetValue("total_play_times", out totalPlayTimesObj) ? Convert.ToInt32(totalPlayTimesObj) : 0);

        object userVipFreeEnergyTimeObj;
        userStateContext.ReplaceUserVipFreeEnergyTime(userState.TryGetValue("vip_free_energy", out userVipFreeEnergyTimeObj) ? Convert.ToInt64(userVipFreeEnergyTimeObj) : 0);

        // 发送给 firebase 统计
        AnalyticeUtils.ReportUser_Set("latest_coin", userStateContext.coin.value);
        // These user properties, like latest_coin above, are read back from the context, so they
        // report the values just stored, fallbacks included.
        AnalyticeUtils.ReportUser_Set("latest_energy", userStateContext.energy.value);
        AnalyticeUtils.ReportUser_Set("latest_stars", userStateContext.totalStars.value);
        AnalyticeUtils.ReportUser_Set("total_play_times", userStateContext.totalPlayTimes.value);

    }

    /// <summary>
    /// Resets song progress: each record is zeroed and then flagged for destruction, every song
    /// list loses its collection tag, and a UI entity flagged MainSongListUpdate asks the main list
    /// to redraw.
    /// </summary>
    public static void CleanSongRecord()
    {
        var songRecordContext = Contexts.sharedInstance.songRecord;
        // Raised first so that SongRecordSystem, when its auto-save is on, reacts to the zeroing
        // replaces below by skipping one save and removing the flag instead of persisting the
        // reset.
        songRecordContext.ReplaceDoNotSave(true);
        var songRecordEntities = songRecordContext.GetGroup(SongRecordMatcher.SongRecord).GetEntities();
        if (songRecordEntities != null) {
            foreach (var songRecordEntity in songRecordEntities) {
                // Replacing before setting the Destroyed flag fires the SongRecord event with
                // zeroed values, so listeners see the reset first.
                songRecordEntity.ReplaceSongRecord(songRecordEntity.songRecord.songId, 0,0,false,false,false,false);
                songRecordEntity.isDestroyed = true;
            }
        }

        var songListEntities = Contexts.sharedInstance.songList.GetGroup(SongListMatcher.SongListItem).GetEntities();
        if (songListEntities != null) {
            foreach (var songListEntity in songListEntities) {
                songListEntity.isSongListTypeCollection = false;
            }
        }

        Contexts.sharedInstance.ui.CreateEntity().isMainSongListUpdate = true;
    }

    /// <summary>
    /// Loads the "song_records" map, keyed by song id, into songRecord entities, reusing the entity
    /// from the primary index when one exists. Each field missing from a song's entry defaults to
    /// zero or false, and a missing "song_records" key leaves the context unchanged.
    /// </summary>
    public static void ReplaceSongRecord(Dictionary<string, object> songRecord) 
    {
        object songRecordsObj;
        if (songRecord.TryGetValue("song_records", out songRecordsObj))
        {
            foreach (var pair in songRecordsObj as Dictionary<string, object>)
            {
                string songId = pair.Key;
                var songRecordEntity =
                        Contexts.sharedInstance.songRecord.GetEntityWithSongRecord(songId) ?? Contexts.sharedInstance.songRecord.CreateEntity();
                var songRecordJson = (Dictionary<string, object>) pair.Value;

                int songScore = 0;
                int songStars = 0;
                bool isFavorited = false;
                bool isPurchased = false;
                bool hasPlayed = false;
                bool hasHpShowed = false;
                
                object obj;
                if (songRecordJson.TryGetValue("score", out obj))
                {
                    songScore = Convert.ToInt32(obj);
                }

                object obj1;
                if (songRecordJson.TryGetValue("stars", out obj1))
                {
                    songStars = Convert.ToInt32(obj1);
                }

                object obj2;
                if (songRecordJson.TryGetValue("isFavorited", out obj2))
                {
                    isFavorited = Convert.ToBoolean(obj2);
                    
                    // When an entry carries isFavorited, every song list containing that song id
                    // gets its collection tag set to the value, true or false. The string key is
                    // compared as an int, so a non-numeric id throws FormatException. Example: for
                    // a list whose songs are 3 and 7, entry "7" with true tags the list; if entry
                    // "3" with false is processed later, the tag is cleared again, because the
                    // last song processed wins.
                    foreach(var songListEntity in Contexts.sharedInstance.songList.GetGroup(SongListMatcher.SongListItem))
                    {
                        foreach (var songId1 in songListEntity.songListItem.songs) {
                            if (songId1 == Convert.ToInt32(songId)) {
                                songListEntity.isSongListTypeCollection = isFavorited;
                            }
                        }
                    }
                }

                object obj3;
                if (songRecordJson.TryGetValue("isPurchased", out obj3))
                {
                    isPurchased = Convert.ToBoolean(obj3);
                }

                object obj4;
                if (songRecordJson.TryGetValue("hasPlayed", out obj4))
                {
                    hasPlayed = Convert.ToBoolean(obj4);
                }
                object obj5;
                if (songRecordJson.TryGetValue("hasHpShowed", out obj5))
                {
                    hasHpShowed = Convert.ToBoolean(obj5);
                }

                // Written once with all fields, so the SongRecord event fires a single time per
                // song.
                songRecordEntity.ReplaceSongRecord(songId, songScore, songStars, isFavorited, isPurchased, hasPlayed, hasHpShowed);
            }
        }
    }
}
