// Stand-in for Entitas' code-generation attributes: they mark the components for the generator,
// whose output the game holds as source files.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    /// <summary>
    /// Holds only DestroyEntity, while Entitas also has RemoveComponent, so a cleanup attribute can
    /// only be given DestroyEntity here.
    /// </summary>
    public enum EventTarget
    {
        Any,
        Self
    }

    public enum EventType
    {
        Added,
        Removed
    }

    public enum CleanupMode
    {
        DestroyEntity
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct, AllowMultiple = true)]
    public class ContextAttribute : Attribute
    {
        public readonly string contextName;

        public ContextAttribute(string contextName)
        {
            this.contextName = contextName;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class UniqueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class EventAttribute : Attribute
    {
        public readonly EventTarget eventTarget;
        public readonly EventType eventType;
        public readonly int priority;

        public EventAttribute(EventTarget eventTarget, EventType eventType = EventType.Added, int priority = 0)
        {
            this.eventTarget = eventTarget;
            this.eventType = eventType;
            this.priority = priority;
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class CleanupAttribute : Attribute
    {
        public readonly CleanupMode cleanupMode;

        public CleanupAttribute(CleanupMode cleanupMode)
        {
            this.cleanupMode = cleanupMode;
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EntityIndexAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PrimaryEntityIndexAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface)]
    public class DontGenerateAttribute : Attribute
    {
        public readonly bool generateIndex;

        public DontGenerateAttribute(bool generateIndex = true)
        {
            this.generateIndex = generateIndex;
        }
    }
}
