/*
 * Lazily builds and caches an AllOf matcher for the position-listener index, so each group request
 * for it gets the same object.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGamePositionListener;

    public static IMatcher<GameEntity> GamePositionListener {
        get {
            if (_matcherGamePositionListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GamePositionListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGamePositionListener = matcher;
            }

            return _matcherGamePositionListener;
        }
    }
}
