/*
 * Describes a push on a unit entity id, with its duration and speed kept as ObscuredFloat.
 */
namespace Battle.Proxy                 {
    [Battle]
    public class PushComponent : Entitas.IComponent
    {
        public int UnitEid;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Time;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Speed;
    }
}
