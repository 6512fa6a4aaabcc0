/*
 * Unique Ui component holding the current language; changes raise generated any-listener events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique, Event(EventTarget.Any)]
public class CurrentLangComponent : IComponent
{
    public string Lang;
}
