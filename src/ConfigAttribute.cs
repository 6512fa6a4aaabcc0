using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Components marked with this attribute belong to the context named "Config".
/// </summary>
public sealed class ConfigAttribute : ContextAttribute {

    public ConfigAttribute()
        : base("Config") {
    }
}
