/*
 * UI context components: child ids, a text message whose change notifies the owning entity's
 * listeners, message-box texts with two button labels and callbacks, a free-form parameter, a
 * unique root flag, a trigger flag and a UI type.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ui]
public class ChildrenComponent : IComponent
{
    public List<int> value;
}

[Ui]
[Event(EventTarget.Self)]
public class MessageComponent : IComponent
{
    public string value;
}

[Ui]
public class MsgBoxComponent : IComponent
{
    public string TxtTitle;
    public string TxtContent;
    public string Txt1, Txt2;
    public Action Action1, Action2;
}

[Ui]
public class UiParameterComponent : IComponent
{
    public object value;
}

[Ui]
[Unique]
public class UIRootComponent : IComponent {}

[Ui]
public class UITriggerComponent : IComponent {}

[Ui]
public sealed class UITypeComponent : IComponent
{
    public UiType value;
}
