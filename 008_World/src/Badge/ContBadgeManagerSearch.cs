/*
 * Badges office search through one aggregate target and one target per search, each adding at most
 * one. A search qualifies only when its slot state from the world context equals 3. The aggregate
 * walks every SearchMain row in game data instead of the constants here, and it stops at the first
 * one that qualifies.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;

namespace World.Badge {
    public class ContBadgeManagerSearch : ContBadgeManager {

        /// <summary>
        /// These are search main IDs passed to the slot-state lookup. Each per-search target ID
        /// maps to one of them in CalcContNum.
        /// </summary>
        const string SEARCH_ID_ROYAL = "SEARCH_ROYAL";
        const string SEARCH_ID_UNDERDOG = "SEARCH_UNDERDOG";
        const string SEARCH_ID_BAZ = "SEARCH_BAZ";
        const string SEARCH_ID_PORT = "SEARCH_PORT";
        const string SEARCH_ID_GOLDENDRAGON = "SEARCH_GOLDENDRAGON";
        const string SEARCH_ID_DEL = "SEARCH_DEL";

        public ContBadgeManagerSearch() : base() {
            this.AddTargetID("c#office#search");
            this.AddTargetID("c#office#search#royal");
            this.AddTargetID("c#office#search#underdog");
            this.AddTargetID("c#office#search#baz");
            this.AddTargetID("c#office#search#goldendragon");
            this.AddTargetID("c#office#search#port");
            this.AddTargetID("c#office#search#del");
        }
        public override void CalcContNum(string targetID, ref int contNum) {

            // The cases below only add to contNum, so the value left by the base call is kept.
            base.CalcContNum(targetID, ref contNum);

            switch (targetID) {
                // Adds one however many searches qualify.
                case "c#office#search":
                    if (CheckSearchBadgeDots())
                        contNum += 1;
                    break;

                case "c#office#search#royal":
                    if (CheckSearchBadgeDot(SEARCH_ID_ROYAL))
                        contNum += 1;
                    break;

                case "c#office#search#underdog":
                    if (CheckSearchBadgeDot(SEARCH_ID_UNDERDOG))
                        contNum += 1;
                    break;

                case "c#office#search#baz":
                    if (CheckSearchBadgeDot(SEARCH_ID_BAZ))
                        contNum += 1;
                    break;

                case "c#office#search#port":
                    if (CheckSearchBadgeDot(SEARCH_ID_PORT))
                        contNum += 1;
                    break;

                case "c#office#search#goldendragon":
                    if (CheckSearchBadgeDot(SEARCH_ID_GOLDENDRAGON))
                        contNum += 1;
                    break;

                case "c#office#search#del":
                    if (CheckSearchBadgeDot(SEARCH_ID_DEL))
                        contNum += 1;
                    break;

                // Unlisted IDs go to the base class's missing-ID handler.
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        /// <summary>
        /// With no SearchMain rows this returns false, so the aggregate target adds nothing.
        /// </summary>
        bool CheckSearchBadgeDots() {

            foreach (var searchMain in Contexts.GameData.GetList<SearchMain>()) {
                if (CheckSearchBadgeDot(searchMain.id)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Any other state value, below or above 3, gives no badge.
        /// </summary>
        bool CheckSearchBadgeDot(string mainID) {

            var state = Contexts.World.GetOfficeSearchSlotState(mainID);
            return state == 3;
        }
    }
}
