/*
 * Groups the world instance service, unit helper service and relic helper service into one holder
 * whose references cannot change after construction. The relic helper is held by its interface
 * type, so any implementation can be passed in.
 */
using FF.Res;

namespace World {
    public class Services {
        public readonly WorldInstService WorldInstService;
        public readonly UnitHelperService UnitHelperService;
        public readonly IRelicHelperService RelicHelperService;
        public Services(WorldInstService worldInstService, UnitHelperService unitHelperService, IRelicHelperService relicHelperService) {
            WorldInstService = worldInstService;
            UnitHelperService = unitHelperService;
            RelicHelperService = relicHelperService;
        }
    }
}
