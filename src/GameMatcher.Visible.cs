/*
 * Lazily builds and caches one AllOf matcher selecting entities flagged Visible, reused by every
 * caller.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherVisible;

    public static IMatcher<GameEntity> Visible {
        get {
            if (_matcherVisible == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Visible);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherVisible = matcher;
            }

            return _matcherVisible;
        }
    }
}
