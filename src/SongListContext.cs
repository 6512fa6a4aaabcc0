/// <summary>
/// Entitas context for SongList entities, sized by the lookup, numbering entities from 0, with safe
/// reference counting and SongListEntity instances.
/// </summary>
public sealed class SongListContext : Entitas.Context<SongListEntity> {

    public SongListContext() : base(
        SongListComponentsLookup.TotalComponents,
        0,
        new Entitas.ContextInfo(
            "SongList",
            SongListComponentsLookup.componentNames,
            SongListComponentsLookup.componentTypes
        ),
        entity => new Entitas.SafeAERC(entity),
        () => new SongListEntity()
    ) {
    }
}
