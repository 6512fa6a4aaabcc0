/*
 * Drives the collection list view, where every row is filled by index and uses prefab 0.
 */
using System;

namespace Sources.Mono.Views.Ui.MainUI
{
public class CollectionSongListAdapter : ListViewAdapter
{
    public override int GetCount()
    {        
        // The count is padded to at least seven rows, so three collected songs still show seven
        // cells.
        return Math.Max(Contexts.sharedInstance.songList.GetGroup(SongListMatcher.SongListTypeCollection).count, 7);
    }
    public override void FillItemData(ListViewCell item, int cellindex)
    {
        item.FillData(SongListType.Collection, cellindex);
    }

    public override int GetCellPrefabIndex(int index)
    {
        return 0;
    }
}
}
