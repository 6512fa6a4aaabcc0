/*
 * Forwards analytics events held as entities to EventUtils.logEvent, then destroys each entity so
 * every event is sent once. A reactive collector on EventName wakes the system, but Execute walks
 * the whole EventName group through a reused buffer rather than only the collected list.
 */
using System.Collections.Generic;
using Entitas;
using Sources.Mono.Utils;

public class AnalyticsSystem : ReactiveSystem<AnalyticsEntity>
{
    private IGroup<AnalyticsEntity> _group;
    private Contexts _contexts;
    private List<AnalyticsEntity> _buffer = new List<AnalyticsEntity>();

    public AnalyticsSystem(Contexts contexts) : base(contexts.analytics)
    {
        _contexts = contexts;
        _group = contexts.analytics.GetGroup(AnalyticsMatcher.EventName);
    }

    protected override ICollector<AnalyticsEntity> GetTrigger(IContext<AnalyticsEntity> context)
    {
        return context.CreateCollector(AnalyticsMatcher.EventName);
    }

    protected override bool Filter(AnalyticsEntity entity)
    {
        return entity.hasEventName;
    }

    protected override void Execute(List<AnalyticsEntity> entities)
    {
        foreach (AnalyticsEntity entity in _group.GetEntities(_buffer))
        {
            // Entities without a Parameter component are logged with an empty dictionary instead
            // of null.
            var eventSDict = entity.hasParameter ? entity.parameter.value : new Dictionary<string, object>();
            EventUtils.logEvent(entity.eventName.value, eventSDict);
            entity.Destroy();
        }
    }
}
