/*
 * Popup whose Start raises its VIP image's canvas two sorting orders above the panel's own canvas,
 * and whose OnSure closes it and opens the daily coin popup.
 */
using deVoid.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static Services;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui;

public class VipPanel : BasePopupPanel
{
    [SerializeField]
    public Image vipImg;
    
    void Start()
    {
        //膨胀Image显示问题
        vipImg.GetComponent<Canvas>().sortingOrder = this.GetComponent<Canvas>().sortingOrder + 2;
    }
    
    public void OnSure()
    {
        ((UiEntity)_entity).isDestroyed = true;
        _contexts.ui.Popup("Ui/LoginRewardUI/DailyCoinPanel", null);
    }

}
