/*
 * Holds the enemy side's shared join-cooldown maximum for the whole battle. It is Unique, so at
 * most one battle entity carries it, and the ObscuredFloat keeps the value encoded in memory.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Unique]
    public class EnemyMaxGlobalJoinCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
