/*
 * Forwards Combo additions on battle entities to every listener stored on entities in the
 * AnyComboListener group, passing the changed entity together with the combo count and combo type.
 * Because the loops nest, every subscriber hears about every collected entity, in the order the
 * collector returned them.
 */
using System.Collections.Generic;
using Entitas;

public sealed class AnyComboEventSystem : ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IAnyComboListener> _listenerBuffer;

    public AnyComboEventSystem(Contexts contexts) : base(contexts.battle) {
        _listeners = contexts.battle.GetGroup(BattleMatcher.AnyComboListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IAnyComboListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        // Only additions are collected; entities whose Combo is removed produce no call.
        return context.CreateCollector(BattleMatcher.Combo.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasCombo;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.combo;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is cleared before each listener entity so no listeners carry over
                // from the previous one.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.anyComboListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnAnyCombo(e, component.count, component.comboType);
                }
            }
        }
    }
}
