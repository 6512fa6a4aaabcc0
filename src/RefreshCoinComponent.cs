/*
 * Unique Ui component holding a single boolean value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class RefreshCoinComponent : IComponent
{
    public bool value;
}
