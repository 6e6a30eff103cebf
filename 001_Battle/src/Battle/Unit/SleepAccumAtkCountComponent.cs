using Entitas;

namespace Battle.Unit
{
    /// <summary>
    /// Encrypted counter; kept as ObscuredInt rather than a plain int.
    /// </summary>
    [Battle]
    public class SleepAccumAtkCountComponent : IComponent
    {
        /// <summary>
        /// each time unit being attacked, plus one. 
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Value;
    }
}
