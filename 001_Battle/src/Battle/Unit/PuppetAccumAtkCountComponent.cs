using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// Encrypted counter that also counts buffs and debuffs, not only attacks.
    /// </summary>
    [Battle]
    public class PuppetAccumAtkCountComponent : IComponent
    {
        /// <summary>
        /// each time unit being attacked (incl. being buffd/debuffed), plus one. 
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
