/*
 * Scrollbar that makes its own images transparent and shows a separate bar image and handle image,
 * with the bar drawn by a Tap/ScrollBar shader material. Starting a drag, here or forwarded from
 * TapScrollRect, fades both images in quickly; ending it fades them out over 2 s. While they are
 * visible, Update passes the shader the handle's normalized height and its position as a fraction
 * of screen height.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using Entitas;
using Sources.Mono.Utils;

namespace Sources.Mono.Views.Ui.MainUI
{
    public class TapScrollBar : Scrollbar, IEndDragHandler
    {
        public Image scrollBarImage;
        public Image scrollHandleImage;
        RectTransform _handleImageRectTransform;
        /// <summary>
        /// Shader property ids for the material's handle height and scroll progress.
        /// </summary>
        static readonly int HandleHeight = Shader.PropertyToID("_HandleHeight");
        static readonly int Progress = Shader.PropertyToID("_Progress");
        Material _material;

        private float _defaultHeight;

        /// <summary>
        /// _isHide records which fade was started last; _isVisible stays true until the 2 s
        /// fade-out completes, so shader updates go on during the fade.
        /// </summary>
        bool _isHide, _isTouched, _isVisible;

        protected override void Start()
        {
            base.Start();
            _isHide = true;
            _isVisible = false;
            GetComponent<Image>().color = new Color(0, 0, 0, 0);
            handleRect.gameObject.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            _handleImageRectTransform = scrollHandleImage.gameObject.GetComponent<RectTransform>();
            scrollBarImage.DOFade(0, 0.1f);
            scrollHandleImage.DOFade(0, 0.1f);
            _material = new Material(Shader.Find("Tap/ScrollBar"));
            scrollBarImage.material = _material;
            // The handle image height is scaled by the ratio of screen width to design width,
            // reduced by 6, then divided by screen height and halved for the shader.
            var handleHeight = (_handleImageRectTransform.sizeDelta.y * (Screen.width / DesignResolution.Width) - 6) / Screen.height / 2;
            _material.SetFloat(HandleHeight, handleHeight);
            _defaultHeight = _handleImageRectTransform.rect.height;
        }

        protected override void Update()
        {
            base.Update();
            if (_isTouched)
            {
                // Running fades are killed first so a fade-out in progress cannot fight the
                // fade-in.
                if (_isHide)
                {
                    scrollBarImage.DOKill();
                    scrollHandleImage.DOKill();
                    scrollBarImage.DOFade(1, 0.1f);
                    scrollHandleImage.DOFade(1, 0.1f);
                    _isHide = false;
                    _isVisible = true; 
                }
            }
            else
                if (!_isHide)
            {
                scrollBarImage.DOKill();
                scrollHandleImage.DOKill();
                scrollBarImage.DOFade(0, 2);
                scrollHandleImage.DOFade(0, 2).OnComplete(() =>
                {
                    _isVisible = false;
                });
                _isHide = true;
            }

            if (_isVisible)
            {
                // When the real handle is taller than the image's original height, the image grows
                // to handle height plus that original height and the shader height is recomputed.
                if (_defaultHeight < handleRect.rect.height)
                {
                    _handleImageRectTransform.sizeDelta = new Vector2(
                        _handleImageRectTransform.rect.width,
                        handleRect.rect.height + _defaultHeight);
                    var handleHeight = (_handleImageRectTransform.sizeDelta.y * (Screen.width / DesignResolution.Width) - 6) / Screen.height / 2;
                    _material.SetFloat(HandleHeight, handleHeight);
                }
                var position = GameObjectCache.UICamera.WorldToScreenPoint(scrollHandleImage.transform.position);
                // Progress is the handle image's screen Y divided by screen height.
                _material.SetFloat(Progress, position.y / Screen.height);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            _isTouched = true;
            base.OnBeginDrag(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _isTouched = false;
        }
    }
}
