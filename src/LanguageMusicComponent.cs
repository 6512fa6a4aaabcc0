/*
 * Config entities primary-indexed by tid, each holding a string-to-string dictionary in songName.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config]
public class LanguageMusicComponent : IComponent
{
	[PrimaryEntityIndex]
	public string tid;

	public Dictionary<string, string> songName;
}
