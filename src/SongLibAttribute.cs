/// <summary>
/// Context attribute that names the SongLib context for code generation.
/// </summary>
public sealed class SongLibAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public SongLibAttribute() : base("SongLib") {
    }
}
