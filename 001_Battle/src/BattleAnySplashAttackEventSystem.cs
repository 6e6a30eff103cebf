/*
 * Forwards splash attacks to global observers: entities gaining BattleSplashAttack are reported
 * with their Radius and YRadius to every listener on every entity in the splash any-listener
 * group.
 */
using Entitas;
public sealed class BattleAnySplashAttackEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleAnySplashAttackListener> _listenerBuffer;

    public BattleAnySplashAttackEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleAnySplashAttackListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleAnySplashAttackListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleSplashAttack.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Skips entities whose splash component was removed after they were collected.
        return entity.hasBattleSplashAttack;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleSplashAttack;
            // Outer loop over changed entities, inner over listener entities: 3 splashes and 2
            // listener entities with one listener each mean 6 callbacks.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // The list is copied so callbacks may change subscriptions without affecting this
                // pass.
                _listenerBuffer.AddRange(listenerEntity.battleAnySplashAttackListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleAnySplashAttack(e, component.Radius, component.YRadius);
                }
            }
        }
    }
}
