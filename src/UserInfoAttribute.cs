/// <summary>
/// Assigns component types to the context named "UserInfo".
/// </summary>
public sealed class UserInfoAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {

    public UserInfoAttribute() : base("UserInfo") {
    }
}
