using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// cooltime reset is requested, will be removed when process is finished.
    /// </summary>
    [Battle]
    public class CooltimeResetComponent : IComponent
    {
        /// <summary>
        /// target unit of cooltime reset
        /// </summary>
        public int UnitEid;

        /// <summary>
        /// Encrypted amount for the reset; the target is a plain int id.
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Value;

        /// <summary>
        /// not for player unit
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool IsEnemyEffect;

        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool WithEffect;
    }
}
