public sealed partial class LoginMatcher {

    /// <summary>
    /// Passes the component indices straight to the Entitas matcher for LoginEntity. An entity
    /// matches AllOf only when it has every listed component.
    /// </summary>
    public static Entitas.IAllOfMatcher<LoginEntity> AllOf(params int[] indices) {
        return Entitas.Matcher<LoginEntity>.AllOf(indices);
    }

    public static Entitas.IAllOfMatcher<LoginEntity> AllOf(params Entitas.IMatcher<LoginEntity>[] matchers) {
        return Entitas.Matcher<LoginEntity>.AllOf(matchers);
    }

    /// <summary>
    /// AnyOf matches an entity that has at least one of the given components. The overload below
    /// takes existing matchers instead of indices.
    /// </summary>
    public static Entitas.IAnyOfMatcher<LoginEntity> AnyOf(params int[] indices) {
        return Entitas.Matcher<LoginEntity>.AnyOf(indices);
    }

    public static Entitas.IAnyOfMatcher<LoginEntity> AnyOf(params Entitas.IMatcher<LoginEntity>[] matchers) {
        return Entitas.Matcher<LoginEntity>.AnyOf(matchers);
    }
}
