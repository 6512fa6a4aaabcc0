/*
 * Lazily builds and caches one AllOf matcher selecting entities that have an Id component.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherId;

    public static IMatcher<GameEntity> Id {
        get {
            if (_matcherId == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Id);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherId = matcher;
            }

            return _matcherId;
        }
    }
}
