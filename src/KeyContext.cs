/// <summary>
/// Entity context named "Key", sized from the lookup table and producing KeyEntity instances.
/// </summary>
public sealed class KeyContext : Entitas.Context<KeyEntity> {

    /// <summary>
    /// Creation indices start at 0, and each entity gets a SafeAERC reference counter.
    /// </summary>
    public KeyContext()
        : base(
            KeyComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Key",
                KeyComponentsLookup.componentNames,
                KeyComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new KeyEntity()
        ) {
    }
}
