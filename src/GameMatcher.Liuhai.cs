/*
 * Lazily builds and caches the AllOf matcher that the context's liuhaiEntity lookup groups by.
 */
using Entitas;

public sealed partial class GameMatcher {

    static IMatcher<GameEntity> _matcherLiuhai;

    public static IMatcher<GameEntity> Liuhai {
        get {
            if (_matcherLiuhai == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.Liuhai);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherLiuhai = matcher;
            }

            return _matcherLiuhai;
        }
    }
}
