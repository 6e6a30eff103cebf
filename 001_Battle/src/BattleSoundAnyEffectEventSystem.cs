/*
 * Notifies every entity carrying a BattleSoundAnyEffectListener component whenever any entity
 * gains a BattleSoundEffect component, handing over its SoundID and Delay. Triggered entities are
 * collected between runs and rechecked by Filter. Each one is then sent to all listeners of all
 * listener entities.
 */
using Entitas;
using System.Collections.Generic;
using Entitas;

public sealed class BattleSoundAnyEffectEventSystem : Entitas.ReactiveSystem<BattleEntity> {

    readonly Entitas.IGroup<BattleEntity> _listeners;
    readonly List<BattleEntity> _entityBuffer;
    readonly List<IBattleSoundAnyEffectListener> _listenerBuffer;

    public BattleSoundAnyEffectEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleSoundAnyEffectListener);
        _entityBuffer = new List<BattleEntity>();
        _listenerBuffer = new List<IBattleSoundAnyEffectListener>();
    }

    protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
        return context.CreateCollector(BattleMatcher.BattleSoundEffect.Added());
    }

    protected override bool Filter(BattleEntity entity) {
        return entity.hasBattleSoundEffect;
    }

    protected override void Execute(List<BattleEntity> entities) {
        foreach (var entity in entities) {
            var evtComponent = entity.battleSoundEffect;
            foreach (var e in _listeners.GetEntities(_entityBuffer)) {
                // Listeners are copied into the buffer before the calls, so a callback that
                // changes the listener component's collection does not alter the sequence being
                // walked here.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.battleSoundAnyEffectListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnBattleSoundAnyEffect(entity, evtComponent.SoundID, evtComponent.Delay);
                }
            }
        }
    }
}
