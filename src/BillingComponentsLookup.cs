/// <summary>
/// Maps each billing component to a fixed index: the constants name slots 0 to 11, and
/// componentNames and componentTypes are parallel arrays read at those slots, with TotalComponents
/// giving their length of 12. All of these must stay in step, so adding or removing a component
/// means shifting every later constant and editing both arrays and the total together. For example,
/// Price is 9, so componentNames[9] is "Price" and componentTypes[9] is PriceComponent.
/// </summary>
public static class BillingComponentsLookup {

    public const int AnyVipListener = 0;
    public const int AnyVipRemovedListener = 1;
    public const int BillingDestroyedListener = 2;
    public const int BillingModelType = 3;
    public const int Destroyed = 4;
    public const int FreeTrialPeriod = 5;
    public const int IsAcknowledged = 6;
    public const int IsPending = 7;
    public const int IsPurchased = 8;
    public const int Price = 9;
    public const int Sku = 10;
    public const int Vip = 11;

    public const int TotalComponents = 12;

    public static readonly string[] componentNames = {
        "AnyVipListener",
        "AnyVipRemovedListener",
        "BillingDestroyedListener",
        "BillingModelType",
        "Destroyed",
        "FreeTrialPeriod",
        "IsAcknowledged",
        "IsPending",
        "IsPurchased",
        "Price",
        "Sku",
        "Vip"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(AnyVipListenerComponent),
        typeof(AnyVipRemovedListenerComponent),
        typeof(BillingDestroyedListenerComponent),
        typeof(BillingModelTypeComponent),
        typeof(DestroyedComponent),
        typeof(FreeTrialPeriodComponent),
        typeof(IsAcknowledgedComponent),
        typeof(IsPendingComponent),
        typeof(IsPurchasedComponent),
        typeof(PriceComponent),
        typeof(SkuComponent),
        typeof(VipComponent)
    };
}
