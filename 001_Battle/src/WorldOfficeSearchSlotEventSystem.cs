/*
 * Notifies the listeners attached to a world entity itself when its WorldOfficeSearchSlot
 * component is added, handing them the slot Value. No listener group is kept; the listener list is
 * read straight from each changed entity.
 */
using System.Collections.Generic;
using Entitas;

public sealed class WorldOfficeSearchSlotEventSystem : ReactiveSystem<WorldEntity> {
    public WorldOfficeSearchSlotEventSystem(IContext<WorldEntity> context) : base(context) {
        _listenerBuffer = new List<IWorldOfficeSearchSlotListener>();
    }

    readonly List<IWorldOfficeSearchSlotListener> _listenerBuffer;

    protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context) {
        return context.CreateCollector(WorldMatcher.WorldOfficeSearchSlot.Added());
    }

    protected override bool Filter(WorldEntity entity) {
        // Requiring the listener component here keeps Execute from reading a listener list the
        // entity does not have.
        return entity.hasWorldOfficeSearchSlot && entity.hasWorldOfficeSearchSlotListener;
    }

    protected override void Execute(List<WorldEntity> entities) {
        foreach (var e in entities) {
               var component = e.worldOfficeSearchSlot;
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(e.worldOfficeSearchSlotListener.value);
                foreach (var listener in _listenerBuffer) {
                    listener.OnWorldOfficeSearchSlot(e, component.Value);
                }
            }
    }
}
