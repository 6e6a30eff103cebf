/*
 * Holds the Meta context's services, one unique component per service, so the context keeps at
 * most one entity per service and generated context accessors return the stored instance. Nothing
 * here sets the instances. The code that builds the context must set each one before any system
 * reads it. The generated Set method throws if that service is already present, so changing a
 * service later goes through the generated Replace method instead.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Meta
{
    [Meta]
    [Unique]
    public sealed class AssetServiceComponent : IComponent
    {
        public IUnityAssetService instance;
    }

    [Meta]
    [Unique]
    public sealed class EntityServiceComponent : IComponent
    {
        public IEntityService instance;
    }

    [Meta]
    [Unique]
    public sealed class FontServiceComponent : IComponent
    {
        public FontService instance;
    }

    [Meta]
    [Unique]
    public sealed class GameDataServiceComponent : IComponent
    {
        public GameDataService instance;
    }

    [Meta]
    [Unique]
    public sealed class LocalConfigServiceComponent : IComponent
    {
        public LocalConfigService instance;
    }

    [Meta]
    [Unique]
    public sealed class RandomServiceComponent : IComponent
    {
        public IRandomService instance;
    }

    [Meta]
    [Unique]
    public sealed class TextServiceComponent : IComponent
    {
        public TextService instance;
    }

    [Meta]
    [Unique]
    public sealed class TimeServiceComponent : IComponent
    {
        public ITimeService instance;
    }

    [Meta]
    [Unique]
    public sealed class ViewConstantServiceComponent : IComponent
    {
        public IViewConstantService instance;
    }

    [Meta]
    [Unique]
    public sealed class ViewServiceComponent : IComponent
    {
        public IViewService instance;
    }
}
