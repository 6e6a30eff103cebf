/*
 * Holds one entity's skill-cooldown maximum as an ObscuredFloat, with no generated event.
 */
namespace Battle.Deck                    {
    [Battle]
    public class MaxSkillCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
