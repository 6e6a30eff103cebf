/*
 * Copies three services from the Services object into unique world-context components at
 * initialization. Systems can then reach them through the world context.
 */
using Entitas;

namespace World
{
    /// <summary>
    /// 因为 World contexts的路由问题，无法直接初始化service
    /// </summary>
    public class ServiceRegistrationSystem : IInitializeSystem
    {
        readonly WorldContext _worldContext;
        readonly Services _worldServices;

        public ServiceRegistrationSystem(Contexts contexts, Services worldServices)
        {
            _worldContext = contexts.world;
            _worldServices = worldServices;
        }

        public void Initialize()
        {
            // Replace sets each component whether or not it already exists.
            _worldContext.ReplaceWorldWorldInstService(_worldServices.WorldInstService);
            _worldContext.ReplaceWorldUnitHelperService(_worldServices.UnitHelperService);
            _worldContext.ReplaceWorldRelicHelperService(_worldServices.RelicHelperService);
        }
    }
}
