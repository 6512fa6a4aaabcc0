/*
 * Drives a horizontal slider whose value cur runs from min through zero to max, with zero at the
 * center of the knob's parent panel. SetProcess and the two step buttons change cur and then lay
 * out the knob and progress image from it. OnDrag works the other way: it places the knob at the
 * pointer and derives cur from that position. Every layout pass ends by calling the callback given
 * to setAction.
 */
using System;
using Sources.Mono.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sources.Mono.Views.Ui.SettingUI
{
    public class DelaySliderBar : MonoBehaviour, IDragHandler
    {
        /// <summary>
        /// The two halves scale separately: the right half spans 0 to max and the left half spans 0
        /// to min, so the two limits need not be equal in size.
        /// </summary>
        public float max = 3;
        public float min = -3;
        public float step = 0.001f;

        private RectTransform _panelRect;
        public Button btnSlider;
        public RawImage imgProcee;
        public float cur; //当前进度
        private Action _act;

        private void Awake()
        {
            // The knob's parent is the track, and both RefreshBar and OnDrag measure against half
            // its width, so this must run before SetProcess is called.
            _panelRect = btnSlider.transform.parent.GetComponent<RectTransform>();
        }

        public void SetProcess(float v)
        {
            cur = v;
            RefreshBar();
        }

        public void setAction(Action act)
        {
            _act = act;
        }

        private void RefreshBar()
        {
            if (cur > 0)
            {
                // For a 400-wide panel with max 3 and cur 1.5, x is 200 * 0.5 = 100, so the knob
                // sits 100 right of center and the bar is 100 wide.
                var x = _panelRect.sizeDelta.x / 2 * (cur / this.max);
                btnSlider.transform.localPosition = new Vector2(x, btnSlider.transform.localPosition.y);
                imgProcee.transform.localEulerAngles = new Vector3(0, 0, 0);
                imgProcee.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(x, imgProcee.GetComponent<RectTransform>().sizeDelta.y);
            }
            else if (cur < 0)
            {
                var x = _panelRect.sizeDelta.x / 2 * (this.cur / min);
                btnSlider.transform.localPosition = new Vector2(-x, btnSlider.transform.localPosition.y);

                // Rotating the bar by 180 degrees makes it grow leftward from the center, matching
                // the knob's negative position.
                imgProcee.transform.localEulerAngles = new Vector3(0, 0, 180);
                imgProcee.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(x, imgProcee.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                btnSlider.transform.localPosition = Vector3.zero;
                imgProcee.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(0, imgProcee.GetComponent<RectTransform>().sizeDelta.y);
            }

            _act?.Invoke();
        }

        public void OnBtnLeft()
        {
            // Steps only while cur is above min, but the bar is refreshed and the callback fires
            // even when nothing changed.
            if (cur > min)
            {
                cur -= step;
            }

            RefreshBar();
        }

        public void OnBtnRight()
        {
            if (cur < max)
            {
                cur += step;
            }

            RefreshBar();
        }

        public void OnDrag(PointerEventData eventData)
        {
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(
                _panelRect, eventData.position, GameObjectCache.UICamera, out pos);
            pos.x = Mathf.Min(pos.x, _panelRect.sizeDelta.x / 2);
            pos.x = Mathf.Max(pos.x, -_panelRect.sizeDelta.x / 2);
            btnSlider.transform.localPosition = new Vector2(pos.x, btnSlider.transform.localPosition.y);

            if (pos.x < 0)
            {
                imgProcee.transform.localEulerAngles = new Vector3(0, 0, 180);
                // This is the inverse of RefreshBar: on a 400-wide panel with min -3, a pointer at
                // x -50 gives cur = (50 / 200) * -3 = -0.75.
                this.cur = (-pos.x / (_panelRect.sizeDelta.x / 2)) * min;
            }
            else
            {
                imgProcee.transform.localEulerAngles = new Vector3(0, 0, 0);
                this.cur = (pos.x / (_panelRect.sizeDelta.x / 2)) * max;
            }

            imgProcee.GetComponent<RectTransform>().sizeDelta =
                new Vector2(Mathf.Abs(pos.x), imgProcee.GetComponent<RectTransform>().sizeDelta.y);

            _act?.Invoke();
        }
    }
}
