/*
 * On Start, sets this object's SortingGroup order, adding the component if missing, to
 * addSortingOrder above the panel's Canvas order: Canvas 10 plus 1 gives 11. With no panel or
 * Canvas, it uses addSortingOrder alone, and it runs only once.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Sources.Mono.Utils
{
    public class EffectSortingGroup : MonoBehaviour
    {
        public GameObject panel;
        public int addSortingOrder = 1;

        void Start()
        {
            var sortingOrder = addSortingOrder;
            if (panel != null)
            {
                var canvas = panel.GetComponent<Canvas>();
                if (canvas != null)
                {
                    sortingOrder = canvas.sortingOrder + addSortingOrder;
                }
            }
            var sortingGroup = GetComponent<SortingGroup>();
            if (sortingGroup == null)
                sortingGroup = gameObject.AddComponent<SortingGroup>();
            sortingGroup.sortingOrder = sortingOrder;
        }
    }
}
