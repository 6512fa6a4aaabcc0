/*
 * SongLib-context component holding one trial url string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[SongLib]
public class TrialUrlComponent : IComponent
{
	public string value;
}
