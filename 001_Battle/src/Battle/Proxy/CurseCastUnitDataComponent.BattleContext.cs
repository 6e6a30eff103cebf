/*
 * Holds final AD and AP values and their rates for one curse caster. All four are stored as
 * ObscuredFloat so the plain numbers are not kept in memory.
 */
namespace Battle.Proxy                 {
    [Battle]
    public class CurseCastUnitDataComponent    : Entitas.IComponent
    {
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat FinalAD;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat FinalAP;

        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ADRate;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat APRate;
    }
}
