/*
 * Badges incident dungeons through one target per incident type and an aggregate that sums all
 * three. Each count comes from the base class's open-content helper over dungeon entries, after
 * two unlock gates. A filter keeps incident-type entries whose RoomIncident row type matches the
 * requested suffix.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;

namespace World.Badge {
    public class ContBadgeManagerTimedDgnIncident : ContBadgeManager {

        public ContBadgeManagerTimedDgnIncident() : base() {
            this.AddTargetID("c#timeddgn#incident");
            this.AddTargetID("c#timeddgn#incident#dps");
            this.AddTargetID("c#timeddgn#incident#slime");
            this.AddTargetID("c#timeddgn#incident#def");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            switch (targetID) {
                // The aggregate sums rather than caps, so 2 dps, 0 slime and 1 def incidents give
                // 3.
                case "c#timeddgn#incident":
                    contNum += GetIncidentCount("dps");
                    contNum += GetIncidentCount("slime");
                    contNum += GetIncidentCount("def");
                    break;

                case "c#timeddgn#incident#dps":
                    contNum += GetIncidentCount("dps");
                    break;

                case "c#timeddgn#incident#slime":
                    contNum += GetIncidentCount("slime");
                    break;

                case "c#timeddgn#incident#def":
                    contNum += GetIncidentCount("def");
                    break;

                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }

        }

        // 共通部分を抜き出す

        int GetIncidentCount(string inciTypeSuffix) {

            // Both the dungeon tab and the incident feature must be unlocked, or the count is 0
            // before any entry is checked.
            if (!Contexts.World.IsUnlocked("bottom_dungeon")) {
                return 0;
            }
            if (!Contexts.World.IsUnlocked("dungeon_incident")) {
                return 0;
            }

            return GetContOpenPlayableCount(
                ContOpenFeat.OpenCDgn,
                0,
                (coE) => {

                    var coJ = coE.ContOpen;

                    // Non-incident dungeon entries are dropped before the RoomIncident lookup.
                    if (coJ.TDType != GameEnums.TimedDgnType.INCIDENT) {
                        return false;
                    }
                    var ri = Contexts.GameData.Get<RoomIncident>(coJ.cmTypeID);

                    // Each suffix maps to one RoomIncident type string. An unknown suffix matches
                    // nothing, so its count is 0.
                    switch (inciTypeSuffix) {
                        case "dps":
                            return ri.type == "DPS_GOLD";

                        case "slime":
                            return ri.type == "SLIME_CRYSTAL";

                        case "def":
                            return ri.type == "DEF_ESSENCE";

                        default:
                            return false;
                    }
                }, null);
        }
    }
}
