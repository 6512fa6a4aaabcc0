/// <summary>
/// Marks components as belonging to the context named "Ui".
/// </summary>
public sealed class UiAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public UiAttribute() : base("Ui") { }
}
