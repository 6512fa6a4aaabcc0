/// <summary>
/// Context attribute that names the SongList context for code generation.
/// </summary>
public sealed class SongListAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public SongListAttribute() : base("SongList") {
    }
}
