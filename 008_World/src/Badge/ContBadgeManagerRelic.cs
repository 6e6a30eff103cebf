/*
 * Badges relics. Newly added cold relics are counted by their gear counts, and better relics are
 * counted per region and relic part. Region target IDs are built from every Region enum value and
 * parsed back by prefix. The all-region target sums every region and part pair, but only once the
 * concert village building is open, a gate the per-region targets do not apply.
 */
using FF.GameOpera.JsonObject;
using System;
using UnityEngine;

namespace World.Badge {

    public class ContBadgeManagerRelic : ContBadgeManager {

        public ContBadgeManagerRelic() : base() {
            this.AddTargetID("c#coldrelic#new");
            this.AddTargetID("c#gallery#better_relic");

            foreach (GameEnums.Region region in Enum.GetValues(typeof(GameEnums.Region))) {
                this.AddTargetID(string.Format("{0}{1}", "c#gallery#better_relic#region#", region));
            }
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#gallery#better_relic#region#")) {

                GameEnums.Region region;
                // A suffix that is not a Region name fails TryParse and adds nothing, without
                // calling the missing-ID handler.
                if (Enum.TryParse(targetID.Substring("c#gallery#better_relic#region#".Length), out region)) {
                    // Adds one per relic part that has a better relic, so a region's count is at
                    // most the number of RelicPart values.
                    foreach (GameEnums.RelicPart relicPart in Enum.GetValues(typeof(GameEnums.RelicPart))) {

                        if (Contexts.World.HasBetterColdRelicFor(region, relicPart)) {
                            contNum += 1;
                        }
                    }
                }
            }
            else {

                switch (targetID) {

                    case "c#coldrelic#new":
                        if (true) {
                            var relics = Contexts.World.GetGroup(WorldMatcher.WorldDepotColdRelicID).GetEntities();
                            for (int i = 0; i < relics.Length; i++) {
                                var entity = relics[i];

                                // Sums gear counts rather than entities, so two new relics with
                                // counts 3 and 1 add 4. Entities without the count component are
                                // skipped.
                                if (entity.IsWorldConfNewAdded() && entity.hasWorldArmoryColdGearCount) {

                                    contNum += entity.worldArmoryColdGearCount.Value;
                                }
                            }
                        }
                        break;

                    case "c#gallery#better_relic":

                        if (!Contexts.World.IsVillageBuildingOpen(GameEnums.VillageBuildings.concert.ToString())) {
                            break; //< 未起動時は隠す
                        }

                        // Uses the same per-pair test as the region targets, so this equals the
                        // sum of every region's count.
                        foreach (GameEnums.Region region in Enum.GetValues(typeof(GameEnums.Region))) {
                            foreach (GameEnums.RelicPart relicPart in Enum.GetValues(typeof(GameEnums.RelicPart))) {

                                if (Contexts.World.HasBetterColdRelicFor(region, relicPart)) {
                                    contNum += 1;
                                }
                            }
                        }
                        break;

                    default:
                        HandleTargetIDMissingError(targetID);
                        break;
                }
            }
        }
    }
}
