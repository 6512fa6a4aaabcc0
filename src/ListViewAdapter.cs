/*
 * Abstract data source that a list view queries for row count, prefab choice and cell content;
 * subclasses must supply those, while defaults make every row a non-title row, titles expanded,
 * prefab 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public abstract class ListViewAdapter : MonoBehaviour
{

    [HideInInspector]
    public ListView listview;

    public abstract int GetCount();
    public abstract void FillItemData(ListViewCell item, int cellindex);

    public abstract int GetCellPrefabIndex(int index);

    public virtual void Initialize()
    {
    }

    public virtual int GetCellPrefabIndex(object data)
    {
        return 0;
    }

    public virtual bool IsTitleCell(int index){
        return false;
    }

    public virtual bool IsTitleExpandInDefault(int index)
    {
        return true;
    }
}
