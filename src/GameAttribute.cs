/*
 * Marks component types as belonging to the context named "Game".
 */
using Entitas.CodeGeneration.Attributes;

public sealed class GameAttribute : ContextAttribute {
    public GameAttribute() : base("Game") { }
}
