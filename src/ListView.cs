using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Vertical list with a cell per adapter row, stacked from the top of content. Each row's cell
/// comes from the prefab that the adapter's GetCellPrefabIndex picks; released cells are reused
/// for rows of the same prefab.
/// </summary>
public class ListView : MonoBehaviour
{
    public ListViewAdapter adapter;
    public GameObject[] cellPrefabs;
    public RectTransform content;

    private readonly List<CellInfo> cellInfos = new List<CellInfo>();
    private readonly Dictionary<int, List<ListViewCell>> cellPool = new Dictionary<int, List<ListViewCell>>();
    private bool initialized;

    /// <summary>
    /// Rebuilds every row from the adapter: rows under a collapsed title get no cell.
    /// </summary>
    public void ReFillData()
    {
        Initialize();
        foreach (var cellInfo in cellInfos)
        {
            if (cellInfo.linkedListviewCell != null)
            {
                cellInfo.linkedListviewCell.IsUsing = false;
                cellInfo.linkedListviewCell.gameObject.SetActive(false);
            }
        }
        cellInfos.Clear();

        var count = adapter.GetCount();
        var expand = true;
        var y = 0f;
        for (var i = 0; i < count; i++)
        {
            var cellInfo = new CellInfo(i, new Vector3(0, y, 0));
            cellInfo.IsTitle = adapter.IsTitleCell(i);
            if (cellInfo.IsTitle)
            {
                expand = adapter.IsTitleExpandInDefault(i);
            }
            cellInfo.IsExpand = expand;
            cellInfos.Add(cellInfo);
            if (!cellInfo.CanShow())
            {
                continue;
            }

            var prefabIndex = adapter.GetCellPrefabIndex(i);
            var cell = TakeCell(prefabIndex);
            cell.transform.localPosition = cellInfo.localPos;
            cellInfo.linkedListviewCell = cell;
            adapter.FillItemData(cell, i);
            y -= CellHeight(prefabIndex);
        }
    }

    /// <summary>
    /// Scrolls content so the row is at the top, over the given seconds (0 jumps there at once).
    /// </summary>
    public void GotoIndex(int index, float time)
    {
        Initialize();
        if (index < 0 || index >= cellInfos.Count)
        {
            return;
        }
        var target = new Vector2(content.anchoredPosition.x, -cellInfos[index].localPos.y);
        if (time <= 0)
        {
            content.anchoredPosition = target;
            return;
        }
        DOTween.To(() => content.anchoredPosition, v => content.anchoredPosition = v, target, time);
    }

    private void Initialize()
    {
        if (initialized)
        {
            return;
        }
        initialized = true;
        if (adapter == null)
        {
            adapter = GetComponent<ListViewAdapter>();
        }
        if (content == null)
        {
            content = GetComponent<RectTransform>();
        }
        adapter.listview = this;
        adapter.Initialize();
    }

    private ListViewCell TakeCell(int prefabIndex)
    {
        List<ListViewCell> pool;
        if (!cellPool.TryGetValue(prefabIndex, out pool))
        {
            pool = new List<ListViewCell>();
            cellPool.Add(prefabIndex, pool);
        }
        var cell = pool.Find(c => !c.IsUsing);
        if (cell == null)
        {
            var go = Instantiate(cellPrefabs[prefabIndex], content, false);
            cell = go.GetComponent<ListViewCell>();
            pool.Add(cell);
        }
        cell.IsUsing = true;
        cell.gameObject.SetActive(true);
        return cell;
    }

    private float CellHeight(int prefabIndex)
    {
        var rect = cellPrefabs[prefabIndex].GetComponent<RectTransform>();
        return rect != null ? rect.rect.height : 0f;
    }
}
