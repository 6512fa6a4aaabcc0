/*
 * Entitas component that stores an entity's list of IGameAnyAssetListener objects; the field stays
 * null until assigned.
 */
using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class GameAnyAssetListenerComponent : Entitas.IComponent
{
    public System.Collections.Generic.List<IGameAnyAssetListener> value;
}
