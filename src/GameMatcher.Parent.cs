/*
 * Builds on first access and then caches one AllOf matcher selecting entities with a Parent.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherParent;

    public static IMatcher<GameEntity> Parent {
        get {
            if (_matcherParent == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Parent);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherParent = matcher;
            }

            return _matcherParent;
        }
    }
}
