/*
 * Holds the user side's running shared join-cooldown timer in one Unique component. Unlike the
 * enemy timer, it also notifies listeners for any entity when replaced.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Unique, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class UserTimerGlobalJoinCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
