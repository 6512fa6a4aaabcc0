/*
 * Popup that grants a VIP free-energy window. Start shows the localized window length, and OnSure
 * stamps the window's start time, closes the panel, creates a UITrigger entity and dispatches
 * VipFreeEnergySignal with true.
 */
using deVoid.Utils;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui;

public class VipFreeEnergySignal : ASignal<bool> { }

public class VipFreeEnergyPanel : BasePopupPanel
{
    [SerializeField]
    public Text tipText;

    [SerializeField] public Image energyImg;
    
    void Start()
    {
        //膨胀Image显示问题
        energyImg.GetComponent<Canvas>().sortingOrder = this.GetComponent<Canvas>().sortingOrder + 2;
        
        var tip = LocalizationManager.GetTranslation("VipFreeEnergyTip");
        // The format argument is the configured window divided by 3600 using integer division, so
        // 7200 shows as 2.
        tipText.text = string.Format(tip, _contexts.config.vipFreeEnergyTime.value/3600);
    }

    public void OnSure()
    {
        // This stamp starts the window that the unlock panel's play check measures against.
        _contexts.userState.ReplaceUserVipFreeEnergyTime(TimeUtils.UtcNow());
        ((UiEntity)_entity).isDestroyed = true;

        _contexts.ui.CreateEntity().isUITrigger = true;
        Signals.Get<VipFreeEnergySignal>().Dispatch(true);
    }
}
