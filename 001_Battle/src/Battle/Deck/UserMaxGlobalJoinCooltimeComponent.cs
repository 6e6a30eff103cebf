/*
 * Holds the user side's shared join-cooldown maximum in one Unique component, stored as an
 * ObscuredFloat.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Unique]
    public class UserMaxGlobalJoinCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
