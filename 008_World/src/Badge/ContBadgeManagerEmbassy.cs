/*
 * Badge counts for the embassy: possible region level-ups, possible region skill level-ups and
 * collectable region points. For each of the two level-up kinds, the constructor registers an
 * aggregate target and one target per Region value, so the per-region IDs follow the enum names.
 * CalcContNum checks the per-region prefixes first and then the exact aggregate IDs.
 */
using GameEnums;
using System;

namespace World.Badge
{
    public class ContBadgeManagerEmbassy : ContBadgeManager
    {
        public ContBadgeManagerEmbassy() : base()
        {
            // 大使館 地区レベルアップ可能
            AddTargetID("c#embassy#reg_lvup#avail");
            foreach (Region region in Enum.GetValues(typeof(Region)))
                AddTargetID($"c#embassy#reg_lvup#avail#region#{region}");

            // 大使館 地区特性レベルアップ可能
            AddTargetID("c#embassy#sk_lvup#avail");
            foreach (Region region in Enum.GetValues(typeof(Region)))
                AddTargetID($"c#embassy#sk_lvup#avail#region#{region}");

            // 大使館 地区ポイント取得可能
            AddTargetID("c#embassy#get_region_point#avail");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            // An unknown region name fails TryParse and adds nothing. A known region adds one if
            // its level-up is available. The skill branch below instead adds one for each of the
            // region's skills that can level up, so a single region can add several.
            if (targetID.StartsWith("c#embassy#reg_lvup#avail#region#"))
            {
                //c#embassy#reg_lvup#avail#region#elf
                if (Enum.TryParse(targetID.Substring("c#embassy#reg_lvup#avail#region#".Length), out Region lvUpRegion) && Contexts.World.GetEmbassyRegionEntity(lvUpRegion).IsEmbassyRegionLvUpAvail())
                {
                    ++contNum;
                }
            }
            else if (targetID.StartsWith("c#embassy#sk_lvup#avail#region#"))
            {
                //c#embassy#sk_lvup#avail#region#elf
                if (Enum.TryParse(targetID.Substring("c#embassy#sk_lvup#avail#region#".Length), out Region skillRegion))
                    foreach (EmbassySkill skill in Enum.GetValues(typeof(EmbassySkill)))
                        if (Contexts.World.GetEmbassySkillEntity(skillRegion, skill).IsEmbassySkillLvUpAvail())
                            ++contNum;
            }
            else
                switch (targetID)
                {
                    case "c#embassy#reg_lvup#avail":
                        // The aggregate region count requires the embassy building to be open,
                        // unlike the per-region targets.
                        if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.embassy.ToString()))
                            foreach (Region region in Enum.GetValues(typeof(Region)))
                                if (Contexts.World.GetEmbassyRegionEntity(region).IsEmbassyRegionLvUpAvail())
                                    ++contNum;
                        break;
                    case "c#embassy#sk_lvup#avail":
                        // Sums skill level-ups over every region and skill, with no building
                        // check.
                        foreach (Region region in Enum.GetValues(typeof(Region)))
                            foreach (EmbassySkill skill in Enum.GetValues(typeof(EmbassySkill)))
                                if (Contexts.World.GetEmbassySkillEntity(region, skill).IsEmbassySkillLvUpAvail())
                                    ++contNum;
                        break;
                    case "c#embassy#get_region_point#avail":
                        if (Contexts.World.IsVillageBuildingOpen(VillageBuildings.embassy.ToString()) && Contexts.World.IsEmbassyUnitForRegionPointExist())
                            contNum += Contexts.World.worldVaultUnitForERPs.Value.Count;
                        break;
                    default:
                        HandleTargetIDMissingError(targetID);
                        break;
                }
        }
    }
}
