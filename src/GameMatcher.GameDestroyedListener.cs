/*
 * Lazily builds and caches a single AllOf matcher for the destroyed-listener index, so repeated
 * GetGroup calls pass the same matcher instance.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameDestroyedListener;

    public static IMatcher<GameEntity> GameDestroyedListener {
        get {
            if (_matcherGameDestroyedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameDestroyedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameDestroyedListener = matcher;
            }

            return _matcherGameDestroyedListener;
        }
    }
}
