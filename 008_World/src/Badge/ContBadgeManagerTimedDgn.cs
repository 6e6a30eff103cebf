/*
 * Registers no target IDs, and its CalcContNum only defers to the base class, so it adds nothing
 * of its own.
 */
using FF.GameOpera.JsonObject;

namespace World.Badge {
    public class ContBadgeManagerTimedDgn : ContBadgeManager {

        public ContBadgeManagerTimedDgn() : base() {
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);
        }

        int GetCTimedDgnCount(GameEnums.RoomType tdType) {
            return 0;
        }
    }
}
