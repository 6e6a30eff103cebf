/*
 * Passes the Value of an added WorldUnitUpperPassiveSkillLevel component to the listeners kept on
 * the same entity. For each collected entity, the shared buffer is cleared, filled from the
 * entity's listener list and then iterated. So three listeners on one entity get three calls.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldUnitUpperPassiveSkillLevelEventSystem : ReactiveSystem<WorldEntity> {

    readonly List<IWorldUnitUpperPassiveSkillLevelListener> _listenerBuffer;

    public WorldUnitUpperPassiveSkillLevelEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldUnitUpperPassiveSkillLevelListener>();
    }

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldUnitUpperPassiveSkillLevel.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // This is checked again when the system runs, so an entity that has lost its listener
        // list, or the component itself, is skipped.
        return entity.hasWorldUnitUpperPassiveSkillLevel && entity.hasWorldUnitUpperPassiveSkillLevelListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            var component = e.worldUnitUpperPassiveSkillLevel;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.worldUnitUpperPassiveSkillLevelListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnWorldUnitUpperPassiveSkillLevel(e, component.Value);
            }
        }
    }
}
