/*
 * Asks for a world unit to join a team slot. The slot index is an ObscuredInt, and listeners for
 * any entity are notified.
 */
namespace Battle.Proxy                 {
    [Battle, Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Any)]
    public class JoinUnitComponent : Entitas.IComponent
    {
        public    int                    WorldUnitEid;
        public    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt            SlotIdx;
        public    GameEnums.TeamType     Team;
    }
}
