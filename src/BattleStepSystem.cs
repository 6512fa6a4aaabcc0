/*
 * Drives the start of a song as a chain of steps held in the battle context's BattleStep
 * component. Each run reads the current step, does its work and usually replaces the component
 * with the next step, which the collector gathers for a later run. The chain goes from song lookup
 * and score reset, through the energy gate and asset version checks, to loading the song model,
 * building the battle UI and audio or video source, laying out every key entity and starting play.
 * Steps that hit a blocking condition open a panel or request a download and leave the step
 * unchanged. LoadAudio and LoadVideo only add a component and do not advance the step. Key layout
 * shares _keyIndex, _startTime and the two open-key maps across the CreateKeys helpers.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono;
using Sources.Mono.Utils;
using UnityEngine;

public class BattleStepSystem : ReactiveSystem<BattleEntity>
{
    private Contexts _contexts;
    /// <summary>
    /// Running index stamped on each created key. PrepareBattle resets it to 0, and CreateKeys
    /// increments it before each non-sub key, so the first key of a play gets 1.
    /// </summary>
    private int _keyIndex;
    /// <summary>
    /// Song start time in the song model's units (milliseconds, given the /1000f conversions to
    /// seconds elsewhere). The link and bend end helpers measure their heights from it.
    /// </summary>
    private float _startTime;

    /// <summary>
    /// Open link keys by track. A head stays here until a later key on the same track or the end of
    /// its section closes it and gives it a height. Sub keys on that track are appended to it in
    /// the meantime.
    /// </summary>
    private Dictionary<int, KeyEntity> _hashLinkKeyMap = new Dictionary<int, KeyEntity>(256);
    /// <summary>
    /// Open bend keys by track, kept and closed the same way as the link map.
    /// </summary>
    private Dictionary<int, KeyEntity> _hashBendKeyMap = new Dictionary<int, KeyEntity>(256);

    /// <summary>
    /// Base key length. CreateKeys scales it by the song's speed coefficient, both for scroll speed
    /// and for the unit length used in scoring.
    /// </summary>
    private float _itemHeight = DesignResolution.ItemHeight;

    public BattleStepSystem(Contexts contexts) : base(contexts.battle)
    {
        _contexts = contexts;
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleStep);
    }

    protected override bool Filter(BattleEntity entity)
    {
        // An entity whose BattleStep was removed after being collected is dropped here.
        return entity.hasBattleStep;
    }

    protected override void Execute(List<BattleEntity> entities)
    {
        // SingleEntity expects exactly one collected entity, since BattleStep is set through the
        // context as a single component.
        var battleEntity = entities.SingleEntity();
        var songId = battleEntity.battleStep.SongId;
        var step = battleEntity.battleStep.Step;
        Debug.Log($"BattleStepSystem Execute, songId={songId}, step={step}");
        switch (step)
        {
            case BattleStep.ValidateSongId:
                ValidateSongId(songId);
                break;
            case BattleStep.CheckEnerge:
                CheckEnerge(songId);
                break;
            case BattleStep.CheckSongAssets:
                CheckAssets(songId);    
                break;
            case BattleStep.AddBattleUI:
                AddBattleUI(songId);
                break;
            case BattleStep.LoadAudio:
                LoadAudio(songId);
                break;
            case BattleStep.LoadVideo:
                LoadVideo(songId);
                break;
            case BattleStep.PrepareBattle:
                PrepareBattle(songId);
                break;
            case BattleStep.StartBattle:
                StartBattle(songId);
                break;
        }    
    }

    private void ValidateSongId(string songId)
    {
        var songEntity = _contexts.songLib.GetEntityWithSongId(songId);
        // A known song resets the score state and moves on. An unknown id logs an error, shows a
        // localized toast and stops the chain.
        if (songEntity != null) {
            CleanData();
            _contexts.battle.ReplaceBattleStep(songId, BattleStep.CheckEnerge);
        } else {
            _contexts.debug.Error($"song[{songId}] is not exists");
            var toast = I2.Loc.LocalizationManager.GetTranslation("InvalidSongId");
            _contexts.ui.Toast(toast);
        }
    }

    private void CheckEnerge(string songId) {
        // The free window is open while less than vipFreeEnergyTime has passed since
        // userVipFreeEnergyTime. For example, a window of 3600 with a start 1000 earlier gives
        // 1000 < 3600, so the song can be played.
        var freeEnergy = TimeUtils.UtcNow() - _contexts.userState.userVipFreeEnergyTime.value < _contexts.config.vipFreeEnergyTime.value;
        // Play is blocked only when all three hold: not VIP, outside the free window, and no
        // energy left. The energy panel then receives the songId, and the step stays at
        // CheckEnerge.
        if (!_contexts.billing.isVip && !freeEnergy && _contexts.userState.energy.value <= 0)
        {
            var energyPanel = _contexts.ui.CreateEntity();
            energyPanel.AddUiParameter(new Dictionary<string, dynamic>
                {
                    {"songId", songId}
                });
            _contexts.ui.Popup("Ui/Misc/EnergyPanel", energyPanel);
        } else {
            _contexts.battle.ReplaceBattleStep(songId, BattleStep.CheckSongAssets);
        }    
    }

    private void CheckAssets(string songId)
    {
        var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
        string jsonFileName = songLibEntity.jsonFileName.value;
        string mp3FileName = songLibEntity.mp3FileName.value;
        // The song json is always checked. The mp3 is checked only when the song names one, so a
        // song without an mp3 counts its audio as current.
        bool isEyufileLatest = IsLatestAsset(songId, jsonFileName, FileType.DORMEZO);
        bool isMp3FileLatest = true;
        if (!string.IsNullOrEmpty(mp3FileName))
        {
            isMp3FileLatest = IsLatestAsset(songId, mp3FileName, FileType.MP3);
        }
        if (!isEyufileLatest || !isMp3FileLatest)
        {
            // Number of stale files shown by the loading panel: 1 or 2.
            var songs = 0;
            if(!isMp3FileLatest) {
                songs++;
            }
            if(!isEyufileLatest) {
                songs++;
            }
            // Only one loading panel is opened. A repeat run while it is open opens nothing new,
            // although IsLatestAsset above may already have requested the downloads again.
            if (_contexts.ui.GetEntitiesWithAsset("Ui/LoadingUI/LoadSongPanel").Count == 0)
            {
                var loadingSongPanel = _contexts.ui.CreateEntity();
                loadingSongPanel.AddLoadingInfo(songId, songs);
                _contexts.ui.Popup("Ui/LoadingUI/LoadSongPanel", loadingSongPanel);
            }
        }
        else
        {
            // PlaySongId is set only once both assets are current. CheckGuideKeySystem and
            // VideoSeekToSystem read it later.
            _contexts.battle.ReplacePlaySongId(songId);
            _contexts.battle.ReplaceBattleStep(songId, BattleStep.AddBattleUI);
        }
    }

    private void AddBattleUI(string songId)
    {
        var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
        var jsonFileName = songLibEntity.jsonFileName.value;
        var path = "SongJson/" + jsonFileName;
        var dormezoPath = Services.Storage.SongDormezoDownloadPath(jsonFileName) ?? "";
        var assetEntity = _contexts.asset.GetEntityWithAssetId(jsonFileName);
        // Missing version components count as 0, so an asset with neither version loads from
        // bundled resources. The downloaded file is used only when patchVersion is strictly
        // higher, which is the same rule IsLatestAsset applies.
        long localVersion = assetEntity != null && assetEntity.hasLocalVersion ? assetEntity.localVersion.value : 0;
        long patchVersion = assetEntity != null && assetEntity.hasPatchVersion ? assetEntity.patchVersion.value : 0;

        SongModel songModel = null;
        try
        {
            songModel = localVersion >= patchVersion
                ? (SongModel)Services.Storage.LoadDormezoFileFromResources(path)
                : (SongModel)Services.Storage.LoadDormezoFile(dormezoPath);
        }
        catch (System.Exception e)
        {
            // A load that throws is only logged, and the code then treats it like a null model.
            Debug.Log(e.Message);
        }

        // Without a model the method returns before any UI change, and the step stays at
        // AddBattleUI.
        if (songModel == null)
        {
            Debug.Log("songModel == null && PlayPianoSystem jsonFilename = " + jsonFileName);
            return;
        }

        // Song start and end times are stored in milliseconds and passed on in seconds; for
        // example, 2500 becomes 2.5.
        var battleEntity = _contexts.battle.SetSimulator(songModel, songModel.startTime / 1000f, songModel.endTime / 1000f);
        Services.Battle.SetBattleEntity(battleEntity);
        Services.Battle.SetStartTime(songModel.startTime / 1000f);
        Services.Battle.SetEndTime(songModel.endTime / 1000f);
        // Speed multiple 0 makes CreateKeys pick the first entry of the song's speed table.
        battleEntity.ReplaceSimulatorSpeedMultiple(0);
        battleEntity.AddAsset("Simulator");
        // An mp3 takes precedence over a YouTube id. With neither, the step stays at AddBattleUI
        // while the rest of the UI is still set up below.
        if (!string.IsNullOrEmpty(songLibEntity.mp3FileName.value))
        {
            _contexts.battle.ReplaceBattleStep(songId, global::BattleStep.LoadAudio);
        }
        else if (!string.IsNullOrEmpty(songLibEntity.youtubeID.value))
        {
            _contexts.battle.ReplaceBattleStep(songId, global::BattleStep.LoadVideo);
        }

        _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Loading);

        GameObjectCache.BackgroundCamera.enabled = true;
        GameObjectCache.ForegroundCamera.enabled = true;
        GameObjectCache.BackgroundCanvas.SetActive(true);
        GameObjectCache.ForegroundCanvas.SetActive(true);
        GameObjectCache.ActiveTrackGameObject(true);
        // Any popup still open from earlier steps is closed before the battle panel opens.
        _contexts.ui.CloseAllPopup();

        var battlePanel = _contexts.ui.CreateEntity();
        battlePanel.AddUiParameter(new Dictionary<string, dynamic>
            {
                {"songModel", songModel}
            });
        _contexts.ui.Panel("Ui/BattleUI/BattlePanel", battlePanel);

        TouchKeyChecker.Init();

        DeviceUtils.DoResolutionAdapter();
    }

    private void LoadAudio(string songId)
    {
        var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
        var audioName = songLibEntity.mp3FileName.value;
        // Only adds the Audio component to the simulator; the step is not advanced here.
        _contexts.battle.simulatorEntity.AddAudio(audioName);    
    }

    private void LoadVideo(string songId)
    {
        var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);
        var youtubeId = songLibEntity.youtubeID.value;
        var battleEntity = _contexts.battle.simulatorEntity;
        // The video starts from the simulator's start time in seconds, as set in AddBattleUI.
        battleEntity.AddVideo(youtubeId, battleEntity.simulator.startTime);
    }

    private void CleanData()
    {
        // Resets every per-play counter in the battle context before the checks run. _keyIndex is
        // reset separately in PrepareBattle.
        _contexts.battle.ReplaceScore(0);
        _contexts.battle.ReplaceStars(0);
        _contexts.battle.ReplaceScoreTypeCount(0, 0, 0);
        _contexts.battle.ReplaceCombo(0, ComboType.NONE);
        _contexts.battle.ReplaceBestCombo(0, ComboType.NONE);
        _contexts.battle.ReplaceMiss(0);
        _contexts.battle.ReplaceDeath(false, 0, 0);
        _contexts.battle.ReplaceProgress(0);
        _contexts.battle.ReplaceLoseHp(0);
        _contexts.battle.ReplaceBattleRevivalTimes(0);
        _contexts.battle.ReplaceMoreHp(0);
    }

    private void PrepareBattle(string songId)
    {
        // PrepareBattle needs the simulator made by AddBattleUI. Without it nothing happens and
        // the step stays unchanged.
        if (!_contexts.battle.hasSimulator)
        {
            return;
        }
        SongModel songModel = _contexts.battle.simulatorEntity.simulator.songModel;
        SongLibEntity songLibEntity = _contexts.songLib.GetEntityWithSongId(songId);

        // Reset before ModSimulator lays out the keys, so indices restart at 1 on each play.
        _keyIndex = 0;

        var mp3FileName = songLibEntity.mp3FileName.value;
        var youtubeID = songLibEntity.youtubeID.value;

        ModSimulator(songModel, songLibEntity);
        // The timing delay follows the same source choice as AddBattleUI: mp3 first, then YouTube.
        if (!string.IsNullOrEmpty(mp3FileName))
        {
            Services.Battle.SetDelay(Services.Battle.GetMp3Delay());
        }else if (!string.IsNullOrEmpty(youtubeID))
        {
            Services.Battle.SetDelay(Services.Battle.GetYoutubeDelay());
            Debug.Log($"WKYTPlayerView songModel.startTime == {songModel.startTime/1000f}");
        }
        if (songLibEntity.hasGuideKeys)
        {
            // Setting this flag triggers GuideSystem, and CheckGuideKeySystem starts marking keys.
            _contexts.battle.isInGuide = true;
        }

        _contexts.battle.ReplaceBattleStep(songId, BattleStep.StartBattle);
    }

    private void StartBattle(string songId)
    {
        var battle = _contexts.battle.simulatorEntity;
        // A video song logs an analytics event and resumes the player. An audio song switches the
        // state to Playing here. With neither component, the state set in AddBattleUI is not
        // changed here.
        if (battle.hasVideo)
        {
            var eventData = new Dictionary<string, dynamic>();
            eventData.Add("songId", songId);
            _contexts.analytics.LogEvent("DormezoResumeVideoFirst", eventData);
            YoutubePlayer.resumeVideo();
        }
        else if (battle.hasAudio)
        {
            _contexts.battle.ReplaceBattleState(BattleStateComponent.State.Playing);
        }
        // The song id is saved for every song before the battle service starts.
        Services.Storage.Save<string>("LastPlaySongId", songId);
        Services.Battle.StartBattle();
    }

    /// <summary>
    /// Tells whether an asset can be played as it is, and may request downloads as a side effect.
    /// It returns false when the entity is missing, when the remote version is above both local
    /// versions, or when the file chosen by the local/patch rule is absent. In that last case the
    /// version that pointed to the missing file is removed, and an update is requested if a remote
    /// version is known.
    /// </summary>
    private bool IsLatestAsset(string songId, string assetId, FileType fileType)
    {
        AssetEntity assetEntity = _contexts.asset.GetEntityWithAssetId(assetId);
        if (assetEntity == null)
        {
            Debug.Log(assetId + " is not exist, songId = " + songId);
            return false;
        }
        string assetPath = "";
        string downloadFilePath = "";
        switch (fileType)
        {
            case FileType.DORMEZO:
                assetPath = "SongJson/" + assetId;
                downloadFilePath = Services.Storage.SongDormezoDownloadPath(assetEntity.assetId.value);
                break;
            case FileType.MP3:
                assetPath = "Mp3/" + assetId;
                downloadFilePath = Services.Storage.SongMp3DownloadPath(assetEntity.assetId.value);
                break;
        }
        if (assetEntity.hasRemoteVersion)
        {
            // The newest version on the device is the larger of patch and local. For example,
            // remote 5, patch 3 and local 4 give 4, and since 5 > 4 an update starts.
            var localPatchVersion = System.Math.Max(assetEntity.hasPatchVersion ? assetEntity.patchVersion.value : 0,
                assetEntity.hasLocalVersion ? assetEntity.localVersion.value : 0);
            if (assetEntity.remoteVersion.value > localPatchVersion)
            {
                Debug.Log(assetId + " isDownloading, songId = " + songId);
                switch (fileType)
                {
                    case FileType.DORMEZO:
                        Services.SongUpdate.UpdateDormezoFile(songId, assetEntity);
                        break;
                    case FileType.MP3:
                        Services.SongUpdate.UpdateSongMp3(songId, assetEntity);
                        break;
                }
                return false;
            }
        }
        var patchVersion = assetEntity.hasPatchVersion ? assetEntity.patchVersion.value : 0;
        var localVersion = assetEntity.hasLocalVersion ? assetEntity.localVersion.value : 0;
        // A local version at least as high as the patch means the bundled resource is in use, as
        // in AddBattleUI. Otherwise the downloaded file path is checked instead.
        if (localVersion >= patchVersion)
        {
            if (!Services.Storage.ResourceFileExists(assetPath))
            {
                Debug.Log("localVersion >= patchVersion but " + assetPath + " is not exists, songId = " + songId);
                // Dropping localVersion means that, when a patchVersion is present, a later check
                // looks for the downloaded file instead.
                assetEntity.RemoveLocalVersion();
                if(assetEntity.hasRemoteVersion) {
                    switch (fileType)
                    {
                        case FileType.DORMEZO:
                            Services.SongUpdate.UpdateDormezoFile(songId, assetEntity);
                            break;
                        case FileType.MP3:
                            Services.SongUpdate.UpdateSongMp3(songId, assetEntity);
                            break;
                    }
                }
                return false;
            }
        }
        else
        {
             if(!Services.Storage.DownloadFileExists(downloadFilePath))
             {
                Debug.Log("localVersion < patchVersion but " + downloadFilePath + " is not exists");
                // Dropping patchVersion makes a later check compare local against 0, which falls
                // back to the bundled resource.
                assetEntity.RemovePatchVersion();
                if(assetEntity.hasRemoteVersion) {
                    switch (fileType)
                    {
                        case FileType.DORMEZO:
                            Services.SongUpdate.UpdateDormezoFile(songId, assetEntity);
                            break;
                        case FileType.MP3:
                            Services.SongUpdate.UpdateSongMp3(songId, assetEntity);
                            break;
                    }
                }
                return false;
             }
        }
        return true;
    }

    private void ModSimulator(SongModel songModel, SongLibEntity songLibEntity)
    {
        BattleEntity battle = _contexts.battle.simulatorEntity;

        var p = new Vector3(0.0f, 0.0f, 0.0f);
        // The simulator sits at the origin. The main camera keeps its x and y and is pulled back
        // on z by the perfect-line distance.
        battle.AddPosition(p);

        var h = TransformUtils.GetPerfectLineDis();

        _contexts.battle.mainCameraEntity.ReplacePosition(new Vector3(_contexts.battle.mainCameraEntity.position.value.x,
            _contexts.battle.mainCameraEntity.position.value.y, -h));
        
        // Keys are laid out after the camera is placed, using the same song model and song entity.
        CreateKeys(battle, songModel, songLibEntity);
    }

    #region CreateKeys
    /// <summary>
    /// The single, double, long and swiping helpers each build a complete key entity with the
    /// current _keyIndex, a height and a prefab asset, then register it with the battle service.
    /// </summary>
    private void CreateSingleKey(Vector3 p, int road, float height)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.SINGLE);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        key.AddKeyHeight(height);
        key.AddAsset("3DKeys/SingleKey");
        Services.Battle.AddKey(key);
    }

    private void CreateDoubleKey(Vector3 p, int road, float height)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.DOUBLE);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        key.AddKeyHeight(height);
        key.AddAsset("3DKeys/DoubleKey");
        Services.Battle.AddKey(key);
    }

    private void CreateLongKey(Vector3 p, int road, float height)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.LONG);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        key.AddKeyHeight(height);
        key.AddAsset("3DKeys/LongKey");
        Services.Battle.AddKey(key);
    }

    private void CreateSingleSwipingKey(Vector3 p, int road, float height, bool isRight)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.SINGLE_SWIPING);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        key.AddKeyHeight(height);
        key.AddSingleSwipingKeyDirect(isRight);
        key.AddAsset("3DKeys/SingleSwipingKey");
        Services.Battle.AddKey(key);
    }

    /// <summary>
    /// Width is the swipe's span in x and height its length along z. Duration stays in the song
    /// model's time units.
    /// </summary>
    private void CreateLongSwipingKey(Vector3 p, int road, bool isLeft, float width, float height, int duration)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.LONG_SWIPING);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        key.AddKeyHeight(height);
        key.AddLongSwipingKeyInfo(isLeft, width, height, duration);
        key.AddAsset("3DKeys/LongSwipingKey");
        Services.Battle.AddKey(key);
    }

    /// <summary>
    /// A link head starts with its own model in the list and the lane speed. It is registered right
    /// away but gets no height or asset until CreateLinkKeyEnd runs.
    /// </summary>
    private KeyEntity CreateLinkKeyHead(KeyModel keyModel, Vector3 p, int road, float speed)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.LINK_KEY_HEADER);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        List<KeyModel> list = new List<KeyModel>();
        list.Add(keyModel);
        key.AddLinkKey(list, speed);
        Services.Battle.AddKey(key);
        return key;
    }

    /// <summary>
    /// Sub keys only extend the head's list. They create no entity and take no index.
    /// </summary>
    private void CreateLinkKeySub(KeyEntity key, KeyModel keyModel)
    {
        key.linkKey.keyList.Add(keyModel);
    }

    private void CreateLinkKeyEnd(KeyEntity key)
    {
        KeyModel keyModel = key.linkKey.keyList[key.linkKey.keyList.Count - 1];
        // Height runs from the head's z to the end of the last listed key, with time measured from
        // the song start at one speed. For example, start 1000, last key at 3000 with duration
        // 200, speed 0.5 and head z 600 give 2000*0.5 - 600 + 100 = 500.
        var height = (keyModel.time - _startTime) * key.linkKey.speed - key.position.value.z + keyModel.duration * key.linkKey.speed;
        key.AddKeyHeight(height);
        key.AddAsset("3DKeys/LinkKey");
    }

    private void CheckEndOfLinkKey(int track)
    {
        // Closes the open link on this track, if there is one, and frees the track for a new head.
        if (_hashLinkKeyMap.ContainsKey(track))
        {
            KeyEntity key = _hashLinkKeyMap[track];
            if (key != null)
            {
                CreateLinkKeyEnd(key);
                _hashLinkKeyMap.Remove(track);
            }
        }
    }

    private KeyEntity CreateBendKeyHead(KeyModel keyModel, Vector3 p, int road, float speed)
    {
        KeyEntity key = _contexts.key.CreateEntity();
        key.AddKeyIndex(_keyIndex);
        key.AddKeyType(KeyType.BEND_KEY_HEADER);
        key.AddKeyRoad(road);
        key.AddPosition(p);
        List<KeyModel> list = new List<KeyModel>();
        list.Add(keyModel);
        key.AddBendKey(list, speed);
        Services.Battle.AddKey(key);
        return key;
    }

    private void CreateBendKeySub(KeyEntity key, KeyModel keyModel)
    {
        key.bendKey.keyList.Add(keyModel);
    }

    private void CreateBendKeyEnd(KeyEntity key)
    {
        KeyModel keyModel = key.bendKey.keyList[key.bendKey.keyList.Count - 1];
        // Same as the link end but without the last key's duration, so a bend ends at the last
        // key's start.
        var height = (keyModel.time - _startTime) * key.bendKey.speed - key.position.value.z;
        key.AddKeyHeight(height);
        key.AddAsset("3DKeys/BendKey");
    }

    private void CheckEndOfBendKey(int track)
    {
        if (_hashBendKeyMap.ContainsKey(track))
        {
            KeyEntity key = _hashBendKeyMap[track];
            if (key != null)
            {
                CreateBendKeyEnd(key);
                _hashBendKeyMap.Remove(track);
            }
        }
    }

    /// <summary>
    /// Walks the sections in order, keeping a running z and time so each key's z is the distance
    /// travelled at each section's speed up to its time. Link and bend keys stay open per track in
    /// the two maps until a later key or the section end closes them. Afterwards it sums score
    /// units over every key that has a height.
    /// </summary>
    private void CreateKeys(BattleEntity simulator, SongModel songModel, SongLibEntity songLibEntity)
    {
        Debug.Log("======== CreateKeys");
        float defaultSpeed = _itemHeight;
        // Four lanes, each W/4 wide, with centers at -W/2 plus 1, 3, 5 and 7 eighths of W; for
        // example, W 800 gives -300, -100, 100 and 300.
        float roadWidth = DesignResolution.Width / 8f;
        Vector3[] roads = new Vector3[] {
            new Vector3(-DesignResolution.Width / 2f + roadWidth, 0, 0),
            new Vector3(-DesignResolution.Width / 2f + roadWidth * 3, 0, 0),
            new Vector3(-DesignResolution.Width / 2f + roadWidth * 5, 0, 0),
            new Vector3(-DesignResolution.Width / 2f + roadWidth * 7, 0, 0)
        };
        int speedMultiple = simulator.hasSimulatorSpeedMultiple ? simulator.simulatorSpeedMultiple.value : 0;
        // speedMultiple indexes the song's speed table. Without a table the coefficient is 1.
        float speedCoef = songLibEntity.hasSpeed ? songLibEntity.speed.value[speedMultiple] : 1;
        // Speed is the base height divided by the section's speed value, so a larger value scrolls
        // slower; for example, base 100, section speed 4 and coefficient 1 give 25.
        var speed = defaultSpeed / songModel.section[0].speed * speedCoef;
        Services.Battle.SetSpeed(speed);
        // itemHeight is both one score unit and the length of single, double and single swiping
        // keys.
        float itemHeight = defaultSpeed * speedCoef;
        Services.Battle.SetItemHeight(itemHeight);
        float height = 0;
        int time = songModel.startTime;
        _startTime = time;
        float[] xArr = new float[] {
             roads[0].x,
             roads[1].x,
             roads[2].x,
             roads[3].x
        };
        float elementaryRatio = 0.8f;
        // Level 1 slows the battle service speed by 0.8, and the loop below applies the same ratio
        // to each section.
        if(songLibEntity.level.value == 1)
        {
            Services.Battle.SetSpeed(speed * elementaryRatio);
        }
        Debug.Log("CreateKeys startTime = " + songModel.startTime + " speed = " + speed);
        for (int i = 0; i < songModel.section.Length; i++)
        {
            var section = songModel.section[i];
            
            speed = defaultSpeed / section.speed * speedCoef;
            if(songLibEntity.level.value == 1)
            {
                speed *= elementaryRatio;
            }

            // The gap since the previous section start is measured at this section's speed. For
            // example, time 0, section start 2000 and speed 0.5 add 1000 to height.
            height += (section.start - time) * speed;
            time = section.start;

            // The section speed is recorded against the current _keyIndex, which is the last key
            // before this section, because each new key increments the index first.
            Services.Battle.AddSpeedToKey(_keyIndex, speed);
            
            for (int j = 0; j < section.keys.Length; j++)
            {
                KeyModel keyModel = section.keys[j];
                KeyType keyType = (KeyType)keyModel.type;

                float tx = xArr[keyModel.road];
                // A key's z is the section's base height plus its offset into the section at this
                // speed.
                var kh = (keyModel.time - section.start) * speed;
                // Lanes are stored 1-based on the entity, so road 0 becomes 1.
                int Id = keyModel.road + 1;
                Vector3 sp = new Vector3(tx, 0, height + kh);

                // The last key of the last section sets the battle end time in seconds, including
                // its duration.
                if (i == songModel.section.Length - 1 && j == section.keys.Length - 1)
                {
                    _contexts.battle.ReplaceEndTime((keyModel.time + keyModel.duration) / 1000f);
                }

                switch (keyType)
                {
                    case KeyType.SINGLE:
                        // Every entry except KEY_SUB takes the next index and first closes any
                        // link or bend still open on its track.
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        CreateSingleKey(sp, Id, itemHeight);
                        break;
                    case KeyType.DOUBLE:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        tx = xArr[keyModel.road + 2];
                        CreateDoubleKey(sp, Id, itemHeight);
                        break;
                    case KeyType.LONG:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        // Long keys stretch their duration length by Constants.LONG_KEY_MULTIPLE.
                        float longHeight = keyModel.duration * speed * Constants.LONG_KEY_MULTIPLE;
                        CreateLongKey(sp, Id, longHeight);
                        break;
                    case KeyType.SINGLE_SWIPING:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        // ext is a target lane, and the swipe points right when ext lies past the
                        // key's road.
                        bool isRight = keyModel.ext > keyModel.road;
                        CreateSingleSwipingKey(sp, Id, itemHeight, isRight);
                        break;
                    case KeyType.LONG_SWIPING:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        bool isLeft = keyModel.ext < keyModel.road;
                        // Width is the number of lanes crossed times the lane width; for example,
                        // road 0, ext 2 and W 800 give 800, with isLeft false.
                        float width = Mathf.Abs(keyModel.ext - keyModel.road) * (DesignResolution.Width / 4f);
                        float h = keyModel.duration * speed;
                        CreateLongSwipingKey(sp, Id, isLeft, width, h, keyModel.duration);
                        break;
                    case KeyType.LINK_KEY_HEADER:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        KeyEntity linkKeyHead = CreateLinkKeyHead(keyModel, sp, Id, speed);
                        // CheckEndOfLinkKey has just removed any head on this track, so Add finds
                        // the track free.
                        _hashLinkKeyMap.Add(keyModel.track, linkKeyHead);
                        break;
                    case KeyType.KEY_SUB:
                        // A sub key joins the open link on its track first, then an open bend.
                        // With neither open, the entry is dropped.
                        if (_hashLinkKeyMap.ContainsKey(keyModel.track))
                        {
                            KeyEntity linkKeyHeadNew = _hashLinkKeyMap[keyModel.track];
                            CreateLinkKeySub(linkKeyHeadNew, keyModel);
                        }
                        else if (_hashBendKeyMap.ContainsKey(keyModel.track))
                        {
                            KeyEntity BendKeyHeadNew = _hashBendKeyMap[keyModel.track];
                            CreateBendKeySub(BendKeyHeadNew, keyModel);
                        }
                        break;
                    case KeyType.BEND_KEY_HEADER:
                        _keyIndex++;
                        CheckEndOfLinkKey(keyModel.track);
                        CheckEndOfBendKey(keyModel.track);
                        KeyEntity bendKeyHead = CreateBendKeyHead(keyModel, sp, Id, speed);
                        _hashBendKeyMap.Add(keyModel.track, bendKeyHead);
                        break;
                }
            }

            // Open links and bends are closed at the end of every section, so none spans a section
            // boundary. The keys are copied to an array first because closing removes entries from
            // the dictionary being walked.
            int[] linkTrackIds = new int[_hashLinkKeyMap.Count];
            _hashLinkKeyMap.Keys.CopyTo(linkTrackIds, 0);
            foreach (var track in linkTrackIds)
            {
                if (_hashLinkKeyMap.ContainsKey(track))
                {
                    CheckEndOfLinkKey(track);
                }
            }

            int[] bendTrackIds = new int[_hashBendKeyMap.Count];
            _hashBendKeyMap.Keys.CopyTo(bendTrackIds, 0);
            foreach (var track in bendTrackIds)
            {
                if (_hashBendKeyMap.ContainsKey(track))
                {
                    CheckEndOfBendKey(track);
                }
            }
        }
        int totalScore = 0;
        // Link and bend heads all have a height by now, since every section ends by closing them.
        foreach (KeyEntity key in _contexts.key.GetGroup(KeyMatcher.KeyHeight))
        {
            if (key.keyType.type == KeyType.DOUBLE)
            {
                totalScore += 2;
            }
            else
            {
                // Non-double keys score one unit per started itemHeight; for example, height 250
                // over 100 gives 3.
                int size = (int)System.Math.Ceiling(key.keyHeight.value / itemHeight);
                totalScore += size;
            }
        }
        _contexts.battle.ReplaceTotalScore(totalScore);
        Debug.Log($"CreateKeys totalScore = {totalScore}");
        Debug.Log($"CreateKeys end _keyIndex = {_keyIndex}");
        Services.Battle.SortKeys();
    }
    #endregion
}
