/*
 * Unique user identity components: user id, anonymous id, and a name and avatar whose add and
 * remove events notify listeners; UserData.ReplaceUserInfo fills id, name and avatar from stored
 * data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[UserInfo]
[Unique]
public class UserIdComponent : IComponent {
    public string Id;
}

[UserInfo]
[Unique]
public class AnonymousUserIdComponent : IComponent {
    public string Id;
}

[UserInfo]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
[Unique]
public class UserNameComponent : IComponent {
    public string name;
}

[UserInfo]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
[Unique]
public class UserAvatarComponent : IComponent {
    public string avatar;
}
