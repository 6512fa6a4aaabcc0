/*
 * At startup, seeds billing entities with the SKU details BillingHelper returns, if it returns
 * any, and restores the VIP flag saved under the "VipState" storage key, defaulting to false when
 * the key is absent.
 */
using Entitas;
using Sources.Mono.Utils;
using UnityEngine;

public class LoadBillingDataSystem : IInitializeSystem
{
    readonly Contexts _contexts;

    public LoadBillingDataSystem(Contexts contexts)
    {
        _contexts = contexts;
    }

    public void Initialize()
    {
        Debug.Log("LoadBillingDataSystem Initialize");

        var skuDetails = BillingHelper.getSkuDetails();
        if (skuDetails != null) {
            _contexts.billing.UpdateSkuDetails(skuDetails);
        }

        // load from storage
        _contexts.billing.isVip = Services.Storage.KeyExists("VipState") ? Services.Storage.Load<bool>("VipState") : false;
    }
}
