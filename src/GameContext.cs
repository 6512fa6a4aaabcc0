/*
 * Game context sized by the lookup's component count, names and types, creating GameEntity
 * instances with a SafeAERC each, plus a switch for the single Liuhai-flagged entity.
 */
using Entitas;

public sealed partial class GameContext : Context<GameEntity> {

    public GameContext()
        : base(
            GameComponentsLookup.TotalComponents,
            0,
            new ContextInfo(
                "Game",
                GameComponentsLookup.componentNames,
                GameComponentsLookup.componentTypes
            ),
            (entity) => new SafeAERC(entity),
            () => new GameEntity()
        ) {
    }

    public GameEntity liuhaiEntity { get { return GetGroup(GameMatcher.Liuhai).GetSingleEntity(); } }
    public bool isLiuhai {
        get { return liuhaiEntity != null; }
        set {
            var entity = liuhaiEntity;
            // Only a change of state acts: true creates a new flagged entity, false destroys the
            // whole entity holding the flag.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isLiuhai = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }
}
