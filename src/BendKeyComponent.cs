/*
 * Key-context component holding a list of KeyModel entries and a float speed.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public class BendKeyComponent : IComponent
{
	public List<KeyModel> keyList;

	public float speed;
}
