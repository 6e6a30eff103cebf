
/*
 * Bundles the battle logic service and the entity management service into one object whose
 * references cannot change after construction.
 */
namespace Battle {
    public class Services {
        public readonly LogicService LogicService;
        public readonly EntityManageService EntityManageService;
        public Services(LogicService logicServices, EntityManageService entityManageService) {
            LogicService = logicServices;
            EntityManageService = entityManageService;
        }
    }
}
