// Stand-in for the asset-store LoopScrollRect widget (LoopScrollRect, LoopVerticalScrollRect): no
// scrolling or view size here, so RefillCells makes every cell at once from the cell prefab and
// hands each one its index through the ScrollCellIndex message that the cells answer.
using System.Collections.Generic;
using UnityEngine;

public abstract class LoopScrollRect : MonoBehaviour
{
    public GameObject cellPrefab;
    public RectTransform content;
    public int totalCount;

    readonly List<GameObject> _cells = new List<GameObject>();

    public void RefillCells(int offset = 0, bool fillViewRect = false)
    {
        foreach (var cell in _cells)
        {
            Destroy(cell);
        }
        _cells.Clear();
        var parent = content != null ? content : transform;
        for (var i = offset; i < totalCount; i++)
        {
            var cell = Instantiate(cellPrefab, parent, false);
            _cells.Add(cell);
            cell.SendMessage("ScrollCellIndex", i);
        }
    }
}

public class LoopVerticalScrollRect : LoopScrollRect
{
}
