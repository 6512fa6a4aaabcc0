/// <summary>
/// Entitas context for SongLib entities, sized by the lookup, numbering entities from 0, with safe
/// reference counting and SongLibEntity instances.
/// </summary>
public sealed class SongLibContext : Entitas.Context<SongLibEntity> {

    public SongLibContext() : base(
        SongLibComponentsLookup.TotalComponents,
        0,
        new Entitas.ContextInfo(
            "SongLib",
            SongLibComponentsLookup.componentNames,
            SongLibComponentsLookup.componentTypes
        ),
        entity => new Entitas.SafeAERC(entity),
        () => new SongLibEntity()
    ) {
    }
}
