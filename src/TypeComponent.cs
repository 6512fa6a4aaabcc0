/*
 * Asset-context component holding one type string.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Asset]
public class TypeComponent : IComponent {
    public string value;
}
