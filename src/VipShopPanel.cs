/*
 * VIP subscription shop popup. Start turns off the button shine mask, fills the texts from
 * whatever billing entities already exist, asks for SKU details, and refreshes the texts on each
 * SkuDetailsSignal until OnDestroy unsubscribes. The weekly, monthly and yearly buttons work the
 * same way: without that SKU's billing entity they show a localized error toast and buy nothing.
 * Otherwise they log an analytics event and pass its name as the purchase reason.
 */
using deVoid.Utils;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using static Services;
using System;
using Entitas;
using System.Text.RegularExpressions;
using Sources.Mono.Utils;
using Sources.Mono.Views.Ui;
using Sources.Mono.Views.Ui.MainUI;

public class VipShopPanel : BasePopupPanel
{
    [SerializeField]
    public TextMeshProUGUI tipText;
    [SerializeField]
    public Text weeklyText;
    [SerializeField]
    public Text trailText;
    [SerializeField]
    public Text monthlyText;
    [SerializeField]
    public Text yearlyText;
    [SerializeField]
    public Text coinText;

    void Start()
    {
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(false);
        RefreshSkuDetailsInfo();
            
        BillingHelper.querySkuDetails();
        Signals.Get<SkuDetailsSignal>().AddListener(OnSkuDetailsSignal);
    }

    private void OnSkuDetailsSignal(bool val)
    {
        RefreshSkuDetailsInfo();
    }

    private void OnDestroy()
    {
        Signals.Get<SkuDetailsSignal>().RemoveListener(OnSkuDetailsSignal);
    }

    /// <summary>
    /// Missing billing entities fall back to "?" for prices and "3" for the trial length, and the
    /// trial figure comes from the weekly SKU. Billing entities are read from
    /// Contexts.sharedInstance, while the daily coin amount comes from the panel's own contexts.
    /// </summary>
    private void RefreshSkuDetailsInfo()
    {
        BillingEntity weekly = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipWeekly);
        var weeklyTip = LocalizationManager.GetTranslation("VipWeek");
        weeklyText.text = string.Format(weeklyTip, weekly != null ? weekly.price.Value : "?");
        weeklyTip = LocalizationManager.GetTranslation("VipTrail");
        trailText.text = string.Format(weeklyTip, weekly != null ? GetFreeTrailPeriodString(weekly.freeTrialPeriod.Value) : "3");

        BillingEntity monthly = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipMonthly);
        var monthTip = LocalizationManager.GetTranslation("VipMonth");
        monthlyText.text = string.Format(monthTip, monthly != null ? monthly.price.Value : "?");

        BillingEntity yearly = Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipYearly);
        var yearTip = LocalizationManager.GetTranslation("VipYear");
        yearlyText.text = string.Format(yearTip, yearly != null ? yearly.price.Value : "?");
        
        var dailyCoinTip = LocalizationManager.GetTranslation("VipDailyCoin");
        coinText.text = string.Format(dailyCoinTip, _contexts.config.vipDailyCoin.value);
    }

    /// <summary>
    /// Removes every run of non-digit characters and joins the digits that remain. "P3D" gives "3",
    /// "P1Y2M" gives "12", and a string with no digits gives an empty string.
    /// </summary>
    string GetFreeTrailPeriodString(string value)
    {
        return Regex.Replace(value, "[^0-9]+", "");
    }

    /// <summary>
    /// Restores the shine mask that Start turned off, then flags the panel for destruction.
    /// </summary>
    public void OnClose()
    {
        Signals.Get<ButtonShinyMaskSignal>().Dispatch(true);
        ((UiEntity)_entity).isDestroyed = true;
    }
    
    public void OnWeeklyBtn()
    {
        if (Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipWeekly) == null)
        {
            var err = LocalizationManager.GetTranslation("LoadingError");
            _contexts.ui.Toast(err);
            return;
        }
        var sku = BillingConsts.SkuVipWeekly;

        var reason = "DormezoVipClickVipViewWeeklyBtn";
        _contexts.analytics.LogEvent(reason, new Dictionary<string, object>()
        {
            { "sku", sku }
        });

        BillingHelper.Purchase(sku, reason);
    }
    
    public void OnMonthlyBtn()
    {
        if (Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipMonthly) == null)
        {
            var err = LocalizationManager.GetTranslation("LoadingError");
            _contexts.ui.Toast(err);
            return;
        }

        var sku = BillingConsts.SkuVipMonthly;

        var reason = "DormezoVipClickVipViewMonthlyBtn";
        _contexts.analytics.LogEvent(reason, new Dictionary<string, object>()
        {
            { "sku", sku }
        });

        BillingHelper.Purchase(sku, reason);
    }

    public void OnYearlyBtn()
    {
        if (Contexts.sharedInstance.billing.GetEntityWithSku(BillingConsts.SkuVipYearly) == null)
        {
            var err = LocalizationManager.GetTranslation("LoadingError");
            _contexts.ui.Toast(err);
            return;
        }

        var sku = BillingConsts.SkuVipYearly;

        var reason = "DormezoVipClickVipViewYearlyBtn";
        _contexts.analytics.LogEvent(reason, new Dictionary<string, object>()
        {
            { "sku", sku }
        });

        BillingHelper.Purchase(sku, reason);
    }
}
