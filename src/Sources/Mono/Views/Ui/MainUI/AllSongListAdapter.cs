/*
 * Drives the list view of all song lists: the row count is the size of the shared song list group
 * of type All, and each row looks up its entity by index plus one to pick its level and prefab.
 */
using UnityEngine;

namespace Sources.Mono.Views.Ui.MainUI
{
public class AllSongListAdapter : ListViewAdapter
{
    public override int GetCount()
    {
        return Contexts.sharedInstance.songList.GetGroup(SongListMatcher.SongListTypeAll).count;
    }
    //对SongList是否解锁，这里做一下判断
    public override void FillItemData(ListViewCell item, int cellindex)
    {
        int cellLevel = 0;
        // Items are keyed from 1, so row 0 maps to item 1; with no entity the level stays 0.
        SongListEntity songListEntity = Contexts.sharedInstance.songList.GetEntityWithSongListItem(cellindex + 1);
        if (songListEntity != null)
        {
            cellLevel = songListEntity.songListCellType.level;
        }
        item.FillData(SongListType.All, cellindex, cellLevel);
    }

    public override int GetCellPrefabIndex(int index)
    {
        //0是普通，1是新解锁
        var cellPrefabIndex = CellType.LvSongCellBody;
        // With no entity the body prefab is used; otherwise the entity's stored cell type picks
        // it.
        SongListEntity songListEntity = Contexts.sharedInstance.songList.GetEntityWithSongListItem(index + 1);
        if (songListEntity == null)
        {
            return (int)cellPrefabIndex;
        }
        cellPrefabIndex = songListEntity.songListCellType.cellType;
       
        return (int)cellPrefabIndex;
    }

}
}
