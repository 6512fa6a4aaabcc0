/*
 * Config entities primary-indexed by uid, each with a name, an integer sex and a url.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config]
public class RobotComponent : IComponent
{
	[PrimaryEntityIndex]
	public string uid;

	public string name;

	public int sex;

	public string url;
}
