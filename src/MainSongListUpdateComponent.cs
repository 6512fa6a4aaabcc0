/*
 * Fieldless Ui flag component whose additions raise generated any-listener events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Event(EventTarget.Any)]
public class MainSongListUpdateComponent : IComponent
{
}
