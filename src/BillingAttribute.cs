/// <summary>
/// For code generation: Marks a class as context + defines the name of
/// it
/// </summary>
public sealed class BillingAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    /// <summary>
    /// The name passed here is the context name the code generator uses for the Billing prefixes on
    /// generated types.
    /// </summary>
    public BillingAttribute()
        : base("Billing")
    {
    }
}
