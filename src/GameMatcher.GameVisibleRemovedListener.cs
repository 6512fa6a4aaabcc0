/*
 * First access creates an AllOf matcher for the visible-removed listener index and caches it;
 * later accesses skip creation and return the same instance.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameVisibleRemovedListener;

    public static IMatcher<GameEntity> GameVisibleRemovedListener {
        get {
            if (_matcherGameVisibleRemovedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameVisibleRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameVisibleRemovedListener = matcher;
            }

            return _matcherGameVisibleRemovedListener;
        }
    }
}
