using System.Collections.Generic;
using Entitas;

namespace Battle.UnitProperty
{
    /// <summary>
    /// Entries must stay in step with the unit's skills, one per skill.
    /// </summary>
    [Battle]
    public sealed class SkillDelaysComponent : IComponent
    {
        /// <summary>
        /// length of this should equal to num of unit's skill
        /// </summary>
        public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> List;
    }
}
