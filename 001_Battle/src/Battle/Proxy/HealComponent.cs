/*
 * Names a heal amount as an ObscuredLong, the target entity id and the healer's unit id.
 */
namespace Battle.Proxy                 {
    [Battle]
    public sealed class HealComponent : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Heal;
        public int TargetEID;
        public string HealerUnitID;
    }
}
