/*
 * Unique Config-context setting, held as a float rather than an int.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class ObtainCoinResultAdComponent:IComponent
{
    public float value;
}
