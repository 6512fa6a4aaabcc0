/*
 * Forwards debug entities to the log service at the matching level when they gain a log, warning
 * or error component. Its cleanup step then destroys every such entity, so they do not pile up.
 */
using Entitas;
using System.Collections.Generic;

public class DebugLogSystem : ReactiveSystem<DebugEntity>, ICleanupSystem
{
    readonly IGroup<DebugEntity> _debugGroup;
    /// <summary>
    /// Reused buffer for the group snapshot, since destroying entities removes them from the group
    /// while the loop runs.
    /// </summary>
    readonly List<DebugEntity> _debugBuffer = new List<DebugEntity>();

    public DebugLogSystem(Contexts contexts) : base(contexts.debug)
    {
        _debugGroup = contexts.debug.GetGroup(
                DebugMatcher.AnyOf(
                        DebugMatcher.Log,
                        DebugMatcher.Warning,
                        DebugMatcher.Error
                )
        );

    }

    protected override void Execute(List<DebugEntity> entities)
    {
        foreach (var entity in entities)
        {
            // An entity with more than one message kind is reported once, taking log before
            // warning before error.
            if (entity.hasLog)
            {
                Services.Log.Log(entity.log.message);
            }
            else if (entity.hasWarning)
            {
                Services.Log.Warning(entity.warning.message);
            }
            else if (entity.hasError)
            {
                Services.Log.Error(entity.error.message);
            }
        }
    }

    protected override bool Filter(DebugEntity entity)
    {
        return entity.hasLog || entity.hasWarning || entity.hasError;
    }

    protected override ICollector<DebugEntity> GetTrigger(IContext<DebugEntity> context)
    {
        return context.CreateCollector(
                DebugMatcher.AnyOf(
                        DebugMatcher.Log,
                        DebugMatcher.Warning,
                        DebugMatcher.Error
                )
        );
    }

    public void Cleanup()
    {
        foreach (var e in _debugGroup.GetEntities(_debugBuffer))
        {
            e.Destroy();
        }
    }
}
