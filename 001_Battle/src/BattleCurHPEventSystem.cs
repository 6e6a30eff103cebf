/*
 * Pushes current HP to observers: when an entity gains BattleCurHP, each listener on that entity
 * receives the new Value.
 */
using Entitas;
public sealed class BattleCurHPEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleCurHPListener> _listenerBuffer;

    public BattleCurHPEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleCurHPListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleCurHP.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Entities without an HP listener are ignored, so HP changes on unobserved entities cost
        // only this check.
        return entity.hasBattleCurHP && entity.hasBattleCurHPListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleCurHP;
            _listenerBuffer.Clear();
            // Snapshot so a listener can unsubscribe itself while being notified.
            _listenerBuffer.AddRange(e.battleCurHPListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleCurHP(e, component.Value);
            }
        }
    }
}
