using System.Collections.Generic;
using Entitas.CodeGeneration.Attributes;

[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class AnyUserAvatarListenerComponent : Entitas.IComponent
{
    /// <summary>
    /// Subscribers told when any user-info entity gets or changes UserAvatar; null until assigned.
    /// </summary>
    public System.Collections.Generic.List<IAnyUserAvatarListener> value;
}
