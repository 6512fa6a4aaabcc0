/*
 * Billing context components: each store SKU maps to one entity holding its model type, price,
 * trial period and purchase flags, found through the Sku primary index, while the non-unique
 * model-type index returns every entity of one kind.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Billing]
public class BillingModelTypeComponent : IComponent {
    [EntityIndex]
    public BillingModelType Value;
}

[Billing]
public class FreeTrialPeriodComponent : IComponent {
    public string Value;
}

[Billing]
public class IsAcknowledgedComponent : IComponent {
    public bool Value;
}

[Billing]
public class IsPendingComponent : IComponent {
    public bool Value;
}

[Billing]
public class IsPurchasedComponent : IComponent {
    public bool Value;
}

[Billing]
public class PriceComponent : IComponent {
    public string Value;
}

[Billing]
public class SkuComponent : IComponent {
    [PrimaryEntityIndex]
    public string Value;
}

/// <summary>
/// Unique flag whose Added and Removed events notify listeners both when VIP is granted and when it
/// is revoked.
/// </summary>
[Billing]
[Unique]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public class VipComponent : IComponent {
}
