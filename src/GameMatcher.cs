/*
 * Caches the Asset matcher like the other single-component matchers and adds typed wrappers over
 * Matcher<GameEntity> for combining indices or matchers without repeating the entity type.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherAsset;

    public static IMatcher<GameEntity> Asset {
        get {
            if (_matcherAsset == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Asset);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAsset = matcher;
            }

            return _matcherAsset;
        }
    }

    /// <summary>
    /// Matches entities that have every listed index, e.g. AllOf(GameComponentsLookup.Position,
    /// GameComponentsLookup.View); the result is not cached.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Matcher<GameEntity>.AllOf(indices);
    }

    public static IAllOfMatcher<GameEntity> AllOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Matches entities that have at least one of the listed indices; each call returns a new
    /// matcher.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Matcher<GameEntity>.AnyOf(indices);
    }

    public static IAnyOfMatcher<GameEntity> AnyOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AnyOf(matchers);
    }
}
