/*
 * Holds per-row state for a list view: index and local position for a laid-out row, or title and
 * expand flags for grouped rows, plus the cell currently bound to it.
 */
using UnityEngine;

public class CellInfo
{
    public int    index;
    public Vector3 localPos;

    bool isTitle;
    public  bool IsTitle { get => isTitle; set => isTitle = value; }

    bool isExpand;

    public bool IsExpand { get => isExpand; set => isExpand = value;}

    public ListViewCell linkedListviewCell;

    public CellInfo(int index,Vector3 localPos)
    {
        this.index     = index;
        this.localPos  = localPos;
    }
    
    public CellInfo(bool isTitle,bool isExpand){
        this.isTitle    = isTitle;
        this.isExpand   = isExpand;
    }
    
    public void SetLocalPos(Vector3 localPos)
    {
        this.localPos = localPos;
    }

    public bool IsShowing()
    {
        // Showing means bound to a cell that is still in use.
        return linkedListviewCell!=null && linkedListviewCell.IsUsing;
    }

    public bool CanShow(){
        // A title row can always show; any other row only while expanded.
        return (IsTitle) || (!IsTitle && IsExpand);
    }
   
}
