/*
 * When an entity gains BattleCurveFireAttack, every listener registered on that same entity is
 * told its FlyingTime.
 */
using Entitas;
public sealed class BattleCurveFireAttackEventSystem : ReactiveSystem<BattleEntity> {
    private readonly System.Collections.Generic.List<IBattleCurveFireAttackListener> _listenerBuffer;

    public BattleCurveFireAttackEventSystem(IContext<BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<IBattleCurveFireAttackListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleCurveFireAttack.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Both the event and a listener must be present on the entity; otherwise nothing is sent.
        return entity.hasBattleCurveFireAttack && entity.hasBattleCurveFireAttackListener;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleCurveFireAttack;
            // Cleared before each entity because the one buffer is shared by the whole batch.
            _listenerBuffer.Clear();
            // Copied so callbacks may alter the entity's listener list without disturbing this
            // loop.
            _listenerBuffer.AddRange(e.battleCurveFireAttackListener.value);
            foreach (var listener in _listenerBuffer) {
                listener.OnBattleCurveFireAttack(e, component.FlyingTime);
            }
        }
    }
}
