using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyUserAvatarRemovedListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-info entity loses UserAvatar; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyUserAvatarRemovedListener> value;
}
