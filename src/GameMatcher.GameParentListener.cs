/*
 * Lazily creates, then reuses, one static AllOf matcher selecting entities that hold the
 * parent-listener component at its lookup index.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameParentListener;

    public static IMatcher<GameEntity> GameParentListener {
        get {
            if (_matcherGameParentListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameParentListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameParentListener = matcher;
            }

            return _matcherGameParentListener;
        }
    }
}
