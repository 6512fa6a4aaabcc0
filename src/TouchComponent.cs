/*
 * Unique Input-context list of TouchInfo entries, each pairing a Unity Touch with a dirty flag.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Input, Unique]
public class TouchComponent : IComponent
{
	public List<TouchInfo> value;
}

public class TouchInfo
{
	public Touch touch;
	public bool dirty;
}
