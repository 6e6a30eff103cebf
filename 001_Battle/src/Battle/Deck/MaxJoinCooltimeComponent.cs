/*
 * Holds one entity's join-cooldown maximum as an ObscuredFloat, with no generated event.
 */
namespace Battle.Deck                    {
    [Battle]
    public class MaxJoinCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
