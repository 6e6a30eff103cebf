/*
 * Event entity with a battle name and flag, destroyed by the generated cleanup.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Self), Cleanup(CleanupMode.DestroyEntity)]
public class BattleStatusChangedEventComponent : IComponent {

    public string BattleName;
    public bool Activate;
}
}
