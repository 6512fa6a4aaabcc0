/*
 * Key-context component holding a float distance and a touched flag for each of two keys.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Key]
public class DoubleKeyComponent : IComponent
{
    public float distance;
    public bool isTouchedKey1;
    public bool isTouchedKey2;
}
