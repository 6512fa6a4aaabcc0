/*
 * Builds an AllOf matcher for the any-asset listener index once, on first access, then returns the
 * same cached instance on each later call.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameAnyAssetListener;

    public static IMatcher<GameEntity> GameAnyAssetListener {
        get {
            if (_matcherGameAnyAssetListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameAnyAssetListener);
                // The names let the matcher describe itself by component names rather than bare
                // index numbers.
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameAnyAssetListener = matcher;
            }

            return _matcherGameAnyAssetListener;
        }
    }
}
