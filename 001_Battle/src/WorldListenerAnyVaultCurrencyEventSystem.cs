/*
 * Notifies all vault-currency listeners on every subscribed entity whenever any world entity gets
 * the WorldListenerVaultCurrency flag. No component data is passed; a listener receives just the
 * entity and must read anything else from it.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldListenerAnyVaultCurrencyEventSystem : ReactiveSystem<WorldEntity> {
    public WorldListenerAnyVaultCurrencyEventSystem(IContext<WorldEntity> context) : base(context) {
        _listeners = context.GetGroup(WorldMatcher.WorldListenerAnyVaultCurrencyListener);
        _entityBuffer = new List<WorldEntity>();
        _listenerBuffer = new List<IWorldListenerAnyVaultCurrencyListener>();
    }

    readonly IGroup<WorldEntity> _listeners;
    readonly List<WorldEntity> _entityBuffer;
    readonly List<IWorldListenerAnyVaultCurrencyListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldListenerVaultCurrency.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // The flag may have been cleared since collection, so only entities still flagged reach
        // the listeners.
        return entity.isWorldListenerVaultCurrency;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
            // For 3 flagged entities and 2 listener entities with one listener each, 6 callbacks
            // run in that order.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.worldListenerAnyVaultCurrencyListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldListenerAnyVaultCurrency(e);
                }
            }
        }
    }
}
