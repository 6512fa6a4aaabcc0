/*
 * Asset-context component holding one path string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset]
public class PathComponent : IComponent {
    public string value;
}
