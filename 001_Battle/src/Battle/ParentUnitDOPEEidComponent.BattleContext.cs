/*
 * Holds an int eid that is indexed for lookup by value; Entitas notifies the entity's own
 * listeners when it is replaced.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    [Battle]
    [Event(EventTarget.Self)]
    public sealed class ParentUnitDOPEEidComponent : Entitas.IComponent
    {
        [EntityIndex]
        public int Value;
    }
}
