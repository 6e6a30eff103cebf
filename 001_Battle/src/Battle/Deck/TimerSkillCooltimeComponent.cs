/*
 * Holds one entity's running skill-cooldown timer as an ObscuredFloat. Listeners for any entity
 * are notified when it is replaced.
 */
namespace Battle.Deck                    {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class TimerSkillCooltimeComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
