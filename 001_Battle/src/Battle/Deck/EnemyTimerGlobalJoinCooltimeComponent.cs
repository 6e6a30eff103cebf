/*
 * Holds the enemy side's running shared join-cooldown timer. It is a Unique component stored as an
 * ObscuredFloat, and it raises no event when it changes.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Unique]
    public class EnemyTimerGlobalJoinCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
