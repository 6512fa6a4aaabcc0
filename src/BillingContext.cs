/// <summary>
/// Holds the store entries (sku details and purchases) and the unique Vip flag.
/// </summary>
public sealed class BillingContext : Entitas.Context<BillingEntity> {
    /// <summary>
    /// Gives entities a slot for every Billing component index and starts creation indices at 0.
    /// SafeAERC makes an entity's reference count track its owners.
    /// </summary>
    public BillingContext()
        : base(BillingComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo(
                "Billing",
                BillingComponentsLookup.componentNames,
                BillingComponentsLookup.componentTypes),
            entity => new Entitas.SafeAERC(entity),
            () => new BillingEntity()) {
    }

    /// <summary>
    /// Null when no entity carries Vip; Entitas throws if more than one does.
    /// </summary>
    public BillingEntity vipEntity { get { return GetGroup(BillingMatcher.Vip).GetSingleEntity(); } }

    public bool isVip {
        get { return vipEntity != null; }
        set {
            var entity = vipEntity;
            // Acts only when the requested state differs. Setting true twice creates no second Vip
            // entity, which keeps vipEntity's single-entity lookup valid. Setting false destroys
            // the whole entity that holds the flag.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isVip = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
