/*
 * Tells an entity's own listeners the FlyingTime whenever that entity gains BattleCurveFireHeal.
 */
using Entitas;
public sealed class BattleCurveFireHealEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleCurveFireHealListener> _listenerBuffer;

    public BattleCurveFireHealEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleCurveFireHealListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleCurveFireHeal.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // A heal event on an entity with no listener component is dropped, not queued for later.
        return entity.hasBattleCurveFireHeal && entity.hasBattleCurveFireHealListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleCurveFireHeal;
            _listenerBuffer.Clear();
            // Iterating a copy keeps the loop valid if a listener subscribes or unsubscribes
            // during its callback.
            _listenerBuffer.AddRange(e.battleCurveFireHealListener.value);
            foreach (var listener in _listenerBuffer) {
                // Each listener is passed the entity itself along with the flying time.
                listener.OnBattleCurveFireHeal(e, component.FlyingTime);
            }
        }
    }
}
