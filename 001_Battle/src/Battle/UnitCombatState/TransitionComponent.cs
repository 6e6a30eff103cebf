/*
 * Records a combat state transition as from and to enum values; Self events fire whenever it is
 * added or replaced.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameEnums;

namespace Battle.UnitCombatState
{
    [Battle]
    [Event(EventTarget.Self)]
    public class TransitionComponent : IComponent
    {
        public GameEnums.UnitCombatState TransitFrom;
        public GameEnums.UnitCombatState TransitTo;
    }
}
