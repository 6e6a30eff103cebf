/*
 * Asks for a world unit to leave its slot, giving the current and destination slot indexes as
 * ObscuredInt. Unlike joining, no event is generated.
 */
namespace Battle.Proxy                 {
    [Battle]
    public class RetreatUnitComponent : Entitas.IComponent
    {
        public    int                    WorldUnitEid;
        public    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt             SlotIdx;
        public    CodeStage.AntiCheat.ObscuredTypes.ObscuredInt             DstSlotIdx;
        public    GameEnums.TeamType     Team;
    }
}
