/*
 * Badges assault and clash dungeons from the same pool of assault-clash entries. Each count passes
 * a filter to the base class's open-content helper after two unlock gates, and the entry's open ID
 * serves as the slot name for the clear checks. An uncleared slot counts toward assault, and a
 * slot counts toward clash only once its assault is cleared and its clash is not.
 */
using FF.GameOpera.JsonObject;

namespace World.Badge {
    public class TimedDgnAsCl : ContBadgeManager {

        public TimedDgnAsCl() : base() {
            this.AddTargetID("c#timeddgn#assault");
            this.AddTargetID("c#timeddgn#clash");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            switch (targetID) {
                case "c#timeddgn#assault":
                    contNum += GetAssaultCount();
                    break;

                case "c#timeddgn#clash":
                    contNum += GetClashCount();
                    break;

                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }

        }

        int GetAssaultCount() {

            if (!Contexts.World.IsUnlocked("bottom_dungeon")) {
                return 0;
            }
            if (!Contexts.World.IsUnlocked("dungeon_assault")) {
                return 0;
            }

            return GetContOpenPlayableCount(
                ContOpenFeat.OpenCDgn,
                0,
                (coE) => {

                    var coJ = coE.ContOpen;

                    // Both counts share this type filter and differ only in the clear checks
                    // below.
                    if (coJ.TDType != GameEnums.TimedDgnType.ASSAULTCLASH) {
                        return false;
                    }

                    var slotName = coE.OpenID;
                    var racE = Contexts.World.GetRoomAssaultClashEntity(coJ.cmTypeID);

                    // Once a slot's assault is cleared, it leaves this count and can enter the
                    // clash count instead.
                    if (racE.IsRacAssaultCleared(slotName)) {
                        return false;
                    }
                    return true;
                }, null);
        }

        int GetClashCount() {

            if (!Contexts.World.IsUnlocked("bottom_dungeon")) {
                return 0;
            }
            if (!Contexts.World.IsUnlocked("dungeon_clash")) {
                return 0;
            }

            return GetContOpenPlayableCount(
                ContOpenFeat.OpenCDgn,
                0,
                (coE) => {

                    var coJ = coE.ContOpen;

                    if (coJ.TDType != GameEnums.TimedDgnType.ASSAULTCLASH) {
                        return false;
                    }

                    var slotName = coE.OpenID;
                    var racE = Contexts.World.GetRoomAssaultClashEntity(coJ.cmTypeID);

                    // Together with the check below, this puts each slot in at most one of the two
                    // counts: either assault uncleared, or assault cleared with clash uncleared.
                    // Slots with both cleared count in neither.
                    if (!racE.IsRacAssaultCleared(slotName)) {
                        return false;
                    }
                    if (racE.IsRacClashCleared(slotName)) {
                        return false;
                    }
                    return true;
                }, null);
        }
    }
}
