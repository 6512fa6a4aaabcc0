/*
 * Unity GameObject reference attached to Key, Ui, Battle and Game entities.
 */
using UnityEngine;

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key, Ui, Battle, Game]
public sealed class ViewComponent : IComponent
{
	public GameObject gameObject;
}
