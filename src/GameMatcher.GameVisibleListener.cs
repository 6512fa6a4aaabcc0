/*
 * Builds and caches one static AllOf matcher selecting entities with the visible-listener
 * component, created only on first access.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameVisibleListener;

    public static IMatcher<GameEntity> GameVisibleListener {
        get {
            if (_matcherGameVisibleListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameVisibleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameVisibleListener = matcher;
            }

            return _matcherGameVisibleListener;
        }
    }
}
