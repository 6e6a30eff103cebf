/*
 * Fans out burn-removal events: each entity that gains a BattleActiveSkillDotRemoveBurn component
 * is reported, with its owner, effect, duration and prefab, to every listener on every entity in
 * the any-listener group.
 */
using Entitas;
public sealed class BattleActiveSkillAnyDotRemoveBurnEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveBurnListener> _listenerBuffer;

    public BattleActiveSkillAnyDotRemoveBurnEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleActiveSkillAnyDotRemoveBurnListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveBurnListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleActiveSkillDotRemoveBurn.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Rechecks the component, which may have been removed after the entity was collected but
        // before Execute runs.
        return entity.hasBattleActiveSkillDotRemoveBurn;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleActiveSkillDotRemoveBurn;
            // GetEntities refills the reused buffer with a snapshot, so group changes inside a
            // callback do not break this loop; 2 changed entities and 3 listener entities give 6
            // passes of the body.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleActiveSkillAnyDotRemoveBurnListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleActiveSkillAnyDotRemoveBurn(e, component.OwnerEID, component.EffectID, component.Duration, component.EffPrefab);
                }
            }
        }
    }
}
