/*
 * Informs an entity's own listeners when a WorldUnitUpperPassiveSkillLevelUpAvail component is
 * added, sending the entity and the component's Value. GetTrigger yields a collector over that
 * component. Filter keeps entities that still have it and a listener list. Execute then calls the
 * listeners from a copied buffer.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitUpperPassiveSkillLevelUpAvailEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitUpperPassiveSkillLevelUpAvailListener> _listenerBuffer;

    public WorldUnitUpperPassiveSkillLevelUpAvailEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitUpperPassiveSkillLevelUpAvailListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitUpperPassiveSkillLevelUpAvail.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        return entity.hasWorldUnitUpperPassiveSkillLevelUpAvail && entity.hasWorldUnitUpperPassiveSkillLevelUpAvailListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitUpperPassiveSkillLevelUpAvail;
            _listenerBuffer.Clear();
            // Copying first keeps the loop stable if a listener removes itself while it is being
            // called.
            _listenerBuffer.AddRange(e.worldUnitUpperPassiveSkillLevelUpAvailListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitUpperPassiveSkillLevelUpAvail(e, component.Value);
            }
        }
    }
}
