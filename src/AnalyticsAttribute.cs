/*
 * Declares an Entitas context attribute for the Analytics context.
 */
using Entitas.CodeGeneration.Attributes;

public sealed class AnalyticsAttribute : ContextAttribute
{
    public AnalyticsAttribute() : base("Analytics")
    {
    }
}
