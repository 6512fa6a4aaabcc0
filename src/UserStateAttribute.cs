using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Components marked with this attribute belong to the context named "UserState".
/// </summary>
public sealed class UserStateAttribute : ContextAttribute {

    public UserStateAttribute()
        : base("UserState") {
    }
}
