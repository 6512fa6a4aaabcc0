/// <summary>
/// Keeps five user details (anonymous id, user id, name, avatar and a bool flag) in an Entitas
/// context, each as a single-instance component held on an entity of its own. For each component,
/// the entity getter finds the holder through a group matched on that component. Set creates a
/// fresh holder, Replace updates the existing holder or falls back to Set, and Remove destroys the
/// holder. Set may only run while no holder exists, so callers that don't know the current state
/// should use Replace.
/// </summary>
public sealed class UserInfoContext : Entitas.Context<UserInfoEntity> {

    /// <summary>
    /// Tells the Entitas base there are 11 component kinds and that creation indices start at 0. It
    /// also passes the context name, the UserInfoComponentsLookup name and type arrays, a SafeAERC
    /// reference counter per entity, and a factory for new UserInfoEntity instances.
    /// </summary>
    public UserInfoContext()
        : base(
            11,
            0,
            new Entitas.ContextInfo(
                "UserInfo",
                UserInfoComponentsLookup.componentNames,
                UserInfoComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new UserInfoEntity()
        ) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity has the component and throws when more than one
    /// does, so the context must never hold more than one holder.
    /// </summary>
    public UserInfoEntity anonymousUserIdEntity { get { return GetGroup(UserInfoMatcher.AnonymousUserId).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the holder directly, so this throws NullReferenceException unless
    /// hasAnonymousUserId is true.
    /// </summary>
    public AnonymousUserIdComponent anonymousUserId { get { return anonymousUserIdEntity.anonymousUserId; } }
    public bool hasAnonymousUserId { get { return anonymousUserIdEntity != null; } }

    public UserInfoEntity SetAnonymousUserId(string newId) {
        // Refuses to create a second holder rather than overwriting, which keeps the single-holder
        // rule that GetSingleEntity depends on.
        if (hasAnonymousUserId) {
            throw new Entitas.EntitasException("Could not set AnonymousUserId!\n" + this + " already has an entity with AnonymousUserIdComponent!",
                "You should check if the context already has a anonymousUserIdEntity before setting it or use context.ReplaceAnonymousUserId().");
        }
        var entity = CreateEntity();
        entity.AddAnonymousUserId(newId);
        return entity;
    }

    public void ReplaceAnonymousUserId(string newId) {
        var entity = anonymousUserIdEntity;
        // With no holder yet, this falls back to creating one; otherwise the component is replaced
        // in place and no new entity is made.
        if (entity == null) {
            entity = SetAnonymousUserId(newId);
        } else {
            entity.ReplaceAnonymousUserId(newId);
        }
    }

    public void RemoveAnonymousUserId() {
        // Destroys the whole holder entity, not just the component; the holder is null and this
        // throws if nothing was set, so check hasAnonymousUserId first.
        anonymousUserIdEntity.Destroy();
    }

    public UserInfoEntity doNotSaveEntity { get { return GetGroup(UserInfoMatcher.DoNotSave).GetSingleEntity(); } }
    public DoNotSaveComponent doNotSave { get { return doNotSaveEntity.doNotSave; } }
    public bool hasDoNotSave { get { return doNotSaveEntity != null; } }

    public UserInfoEntity SetDoNotSave(bool newValue) {
        if (hasDoNotSave) {
            throw new Entitas.EntitasException("Could not set DoNotSave!\n" + this + " already has an entity with DoNotSaveComponent!",
                "You should check if the context already has a doNotSaveEntity before setting it or use context.ReplaceDoNotSave().");
        }
        var entity = CreateEntity();
        entity.AddDoNotSave(newValue);
        return entity;
    }

    public void ReplaceDoNotSave(bool newValue) {
        var entity = doNotSaveEntity;
        // Example: ReplaceDoNotSave(true) on an empty context creates a holder through
        // SetDoNotSave, and a later ReplaceDoNotSave(false) changes the value on that same entity.
        if (entity == null) {
            entity = SetDoNotSave(newValue);
        } else {
            entity.ReplaceDoNotSave(newValue);
        }
    }

    public void RemoveDoNotSave() {
        doNotSaveEntity.Destroy();
    }

    public UserInfoEntity userAvatarEntity { get { return GetGroup(UserInfoMatcher.UserAvatar).GetSingleEntity(); } }
    public UserAvatarComponent userAvatar { get { return userAvatarEntity.userAvatar; } }
    public bool hasUserAvatar { get { return userAvatarEntity != null; } }

    public UserInfoEntity SetUserAvatar(string newAvatar) {
        if (hasUserAvatar) {
            throw new Entitas.EntitasException("Could not set UserAvatar!\n" + this + " already has an entity with UserAvatarComponent!",
                "You should check if the context already has a userAvatarEntity before setting it or use context.ReplaceUserAvatar().");
        }
        // Each Set call adds its own entity, so the five values can occupy up to five separate
        // entities.
        var entity = CreateEntity();
        entity.AddUserAvatar(newAvatar);
        return entity;
    }

    public void ReplaceUserAvatar(string newAvatar) {
        var entity = userAvatarEntity;
        if (entity == null) {
            entity = SetUserAvatar(newAvatar);
        } else {
            entity.ReplaceUserAvatar(newAvatar);
        }
    }

    public void RemoveUserAvatar() {
        // The same precondition applies here: hasUserAvatar must be true before the holder is
        // destroyed.
        userAvatarEntity.Destroy();
    }

    public UserInfoEntity userIdEntity { get { return GetGroup(UserInfoMatcher.UserId).GetSingleEntity(); } }
    public UserIdComponent userId { get { return userIdEntity.userId; } }
    public bool hasUserId { get { return userIdEntity != null; } }

    public UserInfoEntity SetUserId(string newId) {
        if (hasUserId) {
            throw new Entitas.EntitasException("Could not set UserId!\n" + this + " already has an entity with UserIdComponent!",
                "You should check if the context already has a userIdEntity before setting it or use context.ReplaceUserId().");
        }
        var entity = CreateEntity();
        entity.AddUserId(newId);
        return entity;
    }

    public void ReplaceUserId(string newId) {
        var entity = userIdEntity;
        if (entity == null) {
            entity = SetUserId(newId);
        } else {
            entity.ReplaceUserId(newId);
        }
    }

    public void RemoveUserId() {
        userIdEntity.Destroy();
    }

    public UserInfoEntity userNameEntity { get { return GetGroup(UserInfoMatcher.UserName).GetSingleEntity(); } }
    public UserNameComponent userName { get { return userNameEntity.userName; } }
    public bool hasUserName { get { return userNameEntity != null; } }

    public UserInfoEntity SetUserName(string newName) {
        if (hasUserName) {
            throw new Entitas.EntitasException("Could not set UserName!\n" + this + " already has an entity with UserNameComponent!",
                "You should check if the context already has a userNameEntity before setting it or use context.ReplaceUserName().");
        }
        var entity = CreateEntity();
        entity.AddUserName(newName);
        return entity;
    }

    public void ReplaceUserName(string newName) {
        var entity = userNameEntity;
        if (entity == null) {
            entity = SetUserName(newName);
        } else {
            entity.ReplaceUserName(newName);
        }
    }

    public void RemoveUserName() {
        // After this, hasUserName is false and SetUserName can be called again without throwing.
        userNameEntity.Destroy();
    }
}
