/* WARNING: generated file - do not modify! */
public sealed class AnalyticsContext : Entitas.Context<AnalyticsEntity> {

    /// <summary>
    /// Hands the slot count and lookup tables to the Entitas base context, with 0 as the first
    /// creation index, SafeAERC for retain counting, and a factory for each new AnalyticsEntity.
    /// </summary>
    public AnalyticsContext() : base(
            AnalyticsComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                    "Analytics",
                    AnalyticsComponentsLookup.componentNames,
                    AnalyticsComponentsLookup.componentTypes
            ),
            (Entitas.IEntity entity) => new Entitas.SafeAERC(entity),  () => new AnalyticsEntity()
        ) {
    }
}
