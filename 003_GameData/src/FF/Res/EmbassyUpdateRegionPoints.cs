/*
 * Serializable embassy payloads; all of them except EmbassySkillReset derive from FuncResBase.
 * EmbassyUpdateRegionPoints carries a list of RegionGrowth, and EmbassySkillReset carries a list
 * of SkillGrowth. Every other type carries one RegionGrowth or one SkillGrowth. The cheat variants
 * have the same shape as the matching level-up types, and the level-sync lead, follow and cool
 * types all share the single-region shape.
 */
using System.Collections.Generic;
using FF.Types;
using FF.Types.Valu;
namespace FF.Res
{
    [System.Serializable]
    public class EmbassyUpdateRegionPoints: FuncResBase
    {
        public List<Embassy.RegionGrowth> regionsUpdated;
    }

    [System.Serializable]
    public class EmbassyRegionLevelUp : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassyCheatSetRegionLevel : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassySkillLevelUp : FuncResBase
    {
        public Embassy.SkillGrowth skillUpdated;
    }

    [System.Serializable]
    public class EmbassyCheatSetSkillLevel : FuncResBase
    {
        public Embassy.SkillGrowth skillUpdated;
    }

    /// <summary>
    /// The only type here built on FuncResWithAddValuRes instead of FuncResBase.
    /// </summary>
    [System.Serializable]
    public class EmbassySkillReset : FuncResWithAddValuRes
    {
        public List<Embassy.SkillGrowth> skillsUpdated;
    }

    [System.Serializable]
    public class EmbassyUnsetLvSyncLead : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassySetLvSyncLead : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassyAddLvSyncFollow : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassyRemoveLvSyncFollow : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }

    [System.Serializable]
    public class EmbassyResetLvSyncFollowCool : FuncResBase
    {
        public Embassy.RegionGrowth regionUpdated;
    }
}
