/*
 * Holds a per-entity timer as an ObscuredFloat, with no generated event.
 */
namespace Battle.GlobalSkill {
    [Battle]
    public class TimerComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;
    }
}
