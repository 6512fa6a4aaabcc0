/*
 * Unique Battle-context SongModel with float start and end times, raising a per-entity event when
 * set.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Battle, Unique, Event(EventTarget.Self)]
public sealed class SimulatorComponent : IComponent
{
	public SongModel songModel;
    public float startTime;
    public float endTime;
}
