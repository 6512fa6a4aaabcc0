/*
 * Tags components for the Entitas code-generated context named Battle.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class BattleAttribute : ContextAttribute {

    public BattleAttribute() 
        : base("Battle") {
    }
}
