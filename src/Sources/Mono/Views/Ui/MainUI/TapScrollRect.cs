/*
 * Passes begin-drag and end-drag events from the scroll area to the TapScrollBar, so dragging the
 * content shows and hides the bar.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Sources.Mono.Views.Ui.MainUI
{
    public class TapScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {
        public TapScrollBar tapScrollBar;

        public void OnBeginDrag(PointerEventData eventData)
        {
            tapScrollBar.OnBeginDrag(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            tapScrollBar.OnEndDrag(eventData);
        }
    }
}
