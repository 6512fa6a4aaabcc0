/*
 * Holds the VIP subscription SKU strings for each tier in two forms: lists, which the Is*Vip
 * checks iterate so a tier can own several SKUs, and single strings with the same values.
 */
using System.Collections.Generic;
using UnityEngine;

public class BillingConsts
{
    public static readonly List<string> VipWeeklySkus = new List<string>()
    {
        "com.dormezo.music.tap.tap2.vip_7days",
    };

    public static readonly List<string> VipMonthlySkus = new List<string>()
    {
        "com.dormezo.music.tap.tap2.vip_monthly",
    };
    
    public static readonly List<string> VipYearlySkus = new List<string>()
    {
        "com.dormezo.music.tap.tap2.vip_yearly2",
    };
    
    public static readonly string SkuVipWeekly = "com.dormezo.music.tap.tap2.vip_7days";
    public static readonly string SkuVipMonthly = "com.dormezo.music.tap.tap2.vip_monthly";
    public static readonly string SkuVipYearly = "com.dormezo.music.tap.tap2.vip_yearly2";
}

/// <summary>
/// Dispatched with true by UpdateSkuDetails once all SKU details are stored.
/// </summary>
public class SkuDetailsSignal : deVoid.Utils.ASignal<bool> { }
