using UnityEngine;

public class ListViewCell : MonoBehaviour
{
    /// <summary>
    /// Set by the list view while the cell shows a row; a released cell waits for reuse.
    /// </summary>
    public bool IsUsing { get; set; }

    public virtual void FillData(params object[] data)
    {
    }
}
