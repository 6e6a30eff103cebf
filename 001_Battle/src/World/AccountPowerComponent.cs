/*
 * Unique account power value, held as ObscuredLong, with change events on its entity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;

namespace World {

[World, Unique, Event(EventTarget.Self)]
public class AccountPowerComponent : IComponent {

    public ObscuredLong Value;
}
}
