/// <summary>
/// Marks components as belonging to the context named "Key" for code generation.
/// </summary>
public sealed class KeyAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public KeyAttribute() : base("Key") {
    }
}
