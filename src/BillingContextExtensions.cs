/*
 * Turns JSON from the store bridge into billing entities and answers VIP questions from them.
 * UpdateSkuDetails and UpdatePurchaseInfo each parse a JSON object keyed by SKU and find or create
 * the single entity for that SKU. Both kinds of data therefore land on the same entity, whose
 * model type reflects the last update that touched it. The Is*Vip checks then read the purchase
 * flags of the entities for the SKUs listed in BillingConsts.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public static class BillingContextExtensions
{
    public static void UpdateSkuDetails(this BillingContext context, string jsonStr)
    {
        Debug.Log($"BillingContextExtensions UpdateSkuDetails {jsonStr}");

        var json = (Dictionary<string, object>)Json.Deserialize(jsonStr);
        foreach (var pair in json)
        {
            var sku = pair.Key;
            var skuDetail = (Dictionary<string, object>)pair.Value;

            // Missing fields fall back to the string "0"; the cast expects string values, so a
            // numeric JSON value here throws InvalidCastException.
            string price = skuDetail.ContainsKey("price") ? (string)skuDetail["price"] : "0";
            string freeTrialPeriod = skuDetail.ContainsKey("freeTrialPeriod") ? (string)skuDetail["freeTrialPeriod"] : "0";
            
            // Reuses the entity from the Sku primary index, so a repeated update overwrites it
            // instead of adding a duplicate key, which the primary index would reject.
            var entity = context.GetEntityWithSku(sku) ?? context.CreateEntity();
            entity.ReplaceSku(sku);
            entity.ReplaceBillingModelType(BillingModelType.SkuDetailModel);
            entity.ReplacePrice(price);
            entity.ReplaceFreeTrialPeriod(freeTrialPeriod);
        }

        deVoid.Utils.Signals.Get<SkuDetailsSignal>().Dispatch(true);
    }

    public static void UpdatePurchaseInfo(this BillingContext context, string jsonStr)
    {
        Debug.Log($"BillingContextExtensions UpdatePurchaseInfo {jsonStr}");

        // Clear all
        var entities = context.GetEntitiesWithBillingModelType(BillingModelType.PurchaseModel);
        // Purchase flags of every PurchaseModel entity are reset first, so a SKU absent from the
        // new JSON reads as not purchased and not acknowledged; IsPending is left as it was, and
        // entities last typed SkuDetailModel are not visited.
        foreach (var entity in entities)
        {
            if (entity.hasIsPurchased)
            {
                entity.ReplaceIsPurchased(false);
            }
            if (entity.hasIsAcknowledged)
            {
                entity.ReplaceIsAcknowledged(false);
            }
        }

        var json = (Dictionary<string, object>)Json.Deserialize(jsonStr);
        foreach (var pair in json)
        {
            var sku = pair.Key;
            var orderJson = (Dictionary<string, object>)pair.Value;

            // Flags arrive as JSON integers, which the parser yields as long: 1 maps to true, and
            // 0, any other number or an absent key map to false.
            var isPurchased = orderJson.ContainsKey("isPurchased") ? (long)orderJson["isPurchased"] == 1 : false;
            var isPending = orderJson.ContainsKey("isPending") ? (long)orderJson["isPending"] == 1 : false;
            var isAcknowledged = orderJson.ContainsKey("isAcknowledged") ? (long)orderJson["isAcknowledged"] == 1 : false;

            var entity = context.GetEntityWithSku(sku) ?? context.CreateEntity();
            entity.ReplaceSku(sku);
            entity.ReplaceBillingModelType(BillingModelType.PurchaseModel);
            entity.ReplaceIsPurchased(isPurchased);
            entity.ReplaceIsPending(isPending);
            entity.ReplaceIsAcknowledged(isAcknowledged);
        }
    }

    /// <summary>
    /// True when any weekly SKU's entity is both purchased and acknowledged. An unacknowledged or
    /// pending order, or a SKU never seen in purchase data, gives false. The monthly and yearly
    /// checks below work the same way.
    /// </summary>
    public static bool IsWeeklyVip(this BillingContext context) {
        foreach (var vipSku in BillingConsts.VipWeeklySkus)
        {
            var entity = context.GetEntityWithSku(vipSku);
            if (entity != null && entity.hasIsPurchased && entity.isPurchased.Value &&
                entity.hasIsAcknowledged && entity.isAcknowledged.Value)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsMonthlyVip(this BillingContext context) {
        foreach (var vipSku in BillingConsts.VipMonthlySkus)
        {
            var entity = context.GetEntityWithSku(vipSku);
            if (entity != null && entity.hasIsPurchased && entity.isPurchased.Value &&
                entity.hasIsAcknowledged && entity.isAcknowledged.Value)
            {
                return true;
            }
        }
        return false;
    }

    public static bool IsYearlyVip(this BillingContext context) {
        foreach (var vipSku in BillingConsts.VipYearlySkus)
        {
            var entity = context.GetEntityWithSku(vipSku);
            if (entity != null && entity.hasIsPurchased && entity.isPurchased.Value &&
                entity.hasIsAcknowledged && entity.isAcknowledged.Value)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stops at the first tier that qualifies, checking weekly, then monthly, then yearly.
    /// </summary>
    public static bool IsVip(this BillingContext context) {
        return context.IsWeeklyVip() || context.IsMonthlyVip() || context.IsYearlyVip();
    }
}
