/*
 * Installs each service in a Services bundle into the meta context. ServiceRegistrationSystems is
 * an Entitas Feature that adds one initialize system per service. Each system takes the meta
 * context and its service at construction. When Initialize runs, it calls the generated Replace
 * method, which adds the context's unique service component or swaps the existing one. No service
 * is in the context until the feature's Initialize has run.
 */
using Entitas;

namespace Meta {
    public class ServiceRegistrationSystems : Feature {
        /// <summary>
        /// Feature.Initialize runs child systems in the order added, so the view service is set
        /// first and the view-constant service last.
        /// </summary>
        public ServiceRegistrationSystems(Contexts contexts, Services metaServices) {
            Add(new RegisterViewServiceSystem(contexts, metaServices.View));
            Add(new RegisterEntityServiceSystem(contexts, metaServices.Entity));
            Add(new RegisterTimeServiceSystem(contexts, metaServices.Time));
            Add(new RegisterLocalConfigServiceSystem(contexts, metaServices.LocalConfig));
            Add(new RegisterGameDataServiceSystem(contexts, metaServices.GameData));
            Add(new RegisterTextServiceSystem(contexts, metaServices.Text));
            Add(new RegisterRandomServiceSystem(contexts, metaServices.Random));
            Add(new RegisterFontServiceSystem(contexts, metaServices.Font));
            Add(new RegisterAssetServiceSystem(contexts, metaServices.Asset));
            Add(new RegisterViewConstantServiceSystem(contexts, metaServices.ViewConstant));
        }
    }

    /// <summary>
    /// Stores one service and sets it into the meta context on Initialize. The nine classes below
    /// follow the same pattern, each for its own service.
    /// </summary>
    public class RegisterViewServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly IViewService _viewService;

        public RegisterViewServiceSystem(Contexts contexts, IViewService viewService) {
            _metaContext = contexts.meta;
            _viewService = viewService;
        }

        public void Initialize() {
            // Replace rather than Add, so running Initialize again swaps the component in place
            // instead of failing on a second unique component.
            _metaContext.ReplaceMetaViewService(_viewService);
        }
    }

    public class RegisterEntityServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly IEntityService _entityService;

        public RegisterEntityServiceSystem(Contexts contexts, IEntityService entityService) {
            _metaContext = contexts.meta;
            _entityService = entityService;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaEntityService(_entityService);
        }
    }

    public class RegisterTimeServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly ITimeService _timeService;

        public RegisterTimeServiceSystem(Contexts contexts, ITimeService timeService) {
            _metaContext = contexts.meta;
            _timeService = timeService;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaTimeService(_timeService);
        }
    }

    /// <summary>
    /// Takes the concrete LocalConfigService type, matching the Services field, rather than an
    /// interface.
    /// </summary>
    public class RegisterLocalConfigServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly LocalConfigService _localConfigService;

        public RegisterLocalConfigServiceSystem(Contexts contexts, LocalConfigService ls) {
            _metaContext = contexts.meta;
            _localConfigService = ls;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaLocalConfigService(_localConfigService);
        }
    }

    /// <summary>
    /// Like the local config system, this one is typed to the concrete GameDataService class.
    /// </summary>
    public class RegisterGameDataServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly GameDataService _gameDataService;

        public RegisterGameDataServiceSystem(Contexts contexts, GameDataService gds) {
            _metaContext = contexts.meta;
            _gameDataService = gds;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaGameDataService(_gameDataService);
        }
    }

    public class RegisterTextServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly TextService _textService;

        public RegisterTextServiceSystem(Contexts contexts, TextService ts) {
            _metaContext = contexts.meta;
            _textService = ts;
        }

        /// <summary>
        /// ArenaWeeklyEndTimeText.Awake reads this back through meta.metaTextService.instance, so
        /// that read finds the service only after this Initialize has run.
        /// </summary>
        public void Initialize() {
            _metaContext.ReplaceMetaTextService(_textService);
        }
    }

    public class RegisterRandomServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly IRandomService _randomService;

        public RegisterRandomServiceSystem(Contexts contexts, IRandomService randomService) {
            _metaContext = contexts.meta;
            _randomService = randomService;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaRandomService(_randomService);
        }
    }

    /// <summary>
    /// Typed to the concrete FontService class, like the text and game data systems.
    /// </summary>
    public class RegisterFontServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly FontService _fontService;

        public RegisterFontServiceSystem(Contexts contexts, FontService fs) {
            _metaContext = contexts.meta;
            _fontService = fs;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaFontService(_fontService);
        }
    }

    public class RegisterAssetServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly IUnityAssetService _assetService;
        
        public RegisterAssetServiceSystem(Contexts contexts, IUnityAssetService assetService) {
            _metaContext = contexts.meta;
            _assetService = assetService;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaAssetService(_assetService);
        }
    }

    public class RegisterViewConstantServiceSystem : IInitializeSystem {
        private readonly MetaContext _metaContext;
        private readonly IViewConstantService _viewConstantService;
        
        public RegisterViewConstantServiceSystem(Contexts contexts, IViewConstantService viewConstantService) {
            _metaContext = contexts.meta;
            _viewConstantService = viewConstantService;
        }

        public void Initialize() {
            _metaContext.ReplaceMetaViewConstantService(_viewConstantService);
        }
    }
}
