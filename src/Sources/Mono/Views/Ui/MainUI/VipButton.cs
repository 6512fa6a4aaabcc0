/*
 * VIP entrance button that can be dragged within the parent panel, saves where it was dropped, and
 * opens the VIP shop popup when tapped. A drag that moves more than 30 pixels clears _canOpen, so
 * OnVip ignores the click that ends the drag. OnEndDrag then saves the position and resets the
 * flag. Start restores the saved position if there is one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Sources.Mono.Utils;
using static Services;

namespace Sources.Mono.Views.Ui.MainUI
{
    public class VipButton : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        RectTransform _panelRect;
        RectTransform _buttonRect;
        Vector2 _screenRect;
        Vector2 _dragPosint;
        bool _canOpen;

        void Start()
        {
            _panelRect = transform.parent.GetComponent<RectTransform>();
            _buttonRect = GetComponent<RectTransform>();
            // _screenRect is the screen's top-right corner in the panel's local space; OnDrag
            // treats its negation as the opposite corner when clamping.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_panelRect,
                new Vector2(Screen.width, Screen.height),
                GameObjectCache.UICamera,
                out _screenRect);
            _canOpen = true;
            Vector3 pos = Storage.KeyExists("VipButtonPosition") ?
                Storage.Load<Vector3>("VipButtonPosition") : transform.localPosition;
            transform.localPosition = pos;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _dragPosint = eventData.position;
            _canOpen = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_panelRect,
                eventData.position,
                GameObjectCache.UICamera,
                out var pos);
            // Keeps the button's center at least half its size inside each edge, shifted by a
            // small offset per edge.
            pos.x = Mathf.Max(pos.x, -_screenRect.x + _buttonRect.sizeDelta.x / 2 - 21);
            pos.x = Mathf.Min(pos.x, _screenRect.x - _buttonRect.sizeDelta.x / 2 + 17);
            pos.y = Mathf.Max(pos.y, -_screenRect.y + _buttonRect.sizeDelta.y / 2 - 27);
            pos.y = Mathf.Min(pos.y, _screenRect.y - _buttonRect.sizeDelta.y / 2 + 2);
            transform.localPosition = pos;

            if (_canOpen)
            {
                // A move of more than 30 pixels from the drag start on either axis counts as a
                // drag rather than a tap.
                if (Mathf.Abs(eventData.position.x - _dragPosint.x) > 30 || Mathf.Abs(eventData.position.y - _dragPosint.y) > 30)
                {
                    _canOpen = false;
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Position changes from drags under 30 pixels are not saved.
            if(!_canOpen)
                Storage.Save<Vector3>("VipButtonPosition", transform.localPosition);
            _canOpen = true;
        }

        public void OnVip()
        {
            if (!_canOpen){
                return;
            }
            Contexts.sharedInstance.analytics.LogEvent("DormezoVipClickVipEntranceBtn", null);
            Contexts.sharedInstance.ui.Popup("Ui/VipUI/VipShopPanel", null);
        }
    }
}
