/// <summary>
/// Each cleanup pass destroys every UserInfo entity carrying the Destroyed component, using a group
/// built once in the constructor.
/// </summary>
public sealed class DestroyDestroyedUserInfoSystem : Entitas.ICleanupSystem {

    readonly Entitas.IGroup<UserInfoEntity> _group;
    readonly System.Collections.Generic.List<UserInfoEntity> _buffer = new System.Collections.Generic.List<UserInfoEntity>();

    public DestroyDestroyedUserInfoSystem(Contexts contexts) {
        _group = contexts.userInfo.GetGroup(UserInfoMatcher.Destroyed);
    }

    public void Cleanup() {
        // Iterates a snapshot copied into the reused buffer, because destroying entities removes
        // them from the live group.
        foreach (var e in _group.GetEntities(_buffer)) {
            e.Destroy();
        }
    }
}
