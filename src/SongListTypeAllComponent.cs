/*
 * SongList-context flag with no fields, so only its presence matters.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongList]
public class SongListTypeAllComponent : IComponent {
}
