/*
 * Login context components: a unique Login flag whose add and remove events notify listeners, and
 * unique DoLogin and DoLogout requests that LoginSystem reacts to.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Login]
[Unique]
[Event(EventTarget.Any, EventType.Added)]
[Event(EventTarget.Any, EventType.Removed)]
public class LoginComponent : IComponent { }

[Login]
[Unique]
public class DoLoginComponent : IComponent {
    public Sources.Mono.Utils.LoginType loginType;
 }

[Login]
[Unique]
public class LogoutTypeComponent : IComponent
{
	public enum LogoutType
    {
		Active,
		GiveUp,
		KickOff,
    }

    public LogoutType Value;
}

[Login]
[Unique]
public class DoLogoutComponent : IComponent { }
