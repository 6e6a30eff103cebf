/*
 * Event entity naming a unit and a battle, destroyed by the generated cleanup system.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace World {

[World, Event(EventTarget.Self), Cleanup(CleanupMode.DestroyEntity)]
public class BattleUnitActiveSkillUsedComponent : IComponent {

    public string UnitID;
    public string BattleName;
}
}
