/// <summary>
/// Marks Entitas components as belonging to the "SongRecord" context.
/// </summary>
public sealed class SongRecordAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    /// <summary>
    /// The base constructor receives the fixed context name.
    /// </summary>
    public SongRecordAttribute() : base("SongRecord") {
    }
}
