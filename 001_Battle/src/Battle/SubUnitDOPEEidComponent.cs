/*
 * Holds an int eid indexed for lookup by value, and raises Self events whenever the component is
 * replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class SubUnitDOPEEidComponent : Entitas.IComponent
    {
        [EntityIndex]
        public int Value;
    }
}
