/*
 * Broadcasts poison-removal events: the collector picks up entities that gain
 * BattleActiveSkillDotRemovePoison, and Execute calls every listener held by any entity in the
 * poison any-listener group with the component's owner, effect, duration and prefab.
 */
using Entitas;
public sealed class BattleActiveSkillAnyDotRemovePoisonEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleActiveSkillAnyDotRemovePoisonListener> _listenerBuffer;

    public BattleActiveSkillAnyDotRemovePoisonEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotRemovePoisonListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleActiveSkillAnyDotRemovePoisonListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleActiveSkillDotRemovePoison.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // An entity collected earlier may have lost the component by now; such entities are
        // skipped.
        return entity.hasBattleActiveSkillDotRemovePoison;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleActiveSkillDotRemovePoison;
            // The entity buffer is a reused snapshot, avoiding a new array on each call.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is cleared per listener entity so one entity's listeners never mix
                // with the previous one's.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleActiveSkillAnyDotRemovePoisonListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleActiveSkillAnyDotRemovePoison(e, component.OwnerEID, component.EffectID, component.Duration, component.EffPrefab);
                }
            }
        }
    }
}
