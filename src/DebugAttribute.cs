/*
 * Context attribute that hands the context name "Debug" to its Entitas ContextAttribute base.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class DebugAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute { public DebugAttribute()  : base("Debug") {} }
