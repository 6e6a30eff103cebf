/*
 * Badges shop content: free packs per shop tab, free products per page, daily subscription claims,
 * and special-world areas ready to take. Free tab counts come from the base class's open-content
 * helper, filtered to products on the given tab that are marked price-free, and only once the
 * market is unlocked. A subscription counts one when it is active, inside its day range and not
 * yet claimed for the current day. A special-world area counts when its group is unlocked, it is
 * untaken and the player's area is past it.
 */
using FF.GameOpera.JsonObject;
using GameData.JsonObject;

namespace World.Badge {
    public class ContBadgeManagerShop : ContBadgeManager {

        /// <summary>
        /// These page and subscription IDs are passed to the world and game-data lookups below.
        /// </summary>
        const string DAILY_PAGE_ID = "DAILY";
        const string WEEKLY_PAGE_ID = "WEEKLY";
        const string MONTHLY_PAGE_ID = "MONTHLY";
        const string SUBSCR_NORMAL_ID = "SUBSCR_NORMAL";
        const string SUBSCR_PREMIUM_ID = "SUBSCR_PREMIUM";
        const string LIMIT_PAGE_ID = "LIMIT";

        public ContBadgeManagerShop() : base() {
            this.AddTargetID("c#shop#freetab#daily_pack");
            this.AddTargetID("c#shop#freetab#weekly_pack");
            this.AddTargetID("c#shop#freetab#monthly_pack");

            this.AddTargetID("c#shop#prd#free#daily");
            this.AddTargetID("c#shop#prd#free#weekly");
            this.AddTargetID("c#shop#prd#free#monthly");

            this.AddTargetID("c#shop#world_explore#shop_speworld");

            this.AddTargetID("c#shop#prd#subscr#normal");
            this.AddTargetID("c#shop#prd#subscr#premium");

            this.AddTargetID("c#shop#prd#pass#combatmaster");
            this.AddTargetID("c#shop#prd#pass#expeditionmaster");
            this.AddTargetID("c#shop#prd#pass#nightmareessay");

            this.AddTargetID("c#shp#limit#free");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            // The free-tab and special-world cases add a count, while the page, subscription and
            // limit cases add at most one each.
            switch (targetID) {
                case "c#shop#freetab#daily_pack":
                    contNum += GetShopTabFreeCount("daily_pack");
                    break;

                case "c#shop#freetab#weekly_pack":
                    contNum += GetShopTabFreeCount("weekly_pack");
                    break;

                case "c#shop#freetab#monthly_pack":
                    contNum += GetShopTabFreeCount("monthly_pack");
                    break;


                case "c#shop#world_explore#shop_speworld":
                    contNum += GetShopSpeWorldCount();
                    break;

                case "c#shop#prd#free#daily":
                    if (Contexts.World.IsShopFreeProductAvailableInPage(DAILY_PAGE_ID))
                        contNum += 1;
                    break;

                case "c#shop#prd#free#weekly":
                    if (Contexts.World.IsShopFreeProductAvailableInPage(WEEKLY_PAGE_ID))
                        contNum += 1;
                    break;

                case "c#shop#prd#free#monthly":
                    if (Contexts.World.IsShopFreeProductAvailableInPage(MONTHLY_PAGE_ID))
                        contNum += 1;
                    break;

                case "c#shop#prd#subscr#normal":
                    if (CheckClaim(SUBSCR_NORMAL_ID))
                        contNum += 1;
                    break;

                case "c#shop#prd#subscr#premium":
                    if (CheckClaim(SUBSCR_PREMIUM_ID))
                        contNum += 1;
                    break;

                case "c#shp#limit#free":
                    if (Contexts.World.IsShopFreeProductAvailableInPage(LIMIT_PAGE_ID))
                        contNum += 1;
                    break;

                case "c#shop#prd#pass#combatmaster":
                    break;
                case "c#shop#prd#pass#expeditionmaster":
                    break;
                case "c#shop#prd#pass#nightmareessay":
                    break;
                // Any other ID goes to the missing-ID handler.
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        /// <summary>
        /// Returns false early in each of these cases: a missing data row, an inactive
        /// subscription, a day outside the active range, or a day already claimed.
        /// </summary>
        bool CheckClaim(string subscrId) {

            var dataEntity = Contexts.GameData.Get<ShopSubscr>(subscrId);
            if (dataEntity == null) {
                return false;
            }

            var worldEntity = Contexts.World.GetShopSubscrEntity(dataEntity.id);
            if (!worldEntity.IsShopSubscrActiveForNow()) {
                return false;
            }

            var worldSubscr = worldEntity.worldShopSubscr.Value;
            var dayForNow = worldEntity.GetShopSubscrDayForNow();

            if (!worldSubscr.IsDayInActiveRange(dayForNow)) {
                return false;
            }

            // A claim is possible only after the last claimed day. For example, lastClaimDay 4
            // with today 5 gives true, and with today 4 gives false.
            if (dayForNow <= worldSubscr.lastClaimDay) {
                return false;
            }
            return true;
        }

        int GetShopSpeWorldCount() {

            int num = 0;

            // Areas in locked groups are never counted, whatever their taken state.
            foreach (var speGroup in Contexts.GameData.GetList<ShopSpeWorldGroup>()) {
                if (Contexts.World.IsShopSpeWorldGroupUnlocked(speGroup.index)) {
                    foreach (var speArea in Contexts.GameData.GetList<ShopSpeWorldArea>(speGroup.index)) {
                        int area = speArea.area;

                        if (!Contexts.World.IsShopSpeWorldAreaTaken(area)) {
                            // The comparison is strict, so at current area 5, untaken areas 3 and
                            // 4 count but area 5 does not.
                            if (Contexts.World.GetArea() > area) {
                                num++;
                            }
                        }
                    }
                }
            }
            return num;
        }


        int GetShopTabFreeCount(string shopTab) {
            // Returns 0 before any filtering while the market is locked.
            if (!Contexts.World.IsUnlocked("bottom_market"))
                return 0;

            // The filter goes in the third argument, with null in the fourth.
            return GetContOpenPlayableCount(
                ContOpenFeat.GDShopPrd,
                0,
                (coE) => {

                    var coJ = coE.ContOpen;

                    // Entries for other tabs are rejected first, so the ShopPrd lookup runs only
                    // for this tab's products.
                    if (coJ.shprTab != shopTab)
                        return false;

                    // Only products marked priceFree in game data are counted.
                    if (!Contexts.GameData.Get<ShopPrd>(coJ.cmTypeID).priceFree)
                        return false;

                    return true;
                }, null);
        }
    }
}
