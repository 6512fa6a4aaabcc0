/// <summary>
/// Feature that runs the cleanup step destroying UserInfo entities marked Destroyed.
/// </summary>
public sealed class UserInfoCleanupSystems : Feature {

    public UserInfoCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedUserInfoSystem(contexts));
    }
}
