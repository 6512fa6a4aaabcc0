/*
 * Unique Config-context component holding one string in value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]    
public class VipDescriptionComponent : IComponent
{
    public string value;
}
