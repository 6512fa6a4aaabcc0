/*
 * First access builds an AllOf matcher for the parent-removed listener index and stores it; each
 * later access returns that stored instance unchanged.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherGameParentRemovedListener;

    public static IMatcher<GameEntity> GameParentRemovedListener {
        get {
            if (_matcherGameParentRemovedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameParentRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameParentRemovedListener = matcher;
            }

            return _matcherGameParentRemovedListener;
        }
    }
}
