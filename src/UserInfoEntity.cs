public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Reads the anonymous user id component stored at its fixed lookup slot; Entitas raises an
    /// error when the slot is empty, so callers check hasAnonymousUserId first.
    /// </summary>
    public AnonymousUserIdComponent anonymousUserId { get { return (AnonymousUserIdComponent)GetComponent(UserInfoComponentsLookup.AnonymousUserId); } }

    public bool hasAnonymousUserId { get { return HasComponent(UserInfoComponentsLookup.AnonymousUserId); } }

    /// <summary>
    /// CreateComponent may hand back a pooled instance that still holds an old Id, so Id is set
    /// before AddComponent attaches it; AddComponent fails if the entity already has this
    /// component, and ReplaceAnonymousUserId is the call that works in both cases.
    /// </summary>
    public void AddAnonymousUserId(string newId) {
        var index = UserInfoComponentsLookup.AnonymousUserId;
        var component = (AnonymousUserIdComponent)CreateComponent(index, typeof(AnonymousUserIdComponent));
        component.Id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// ReplaceComponent adds the component when it is absent and swaps it in when present, so this
    /// works either way; each call builds a new instance and the previous one goes back to the
    /// pool.
    /// </summary>
    public void ReplaceAnonymousUserId(string newId) {
        var index = UserInfoComponentsLookup.AnonymousUserId;
        var component = (AnonymousUserIdComponent)CreateComponent(index, typeof(AnonymousUserIdComponent));
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas raises an error if the component is absent, so guard with hasAnonymousUserId when
    /// unsure.
    /// </summary>
    public void RemoveAnonymousUserId() {
        RemoveComponent(UserInfoComponentsLookup.AnonymousUserId);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Holds the list of objects to notify about avatar changes; the list reference lives inside
    /// the component, so the single-listener helpers below change it in place.
    /// </summary>
    public AnyUserAvatarListenerComponent anyUserAvatarListener { get { return (AnyUserAvatarListenerComponent)GetComponent(UserInfoComponentsLookup.AnyUserAvatarListener); } }

    public bool hasAnyUserAvatarListener { get { return HasComponent(UserInfoComponentsLookup.AnyUserAvatarListener); } }

    /// <summary>
    /// Attaches the given list as is, without copying it, so later changes to newValue show up in
    /// the component; fails if a listener component is already present.
    /// </summary>
    public void AddAnyUserAvatarListener(System.Collections.Generic.List<IAnyUserAvatarListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserAvatarListener;
        var component = (AnyUserAvatarListenerComponent)CreateComponent(index, typeof(AnyUserAvatarListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each replace puts a new component instance into the slot even when newValue is the same
    /// list, so any group or observer on this slot still sees a change.
    /// </summary>
    public void ReplaceAnyUserAvatarListener(System.Collections.Generic.List<IAnyUserAvatarListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserAvatarListener;
        var component = (AnyUserAvatarListenerComponent)CreateComponent(index, typeof(AnyUserAvatarListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnyUserAvatarListener() {
        RemoveComponent(UserInfoComponentsLookup.AnyUserAvatarListener);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Reuses the existing list when there is one, or starts a new one, then goes through Replace
    /// so the first listener adds the component and later ones update it. Example: no component,
    /// add A gives [A]; add B gives [A, B]. Adding A again gives [A, B, A], so duplicates are kept
    /// and A would be notified twice.
    /// </summary>
    public void AddAnyUserAvatarListener(IAnyUserAvatarListener value) {
        var list = hasAnyUserAvatarListener ? anyUserAvatarListener.value : new System.Collections.Generic.List<IAnyUserAvatarListener>();
        list.Add(value);
        ReplaceAnyUserAvatarListener(list);
    }

    /// <summary>
    /// Requires the listener component to be present, because the getter below fails otherwise.
    /// List.Remove drops only the first match and does nothing when value is missing, yet Replace
    /// still runs in that case. Example: [A, B] minus A gives [B], which is replaced; then minus B
    /// gives [], and the component is removed unless removeComponentWhenEmpty is false, which
    /// leaves an empty list attached.
    /// </summary>
    public void RemoveAnyUserAvatarListener(IAnyUserAvatarListener value, bool removeComponentWhenEmpty = true) {
        var list = anyUserAvatarListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyUserAvatarListener();
        } else {
            ReplaceAnyUserAvatarListener(list);
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// List of objects to notify when the avatar is removed; kept in its own slot apart from the
    /// avatar-change listeners, so each kind is added and removed on its own.
    /// </summary>
    public AnyUserAvatarRemovedListenerComponent anyUserAvatarRemovedListener { get { return (AnyUserAvatarRemovedListenerComponent)GetComponent(UserInfoComponentsLookup.AnyUserAvatarRemovedListener); } }

    public bool hasAnyUserAvatarRemovedListener { get { return HasComponent(UserInfoComponentsLookup.AnyUserAvatarRemovedListener); } }

    /// <summary>
    /// Uses the given list directly and fails if the slot is already filled; to grow an existing
    /// list, use the single-listener overload.
    /// </summary>
    public void AddAnyUserAvatarRemovedListener(System.Collections.Generic.List<IAnyUserAvatarRemovedListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserAvatarRemovedListener;
        var component = (AnyUserAvatarRemovedListenerComponent)CreateComponent(index, typeof(AnyUserAvatarRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always installs a new component instance, even for the same list, so the change still
    /// reaches anything watching this slot.
    /// </summary>
    public void ReplaceAnyUserAvatarRemovedListener(System.Collections.Generic.List<IAnyUserAvatarRemovedListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserAvatarRemovedListener;
        var component = (AnyUserAvatarRemovedListenerComponent)CreateComponent(index, typeof(AnyUserAvatarRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole list at once; to remove a single listener, use the overload that takes one.
    /// </summary>
    public void RemoveAnyUserAvatarRemovedListener() {
        RemoveComponent(UserInfoComponentsLookup.AnyUserAvatarRemovedListener);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Same pattern as the avatar listener add: reuse the list or create it, append even if already
    /// present, then replace so the component exists afterwards.
    /// </summary>
    public void AddAnyUserAvatarRemovedListener(IAnyUserAvatarRemovedListener value) {
        var list = hasAnyUserAvatarRemovedListener ? anyUserAvatarRemovedListener.value : new System.Collections.Generic.List<IAnyUserAvatarRemovedListener>();
        list.Add(value);
        ReplaceAnyUserAvatarRemovedListener(list);
    }

    /// <summary>
    /// The component must exist; once the last listener is gone the slot is cleared by default, and
    /// with false an empty list stays attached, so hasAnyUserAvatarRemovedListener stays true.
    /// </summary>
    public void RemoveAnyUserAvatarRemovedListener(IAnyUserAvatarRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyUserAvatarRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyUserAvatarRemovedListener();
        } else {
            ReplaceAnyUserAvatarRemovedListener(list);
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// List of objects to notify when the user name changes, stored in its own lookup slot.
    /// </summary>
    public AnyUserNameListenerComponent anyUserNameListener { get { return (AnyUserNameListenerComponent)GetComponent(UserInfoComponentsLookup.AnyUserNameListener); } }

    public bool hasAnyUserNameListener { get { return HasComponent(UserInfoComponentsLookup.AnyUserNameListener); } }

    /// <summary>
    /// Fails if a name listener list is already attached; the list object is stored, not copied.
    /// </summary>
    public void AddAnyUserNameListener(System.Collections.Generic.List<IAnyUserNameListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserNameListener;
        var component = (AnyUserNameListenerComponent)CreateComponent(index, typeof(AnyUserNameListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component instance per call, so replacing with the same list still counts as a change
    /// for this slot.
    /// </summary>
    public void ReplaceAnyUserNameListener(System.Collections.Generic.List<IAnyUserNameListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserNameListener;
        var component = (AnyUserNameListenerComponent)CreateComponent(index, typeof(AnyUserNameListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Clears every name listener at once.
    /// </summary>
    public void RemoveAnyUserNameListener() {
        RemoveComponent(UserInfoComponentsLookup.AnyUserNameListener);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Appends to the current list or a new one; because nothing checks for duplicates, adding the
    /// same listener twice means it is called twice.
    /// </summary>
    public void AddAnyUserNameListener(IAnyUserNameListener value) {
        var list = hasAnyUserNameListener ? anyUserNameListener.value : new System.Collections.Generic.List<IAnyUserNameListener>();
        list.Add(value);
        ReplaceAnyUserNameListener(list);
    }

    /// <summary>
    /// Fails when no list is attached. Example: [A] minus A leaves [] and removes the component;
    /// minus C on [A] leaves [A] but still replaces it.
    /// </summary>
    public void RemoveAnyUserNameListener(IAnyUserNameListener value, bool removeComponentWhenEmpty = true) {
        var list = anyUserNameListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyUserNameListener();
        } else {
            ReplaceAnyUserNameListener(list);
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// List of objects to notify when the user name is removed.
    /// </summary>
    public AnyUserNameRemovedListenerComponent anyUserNameRemovedListener { get { return (AnyUserNameRemovedListenerComponent)GetComponent(UserInfoComponentsLookup.AnyUserNameRemovedListener); } }

    public bool hasAnyUserNameRemovedListener { get { return HasComponent(UserInfoComponentsLookup.AnyUserNameRemovedListener); } }

    /// <summary>
    /// Fails if the slot is already filled; prefer Replace or the single-listener overload
    /// otherwise.
    /// </summary>
    public void AddAnyUserNameRemovedListener(System.Collections.Generic.List<IAnyUserNameRemovedListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserNameRemovedListener;
        var component = (AnyUserNameRemovedListenerComponent)CreateComponent(index, typeof(AnyUserNameRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works with or without an existing component and always swaps in a new instance.
    /// </summary>
    public void ReplaceAnyUserNameRemovedListener(System.Collections.Generic.List<IAnyUserNameRemovedListener> newValue) {
        var index = UserInfoComponentsLookup.AnyUserNameRemovedListener;
        var component = (AnyUserNameRemovedListenerComponent)CreateComponent(index, typeof(AnyUserNameRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole name-removed listener list.
    /// </summary>
    public void RemoveAnyUserNameRemovedListener() {
        RemoveComponent(UserInfoComponentsLookup.AnyUserNameRemovedListener);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Reuses or creates the list, appends, and replaces so the component exists afterwards.
    /// </summary>
    public void AddAnyUserNameRemovedListener(IAnyUserNameRemovedListener value) {
        var list = hasAnyUserNameRemovedListener ? anyUserNameRemovedListener.value : new System.Collections.Generic.List<IAnyUserNameRemovedListener>();
        list.Add(value);
        ReplaceAnyUserNameRemovedListener(list);
    }

    /// <summary>
    /// Needs the component to be present; the empty-list check runs after the removal, so taking
    /// out the last listener clears the slot unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveAnyUserNameRemovedListener(IAnyUserNameRemovedListener value, bool removeComponentWhenEmpty = true) {
        var list = anyUserNameRemovedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveAnyUserNameRemovedListener();
        } else {
            ReplaceAnyUserNameRemovedListener(list);
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// A flag component carries no data, so this one static instance can serve every entity when
    /// the pool has nothing to reuse.
    /// </summary>
    static readonly DestroyedComponent destroyedComponent = new DestroyedComponent();

    /// <summary>
    /// Marking is a flag: true means the Destroyed component is present, false means it is absent.
    /// </summary>
    public bool isDestroyed {
        get { return HasComponent(UserInfoComponentsLookup.Destroyed); }
        set {
            // Skipping when the state already matches keeps AddComponent from running on a slot
            // that is already filled, and RemoveComponent from running on an empty one, since both
            // would fail.
            if (value != isDestroyed) {
                var index = UserInfoComponentsLookup.Destroyed;
                if (value) {
                    // A component returned to the pool earlier is reused before falling back to
                    // the shared static instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : destroyedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDoNotSaveEntity
{
    /// <summary>
    /// Unlike the flag above, this slot holds a bool value, so hasDoNotSave is true even when Value
    /// is false; check both when deciding whether to save.
    /// </summary>
    public DoNotSaveComponent doNotSave { get { return (DoNotSaveComponent)GetComponent(UserInfoComponentsLookup.DoNotSave); } }

    public bool hasDoNotSave { get { return HasComponent(UserInfoComponentsLookup.DoNotSave); } }

    /// <summary>
    /// Sets Value on a possibly pooled instance before attaching; fails if the component is already
    /// present.
    /// </summary>
    public void AddDoNotSave(bool newValue) {
        var index = UserInfoComponentsLookup.DoNotSave;
        var component = (DoNotSaveComponent)CreateComponent(index, typeof(DoNotSaveComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this to flip Value on an entity that may already carry the component.
    /// </summary>
    public void ReplaceDoNotSave(bool newValue) {
        var index = UserInfoComponentsLookup.DoNotSave;
        var component = (DoNotSaveComponent)CreateComponent(index, typeof(DoNotSaveComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the component, not setting Value to false, is what makes hasDoNotSave false.
    /// </summary>
    public void RemoveDoNotSave() {
        RemoveComponent(UserInfoComponentsLookup.DoNotSave);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Returns the avatar component; check hasUserAvatar first, since reading an empty slot fails.
    /// </summary>
    public UserAvatarComponent userAvatar { get { return (UserAvatarComponent)GetComponent(UserInfoComponentsLookup.UserAvatar); } }

    public bool hasUserAvatar { get { return HasComponent(UserInfoComponentsLookup.UserAvatar); } }

    /// <summary>
    /// avatar is written before AddComponent because the instance may come from the pool with an
    /// old string.
    /// </summary>
    public void AddUserAvatar(string newAvatar) {
        var index = UserInfoComponentsLookup.UserAvatar;
        var component = (UserAvatarComponent)CreateComponent(index, typeof(UserAvatarComponent));
        component.avatar = newAvatar;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds or swaps the avatar, so repeated updates can call this without checking hasUserAvatar.
    /// </summary>
    public void ReplaceUserAvatar(string newAvatar) {
        var index = UserInfoComponentsLookup.UserAvatar;
        var component = (UserAvatarComponent)CreateComponent(index, typeof(UserAvatarComponent));
        component.avatar = newAvatar;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails when no avatar is attached.
    /// </summary>
    public void RemoveUserAvatar() {
        RemoveComponent(UserInfoComponentsLookup.UserAvatar);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Separate slot from anonymousUserId, so an entity can hold either id, both, or neither.
    /// </summary>
    public UserIdComponent userId { get { return (UserIdComponent)GetComponent(UserInfoComponentsLookup.UserId); } }

    public bool hasUserId { get { return HasComponent(UserInfoComponentsLookup.UserId); } }

    /// <summary>
    /// Fails if a user id is already present; ReplaceUserId covers both cases.
    /// </summary>
    public void AddUserId(string newId) {
        var index = UserInfoComponentsLookup.UserId;
        var component = (UserIdComponent)CreateComponent(index, typeof(UserIdComponent));
        component.Id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always installs a new component instance carrying newId, whether or not one was attached.
    /// </summary>
    public void ReplaceUserId(string newId) {
        var index = UserInfoComponentsLookup.UserId;
        var component = (UserIdComponent)CreateComponent(index, typeof(UserIdComponent));
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the id does not touch anonymousUserId.
    /// </summary>
    public void RemoveUserId() {
        RemoveComponent(UserInfoComponentsLookup.UserId);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// List of objects to notify about this entity's Destroyed flag, held on the entity itself.
    /// </summary>
    public UserInfoDestroyedListenerComponent userInfoDestroyedListener { get { return (UserInfoDestroyedListenerComponent)GetComponent(UserInfoComponentsLookup.UserInfoDestroyedListener); } }

    public bool hasUserInfoDestroyedListener { get { return HasComponent(UserInfoComponentsLookup.UserInfoDestroyedListener); } }

    /// <summary>
    /// Stores the given list reference directly and fails if a list is already attached.
    /// </summary>
    public void AddUserInfoDestroyedListener(System.Collections.Generic.List<IUserInfoDestroyedListener> newValue) {
        var index = UserInfoComponentsLookup.UserInfoDestroyedListener;
        var component = (UserInfoDestroyedListenerComponent)CreateComponent(index, typeof(UserInfoDestroyedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a new component instance each call, even when the list is the same one.
    /// </summary>
    public void ReplaceUserInfoDestroyedListener(System.Collections.Generic.List<IUserInfoDestroyedListener> newValue) {
        var index = UserInfoComponentsLookup.UserInfoDestroyedListener;
        var component = (UserInfoDestroyedListenerComponent)CreateComponent(index, typeof(UserInfoDestroyedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops every destroyed listener in one step.
    /// </summary>
    public void RemoveUserInfoDestroyedListener() {
        RemoveComponent(UserInfoComponentsLookup.UserInfoDestroyedListener);
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Appends to the existing list or a new one, with no duplicate check, then replaces so the
    /// component is present.
    /// </summary>
    public void AddUserInfoDestroyedListener(IUserInfoDestroyedListener value) {
        var list = hasUserInfoDestroyedListener ? userInfoDestroyedListener.value : new System.Collections.Generic.List<IUserInfoDestroyedListener>();
        list.Add(value);
        ReplaceUserInfoDestroyedListener(list);
    }

    /// <summary>
    /// Fails if no list is attached; with the default flag, removing the last listener also removes
    /// the component.
    /// </summary>
    public void RemoveUserInfoDestroyedListener(IUserInfoDestroyedListener value, bool removeComponentWhenEmpty = true) {
        var list = userInfoDestroyedListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveUserInfoDestroyedListener();
        } else {
            ReplaceUserInfoDestroyedListener(list);
        }
    }
}

public sealed partial class UserInfoEntity : Entitas.Entity, IDestroyedEntity
{
    /// <summary>
    /// Returns the name component; reading it when hasUserName is false fails.
    /// </summary>
    public UserNameComponent userName { get { return (UserNameComponent)GetComponent(UserInfoComponentsLookup.UserName); } }

    public bool hasUserName { get { return HasComponent(UserInfoComponentsLookup.UserName); } }

    /// <summary>
    /// name is set on the possibly pooled instance before it is attached; fails if a name is
    /// already present.
    /// </summary>
    public void AddUserName(string newName) {
        var index = UserInfoComponentsLookup.UserName;
        var component = (UserNameComponent)CreateComponent(index, typeof(UserNameComponent));
        component.name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Adds the name or swaps it for a new instance, so callers need not check hasUserName first.
    /// </summary>
    public void ReplaceUserName(string newName) {
        var index = UserInfoComponentsLookup.UserName;
        var component = (UserNameComponent)CreateComponent(index, typeof(UserNameComponent));
        component.name = newName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails if the entity has no name component.
    /// </summary>
    public void RemoveUserName() {
        RemoveComponent(UserInfoComponentsLookup.UserName);
    }
}
