/*
 * Unique Ui component with no fields; its presence alone is the signal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui, Unique]
public class RefreshCollectionListComponent : IComponent
{
}
