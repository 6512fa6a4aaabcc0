/*
 * Builds the AllOf matcher for the Destroyed index on first use and caches it statically, so every
 * caller, such as the cleanup group, shares it.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherDestroyed;

    public static IMatcher<GameEntity> Destroyed {
        get {
            if (_matcherDestroyed == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Destroyed);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherDestroyed = matcher;
            }

            return _matcherDestroyed;
        }
    }
}
