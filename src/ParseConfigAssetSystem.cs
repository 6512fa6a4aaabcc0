/*
 * Turns spreadsheet-derived JSON config assets into entities in the config, songLib and songList
 * contexts. The reactive trigger fires when an asset entity gains a LocalVersion or PatchVersion,
 * Filter keeps only assets whose type is "excel", and Execute dispatches on the asset id to a
 * parser. Each parser reads its rows through LoadConfigAsset, which picks the bundled file or the
 * stored patched copy by comparing versions. The song list and song library parsers flag existing
 * entities as destroyed first and clear the flag on each row still present. Initialize parses the
 * "value" config at startup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Sources.Models.Config;
using Sources.Models.SongList;
using Sources.Models.SongLib;
using UnityEngine;

public class ParseConfigAssetSystem : ReactiveSystem<AssetEntity>, IInitializeSystem
{
    private readonly Contexts _contexts;

    public ParseConfigAssetSystem(Contexts contexts) : base(contexts.asset)
    {
        _contexts = contexts;
    }

    protected override ICollector<AssetEntity> GetTrigger(IContext<AssetEntity> context)
    {
        //监听新增本地版本号、监听新增PatchVersion版本号
        return context.CreateCollector(AssetMatcher.LocalVersion.Added(), AssetMatcher.PatchVersion.Added());
    }

    protected override bool Filter(AssetEntity entity)
    {
        return entity.hasType && entity.type.value.Equals("excel");
    }

    protected override void Execute(List<AssetEntity> entities)
    {
        //视为Excel配置表处理
        foreach (var entity in entities)
        {
            // Asset ids without a case are ignored.
            switch (entity.assetId.value)
            {
                case "jj_songlist":
                    ParseSongList(entity);
                    break;
                case "songlib":
                    ParseSongLib(entity);
                    break;
                case "value":
                    ParseValueConfig(entity);
                    break;
                case "language":
                    ParseLanguageMusic(entity);
                    break;
                case "Robot":
                    ParseRobotInfo(entity);
                    break;
            }
        }
    }

    private void ParseRobotInfo(AssetEntity assetEntity)
    {
        // A new config entity is created for each row on every parse, with no lookup of existing
        // robots.
        var listRobot = LoadConfigAsset<RobotModel>(assetEntity, "Robot");
        foreach (var model in listRobot)
        {
            _contexts.config.CreateEntity().ReplaceRobot(model.uid, model.name, model.sex, model.avata);
        }
    }

    private void ParseLanguageMusic(AssetEntity assetEntity)
    {
        var listLanguageMusic = LoadConfigAsset<LanguageMusicModel>(assetEntity, "language");
        foreach (var model in listLanguageMusic)
        {
            // Rows are matched to existing entities through the LanguageMusic index keyed by TID,
            // so a reparse updates them in place.
            var entity = _contexts.config.GetEntityWithLanguageMusic(model.TID) ?? _contexts.config.CreateEntity();

            // Several locale codes share one column: "zh" and "zh-CN" map to CN, and the three
            // regional Chinese codes map to TW.
            var languageMusicDic = new Dictionary<string, string>
            {
                {"zh", model.CN},
                {"zh-CN", model.CN},
                {"zh-HK", model.TW},
                {"zh-MO", model.TW},
                {"zh-TW", model.TW},
                {"pt", model.PT},
                {"ko", model.KO},
                {"ja", model.JA},
                {"es", model.ES},
            };

            entity.ReplaceLanguageMusic(model.TID, languageMusicDic);
        }
    }

    private void ParseValueConfig(AssetEntity assetEntity)
    {
        ValueConfig.Parse(LoadConfigAsset<ValueConfigModel>(assetEntity, "value"));
    }

    private void ParseSongLib(AssetEntity assetEntity)
    {
        var queryResultData = LoadConfigAsset<SongLibItemModel>(assetEntity, "songlib");

        // Every library entity is flagged first; rows present in the new data clear the flag, so
        // only songs missing from it stay flagged.
        foreach (var songLibEntity in _contexts.songLib.GetEntities())
        {
            songLibEntity.isDestroyed = true;
        }

        foreach (SongLibItemModel item in queryResultData)
        {
            var songLibEntity = _contexts.songLib.GetEntityWithSongId(item.id) ?? _contexts.songLib.CreateEntity();
            songLibEntity.ReplaceSongId(item.id);
            songLibEntity.ReplaceName(item.name);
            songLibEntity.ReplaceAuthor(item.author);
            songLibEntity.ReplaceTrialUrl(item.trial);
            songLibEntity.ReplaceJsonFileName(item.json);
            songLibEntity.ReplaceMp3FileName(item.mp3);
            songLibEntity.ReplaceYoutubeID(item.youtubeId);
            songLibEntity.ReplaceLife(item.life);
            // percent is a JSON array string parsed as integers.
            songLibEntity.ReplaceStarsPercent(JsonUtils.ArrayFromJson<int>(item.percent));

            int level = 1; //默认简单
            // Levels outside 1 to 3 fall back to 1; for example a level of 5 is stored as 1.
            if (item.level is >= 1 and <= 3)
            {
                level = item.level;
            }

            songLibEntity.ReplaceLevel(level);
            songLibEntity.ReplacePicture(item.picture1);

            var speed = JsonUtils.ArrayFromJson<float>(item.speed);
            // An empty speed array is replaced by four speeds of 1.
            songLibEntity.ReplaceSpeed(speed.Length == 0 ? new float[] {1f, 1f, 1f, 1f} : speed);

            // type is a comma-separated list wrapped in brackets so it parses as a JSON array;
            // each value t sets bit t-1, so "1,3" sets bits 0 and 2, a mask of 5.
            int[] intArray = JsonUtils.ArrayFromJson<int>("[" + item.type + "]"); //0：基础 1：古典 2：流行 3：影视 4：儿歌 5：VIP
            int type = 0;
            foreach (int t in intArray)
            {
                type |= (1 << (t - 1));
            }

            songLibEntity.ReplaceSongType(type);

            // GuideKeys is replaced only when the row has a value, so a reused entity keeps its
            // previous keys when the field is empty.
            if (!string.IsNullOrEmpty(item.guideKeys))
            {
                var guideKeys = JsonUtils.ArrayFromJson<int>(item.guideKeys);
                songLibEntity.ReplaceGuideKeys(guideKeys);
            }

            songLibEntity.isDestroyed = false;
        }
    }

    private void ParseSongList(AssetEntity assetEntity)
    {
        string debugAssetId = "jj_songlist";

        var listItems = LoadConfigAsset<SongListItemModel>(assetEntity, debugAssetId);

        if (listItems.Count == 0)
        {
            //兜底
            listItems = LoadConfigAsset<SongListItemModel>(assetEntity, "jj_songlist");
        }

        // Only entities carrying SongListItem are flagged, and the same group is walked at the end
        // to destroy those that no row revived.
        foreach (var songListEntity in _contexts.songList.GetGroup(SongListMatcher.SongListItem))
        {
            songListEntity.isDestroyed = true;
        }

        CellType cellTypeLast = CellType.PaidSongCell;
        int lvCellIndex = 1;
        int itemIndex = 0;
        foreach (SongListItemModel item in listItems)
        {
            var id = Convert.ToInt32(item.id);
            var songListEntity = _contexts.songList.GetEntityWithSongListItem(id) ?? _contexts.songList.CreateEntity();
            songListEntity.ReplaceSongListItem(id
                , item.price
                , item.unlock
                , JsonUtils.ArrayFromJson<int>("[" + item.songs + "]")
                , item.isvip != 0);
            // The type flags are reset on each parse; a free list counts as Level and a priced one
            // as Paid.
            songListEntity.isSongListTypeAll = true;
            songListEntity.isSongListTypeLevel = false;
            songListEntity.isSongListTypePaid = false;
            songListEntity.isSongListTypeClassical = false;
            if (item.price == 0)
            {
                songListEntity.isSongListTypeLevel = true;
            }
            else
            {
                songListEntity.isSongListTypePaid = true;
            }

            //筛选、定义 合集、经典
            foreach (int songId in songListEntity.songListItem.songs)
            {
                // Each song found overwrites the Collection and Classical flags; Classical tests
                // bit 0 of the song type, the bit set by type value 1.
                var songRecordEntity = _contexts.songRecord.GetEntityWithSongRecord(songId.ToString());
                if (songRecordEntity != null)
                {
                    songListEntity.isSongListTypeCollection = songRecordEntity.songRecord.isFavorited;
                }

                var songLibEntity = _contexts.songLib.GetEntityWithSongId(songId.ToString());
                if (songLibEntity != null)
                {
                    songListEntity.isSongListTypeClassical = (songLibEntity.songType.value & (1)) == 1;
                }
            }

            songListEntity.isDestroyed = false;

            // Cell types lay out runs of free lists: a run opens with a Head numbered by
            // lvCellIndex, continues with Body cells and ends with a Tail when the next row is
            // priced or has another unlock value; priced rows are PaidSongCell. Id 1 is a lone
            // Body and sets cellTypeLast to Paid so the next free row opens a new run. Example: id
            // 1 free, ids 2 and 3 free with unlock 5, id 4 priced gives Body, Head 1, Tail, Paid.
            if (id == 1)
            {
                songListEntity.ReplaceSongListCellType(CellType.LvSongCellBody, 0);
                cellTypeLast = CellType.PaidSongCell;
            }
            else if (item.price == 0)
            {
                if (cellTypeLast == CellType.LvSongCellTail || cellTypeLast == CellType.PaidSongCell)
                {
                    songListEntity.ReplaceSongListCellType(CellType.LvSongCellHead, lvCellIndex);
                    lvCellIndex++;
                    cellTypeLast = CellType.LvSongCellHead;
                }
                else
                {
                    bool isTail = false;
                    // The final row has no next row, so it becomes Body rather than Tail.
                    if (itemIndex + 1 < listItems.Count)
                    {
                        var nextItem = listItems[itemIndex + 1];
                        if (nextItem.price > 0 || nextItem.unlock != item.unlock)
                        {
                            songListEntity.ReplaceSongListCellType(CellType.LvSongCellTail, 0);
                            cellTypeLast = CellType.LvSongCellTail;
                            isTail = true;
                        }
                    }

                    if (!isTail)
                    {
                        songListEntity.ReplaceSongListCellType(CellType.LvSongCellBody, 0);
                        cellTypeLast = CellType.LvSongCellBody;
                    }
                }
            }
            else
            {
                songListEntity.ReplaceSongListCellType(CellType.PaidSongCell, 0);
                cellTypeLast = CellType.PaidSongCell;
            }

            itemIndex++;
        }

        // Flagged entities are collected first and destroyed afterwards, since destroying removes
        // them from the group being walked.
        var destroyedEntityList = new List<SongListEntity>();
        foreach (var songListEntity in _contexts.songList.GetGroup(SongListMatcher.SongListItem))
        {
            if (songListEntity.isDestroyed)
            {
                destroyedEntityList.Add(songListEntity);
            }
        }

        foreach (var entity in destroyedEntityList)
        {
            entity.Destroy();
        }

        // A UI entity flagged isMainSongListUpdate signals that the song list was rebuilt.
        _contexts.ui.CreateEntity().isMainSongListUpdate = true;
    }

    private static List<T> LoadConfigAsset<T>(AssetEntity assetEntity, string assetId)
    {
        var config = new List<T>();

        // With both versions, a patch newer than local reads the JSON stored under the asset id,
        // otherwise the bundled Configs file; with only a patch, the stored JSON; with only a
        // local version, the bundled file. Example: patch 3 and local 2 read storage, patch 2 and
        // local 2 read the bundled file. With neither version, or a missing stored key, the list
        // stays empty.
        if (assetEntity.hasPatchVersion)
        {
            Debug.Log("LoadConfigAsset hasPatchVersion, assetId = " + assetId);

            //1、存在patch、存在local版本   判断patchVersion < localVersion 读asset包里json   否则，读 patch文件下对应路径
            if (assetEntity.hasLocalVersion)
            {
                if (assetEntity.patchVersion.value > assetEntity.localVersion.value)
                {
                    if (Services.Storage.KeyExists(assetId))
                    {
                        var json = Services.Storage.Load<string>(assetId);
                        if (!string.IsNullOrEmpty(json))
                        {
                            config = JsonUtils.ArrayFromJson<T>(json).ToList();
                        }
                    }
                    else
                    {
                        Debug.Log("LoadConfigAsset 1 not key = " + assetId);
                    }
                }
                else
                {
                    // OfType<T> drops elements that are not T, including nulls.
                    config = Services.Storage.ArrayFromJsonFile<T>("Configs/" + assetId + ".json").OfType<T>().ToList();
                }
            }

            //2、存在patch、不存在local 版本   读patch文件下对应路径
            else if (Services.Storage.KeyExists(assetId))
            {
                config = JsonUtils.ArrayFromJson<T>(Services.Storage.Load<string>(assetId)).ToList();
            }
            else
            {
                Debug.Log("LoadConfigAsset 2 not key = " + assetId);
            }
        }
        //3、不存在patch版本 存在local版本    读asset文件下对应路径
        else if (assetEntity.hasLocalVersion)
        {
            Debug.Log("LoadConfigAsset hasLocalVersion !!!!!!, assetId = " + assetId);
            config = Services.Storage.ArrayFromJsonFile<T>("Configs/" + assetId + ".json").OfType<T>().ToList();
        }

        return config;
    }

    /// <summary>
    /// Parses the value config from an existing "value" asset entity; if none exists yet nothing is
    /// parsed here.
    /// </summary>
    public void Initialize()
    {
        var assetEntity = _contexts.asset.GetEntityWithAssetId("value");
        if (assetEntity != null)
        {
            ValueConfig.Parse(LoadConfigAsset<ValueConfigModel>(assetEntity, "value"));
        }
    }
}
