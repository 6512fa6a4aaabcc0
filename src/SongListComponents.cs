/*
 * Flag components tagging song list entities by category; the collection flag is set and cleared
 * from favorite state in UserData.
 */
using Entitas.CodeGeneration.Attributes;
using Entitas;

[SongList]
public class SongListTypeClassicalComponent : IComponent {}

[SongList]
public class SongListTypeCollectionComponent : IComponent {}

[SongList]
public class SongListTypeLevelComponent : IComponent {}

[SongList]
public class SongListTypePaidComponent : IComponent {}
