/*
 * Whenever any entity gains a BattleAsset component, every asset any-listener in the context
 * receives that entity together with the asset's name, type, optional ID and bundle name.
 */
using Entitas;
public sealed class BattleAnyAssetEventSystem : ReactiveSystem<BattleEntity> {
    private readonly IGroup<BattleEntity> _listeners;
    private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
    private readonly System.Collections.Generic.List<IBattleAnyAssetListener> _listenerBuffer;

    public BattleAnyAssetEventSystem(IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleAnyAssetListener);
        _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<IBattleAnyAssetListener>();
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleAsset.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        // Filters out entities whose asset component was removed after they were collected.
        return entity.hasBattleAsset;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleAsset;
            // Each collected entity is broadcast to all listener entities in the snapshot.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Snapshotting the listener list lets callbacks add or remove listeners without
                // breaking this loop.
                _listenerBuffer.AddRange(listenerEntity.battleAnyAssetListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleAnyAsset(e, component.name, component.assetType, component.optionalID, component.assetBundleName);
                }
            }
        }
    }
}
