/*
 * Gives panels derived from this class a dimmed backdrop and an opening animation. Awake adds a
 * 90%-opaque black image as the first child, drawn behind the content and catching raycasts. It
 * then scales the panel from 0.7 to 1 over 0.4 seconds and plays the popup sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


#pragma warning disable CS0108 // 成员隐藏继承的成员；缺少关键字 new
namespace Sources.Mono.Views.Ui
{
    public class BasePopupPanel : UnityGameView
    {
        protected void Awake()
        {
            GameObject go = new GameObject("DarkImage", typeof(Image));
            go.GetComponent<Image>().raycastTarget = true;
            go.GetComponent<Image>().color = new Color(0, 0, 0, 0.9f);
            go.transform.SetParent(transform);
            // Screen-sized at double scale, so the backdrop still covers the screen while the
            // panel starts shrunk to 0.7.
            go.transform.localScale = new Vector3(2f, 2f, 1f);
            go.transform.localPosition = Vector3.zero;
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
            go.transform.SetSiblingIndex(0);

            transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            DOTween.Sequence().Append(transform.DOScale(1f, 0.4f).SetEase(Ease.OutQuart));
            SoundPlayer.Instance.PopupPanel();
        }

    }
}
#pragma warning restore CS0108 // 成员隐藏继承的成员；缺少关键字 new
