/*
 * Stores an ObscuredFloat rate; Entitas notifies the entity's own listeners when the component is
 * replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public class UnitAtkSpeedRateComponent : Entitas.IComponent
    {
        public ObscuredFloat Value;
    }
}
