/*
 * Broadcasts BattleTimerInciEsncEnemySpawnListGen changes: each entity that gains the component is
 * reported, with its Value, to every listener on every entity holding the matching any-listener
 * component.
 */
using Entitas;
public sealed class BattleAnyTimerInciEsncEnemySpawnListGenEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleAnyTimerInciEsncEnemySpawnListGenListener> _listenerBuffer;

    public BattleAnyTimerInciEsncEnemySpawnListGenEventSystem(IContext<BattleEntity> context) : base(context) {
        // Listeners register by carrying the any-listener component; any entity qualifies, not
        // just the changed one.
        _listeners = context.GetGroup(BattleMatcher.BattleAnyTimerInciEsncEnemySpawnListGenListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleAnyTimerInciEsncEnemySpawnListGenListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleTimerInciEsncEnemySpawnListGen.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Entities collected but stripped of the component before Execute are dropped here.
        return entity.hasBattleTimerInciEsncEnemySpawnListGen;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleTimerInciEsncEnemySpawnListGen;
            // The snapshot is retaken for each changed entity, so listener entities created or
            // destroyed inside a callback take effect from the next changed entity on.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleAnyTimerInciEsncEnemySpawnListGenListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleAnyTimerInciEsncEnemySpawnListGen(e, component.Value);
                }
            }
        }
    }
}
