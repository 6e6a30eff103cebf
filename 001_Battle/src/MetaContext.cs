/*
 * Keeps one service object of each kind on a single entity in the Meta context and gives typed
 * access to those services. Each service has its own group of members: an entity getter finds the
 * one entity in the group for that component, a component getter reads that entity's component,
 * and a has-check tests for the entity. Set creates the entity and throws if one already exists,
 * Replace sets or swaps it, and Remove destroys it. The typed properties at the top read a
 * component's instance and cast it, so a service must be set before it is read. Two helpers build
 * asset paths and load static data through the asset service.
 */
using Entitas;
using System.Numerics;
using ZalsaVo;
using System.Runtime.CompilerServices;


public sealed partial class MetaContext : Entitas.Context<MetaEntity> {
    /// <summary>
    /// The `as` cast yields null rather than throwing when the stored instance is not a
    /// GameDataService. If no entity holds the component yet, metaGameDataServiceEntity is null, so
    /// reading metaGameDataService throws NullReferenceException before the cast runs. The same
    /// holds for every property in this block.
    /// </summary>
    public Meta.GameDataService GD { get { return metaGameDataService.instance as Meta.GameDataService; } }
    public Meta.IRandomService RandomService { get { return metaRandomService.instance as Meta.IRandomService; } }
    public Meta.IUnityAssetService AssetService { get { return metaAssetService.instance as Meta.IUnityAssetService; } }
    public Meta.IViewService ViewService { get { return metaViewService.instance as Meta.IViewService; } }
    public Meta.ITimeService TimeService { get { return metaTimeService.instance as Meta.ITimeService; } }
    public Meta.TextService TextService { get { return metaTextService.instance as Meta.TextService; } }
    public Meta.FontService FontService { get { return metaFontService.instance as Meta.FontService; } }
    public Meta.LocalConfigService LocalConfigService { get { return metaLocalConfigService.instance as Meta.LocalConfigService; } }
    public Meta.IEntityService EntityService { get { return metaEntityService.instance as Meta.IEntityService; } }
    public Meta.IViewConstantService ViewConstantService { get { return metaViewConstantService.instance as Meta.IViewConstantService; } }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Goes through the static Contexts.Meta, not through this instance. The key is the book ID and
    /// chapter joined by an underscore: storyBookID "A" with chapter 3 loads "StoryInfo/A_3" under
    /// "so".
    /// </summary>
    public ResInfo.StoryInfo GetStoryInfo(string storyBookID, int chapter) {
        return Contexts.Meta.AssetService.GetStaticSO<ResInfo.StoryInfo>("so", string.Format("StoryInfo/{0}_{1}", storyBookID, chapter));
    }

    public ResInfo.GradeColorList GetGradeColorList() {
        // Same lookup as GetStoryInfo but with a fixed key, "Const/GradeColorList" under "ui", and
        // no parameters.
        return Contexts.Meta.AssetService.GetStaticSO<ResInfo.GradeColorList>("ui", "Const/GradeColorList");
    }

    /// <summary>
    /// The common part of a call to the game server's command cmd (ctrl/func), which Backend.StartFunc sends with
    /// the command's request.
    /// </summary>
    public FENVOLIA.Backend.NetCommonParams NetCommonParams(string cmd) {
        // Builds a new params object on every call and caches nothing, so each request gets its
        // own copy.
        return new FENVOLIA.Backend.NetCommonParams(cmd);
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// GetGroup returns the group for this matcher, and Entitas reuses it on later calls.
    /// GetSingleEntity returns null when the group is empty and throws when it holds more than one
    /// entity. So this getter is null before SetMetaAssetService and after RemoveMetaAssetService.
    /// </summary>
    public MetaEntity metaAssetServiceEntity { get { return GetGroup(MetaMatcher.MetaAssetService).GetSingleEntity(); } }
    /// <summary>
    /// Reads the component straight off the entity with no null check, so it throws when no asset
    /// service entity exists.
    /// </summary>
    public Meta.AssetServiceComponent metaAssetService { get { return metaAssetServiceEntity.metaAssetService; } }
    /// <summary>
    /// Use this guard before reading metaAssetService or calling RemoveMetaAssetService, since both
    /// assume the entity exists.
    /// </summary>
    public bool hasMetaAssetService { get { return metaAssetServiceEntity != null; } }

    public MetaEntity SetMetaAssetService(Meta.IUnityAssetService newInstance) {
        // This check keeps the component on at most one entity. Without it, a second entity would
        // make GetSingleEntity throw on every later read.
        if (hasMetaAssetService) {
            throw new Entitas.EntitasException("Could not set MetaAssetService!\n" + this + " already has an entity with Meta.AssetServiceComponent!",
                "You should check if the context already has a metaAssetServiceEntity before setting it or use context.ReplaceMetaAssetService().");
        }
        // The service gets a new entity of its own, and it shares that entity with no other
        // component.
        var entity = CreateEntity();
        entity.AddMetaAssetService(newInstance);
        return entity;
    }

    /// <summary>
    /// Unlike Set, this is safe to call whether or not the service exists. The first call creates
    /// the entity, and later calls keep the same entity and swap only the component.
    /// </summary>
    public void ReplaceMetaAssetService(Meta.IUnityAssetService newInstance) {
        var entity = metaAssetServiceEntity;
        if (entity == null) {
            entity = SetMetaAssetService(newInstance);
        } else {
            // Replacing in place keeps the entity's identity. Code that holds
            // metaAssetServiceEntity still sees the new instance.
            entity.ReplaceMetaAssetService(newInstance);
        }
    }

    public void RemoveMetaAssetService() {
        // Throws NullReferenceException when no entity exists, so check hasMetaAssetService first.
        // After this call, AssetService and GetStoryInfo fail until the service is set again.
        metaAssetServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Same single-entity lookup as the asset service, here for the entity service component.
    /// </summary>
    public MetaEntity metaEntityServiceEntity { get { return GetGroup(MetaMatcher.MetaEntityService).GetSingleEntity(); } }
    public Meta.EntityServiceComponent metaEntityService { get { return metaEntityServiceEntity.metaEntityService; } }
    public bool hasMetaEntityService { get { return metaEntityServiceEntity != null; } }

    public MetaEntity SetMetaEntityService(Meta.IEntityService newInstance) {
        // Guards against a second entity-service entity, which would make the group lookup throw.
        if (hasMetaEntityService) {
            throw new Entitas.EntitasException("Could not set MetaEntityService!\n" + this + " already has an entity with Meta.EntityServiceComponent!",
                "You should check if the context already has a metaEntityServiceEntity before setting it or use context.ReplaceMetaEntityService().");
        }
        var entity = CreateEntity();
        entity.AddMetaEntityService(newInstance);
        return entity;
    }

    /// <summary>
    /// Creates the entity on the first call and swaps the component afterwards, so callers need no
    /// has-check.
    /// </summary>
    public void ReplaceMetaEntityService(Meta.IEntityService newInstance) {
        var entity = metaEntityServiceEntity;
        if (entity == null) {
            entity = SetMetaEntityService(newInstance);
        } else {
            entity.ReplaceMetaEntityService(newInstance);
        }
    }

    public void RemoveMetaEntityService() {
        // Requires a prior Set, otherwise the getter returns null and Destroy throws.
        metaEntityServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Same single-entity lookup, for the font service component.
    /// </summary>
    public MetaEntity metaFontServiceEntity { get { return GetGroup(MetaMatcher.MetaFontService).GetSingleEntity(); } }
    public Meta.FontServiceComponent metaFontService { get { return metaFontServiceEntity.metaFontService; } }
    public bool hasMetaFontService { get { return metaFontServiceEntity != null; } }

    public MetaEntity SetMetaFontService(Meta.FontService newInstance) {
        // Rejects a second font-service entity.
        if (hasMetaFontService) {
            throw new Entitas.EntitasException("Could not set MetaFontService!\n" + this + " already has an entity with Meta.FontServiceComponent!",
                "You should check if the context already has a metaFontServiceEntity before setting it or use context.ReplaceMetaFontService().");
        }
        var entity = CreateEntity();
        entity.AddMetaFontService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the font service, keeping one entity throughout.
    /// </summary>
    public void ReplaceMetaFontService(Meta.FontService newInstance) {
        var entity = metaFontServiceEntity;
        if (entity == null) {
            entity = SetMetaFontService(newInstance);
        } else {
            entity.ReplaceMetaFontService(newInstance);
        }
    }

    public void RemoveMetaFontService() {
        // Destroys the font-service entity; FontService is unusable until it is set again.
        metaFontServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the game data service, which the GD property reads.
    /// </summary>
    public MetaEntity metaGameDataServiceEntity { get { return GetGroup(MetaMatcher.MetaGameDataService).GetSingleEntity(); } }
    public Meta.GameDataServiceComponent metaGameDataService { get { return metaGameDataServiceEntity.metaGameDataService; } }
    public bool hasMetaGameDataService { get { return metaGameDataServiceEntity != null; } }

    public MetaEntity SetMetaGameDataService(Meta.GameDataService newInstance) {
        // Rejects a second game-data entity, keeping GetSingleEntity from throwing.
        if (hasMetaGameDataService) {
            throw new Entitas.EntitasException("Could not set MetaGameDataService!\n" + this + " already has an entity with Meta.GameDataServiceComponent!",
                "You should check if the context already has a metaGameDataServiceEntity before setting it or use context.ReplaceMetaGameDataService().");
        }
        var entity = CreateEntity();
        entity.AddMetaGameDataService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for game data. GD returns the new instance after a replace.
    /// </summary>
    public void ReplaceMetaGameDataService(Meta.GameDataService newInstance) {
        var entity = metaGameDataServiceEntity;
        if (entity == null) {
            entity = SetMetaGameDataService(newInstance);
        } else {
            entity.ReplaceMetaGameDataService(newInstance);
        }
    }

    public void RemoveMetaGameDataService() {
        // Removing this makes GD throw until a new game data service is set.
        metaGameDataServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the local config service component.
    /// </summary>
    public MetaEntity metaLocalConfigServiceEntity { get { return GetGroup(MetaMatcher.MetaLocalConfigService).GetSingleEntity(); } }
    public Meta.LocalConfigServiceComponent metaLocalConfigService { get { return metaLocalConfigServiceEntity.metaLocalConfigService; } }
    public bool hasMetaLocalConfigService { get { return metaLocalConfigServiceEntity != null; } }

    public MetaEntity SetMetaLocalConfigService(Meta.LocalConfigService newInstance) {
        // Rejects a second local-config entity.
        if (hasMetaLocalConfigService) {
            throw new Entitas.EntitasException("Could not set MetaLocalConfigService!\n" + this + " already has an entity with Meta.LocalConfigServiceComponent!",
                "You should check if the context already has a metaLocalConfigServiceEntity before setting it or use context.ReplaceMetaLocalConfigService().");
        }
        var entity = CreateEntity();
        entity.AddMetaLocalConfigService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for local config, on one entity.
    /// </summary>
    public void ReplaceMetaLocalConfigService(Meta.LocalConfigService newInstance) {
        var entity = metaLocalConfigServiceEntity;
        if (entity == null) {
            entity = SetMetaLocalConfigService(newInstance);
        } else {
            entity.ReplaceMetaLocalConfigService(newInstance);
        }
    }

    public void RemoveMetaLocalConfigService() {
        // Requires the entity to exist, or this throws.
        metaLocalConfigServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the random service component.
    /// </summary>
    public MetaEntity metaRandomServiceEntity { get { return GetGroup(MetaMatcher.MetaRandomService).GetSingleEntity(); } }
    public Meta.RandomServiceComponent metaRandomService { get { return metaRandomServiceEntity.metaRandomService; } }
    public bool hasMetaRandomService { get { return metaRandomServiceEntity != null; } }

    public MetaEntity SetMetaRandomService(Meta.IRandomService newInstance) {
        // Rejects a second random-service entity.
        if (hasMetaRandomService) {
            throw new Entitas.EntitasException("Could not set MetaRandomService!\n" + this + " already has an entity with Meta.RandomServiceComponent!",
                "You should check if the context already has a metaRandomServiceEntity before setting it or use context.ReplaceMetaRandomService().");
        }
        var entity = CreateEntity();
        entity.AddMetaRandomService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the random service. RandomService returns whichever instance was stored
    /// last.
    /// </summary>
    public void ReplaceMetaRandomService(Meta.IRandomService newInstance) {
        var entity = metaRandomServiceEntity;
        if (entity == null) {
            entity = SetMetaRandomService(newInstance);
        } else {
            entity.ReplaceMetaRandomService(newInstance);
        }
    }

    public void RemoveMetaRandomService() {
        // Requires a prior Set, or this throws.
        metaRandomServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the text service component.
    /// </summary>
    public MetaEntity metaTextServiceEntity { get { return GetGroup(MetaMatcher.MetaTextService).GetSingleEntity(); } }
    public Meta.TextServiceComponent metaTextService { get { return metaTextServiceEntity.metaTextService; } }
    public bool hasMetaTextService { get { return metaTextServiceEntity != null; } }

    public MetaEntity SetMetaTextService(Meta.TextService newInstance) {
        // Rejects a second text-service entity.
        if (hasMetaTextService) {
            throw new Entitas.EntitasException("Could not set MetaTextService!\n" + this + " already has an entity with Meta.TextServiceComponent!",
                "You should check if the context already has a metaTextServiceEntity before setting it or use context.ReplaceMetaTextService().");
        }
        var entity = CreateEntity();
        entity.AddMetaTextService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the text service, keeping the same entity.
    /// </summary>
    public void ReplaceMetaTextService(Meta.TextService newInstance) {
        var entity = metaTextServiceEntity;
        if (entity == null) {
            entity = SetMetaTextService(newInstance);
        } else {
            entity.ReplaceMetaTextService(newInstance);
        }
    }

    public void RemoveMetaTextService() {
        // Requires a prior Set, or this throws.
        metaTextServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the time service component.
    /// </summary>
    public MetaEntity metaTimeServiceEntity { get { return GetGroup(MetaMatcher.MetaTimeService).GetSingleEntity(); } }
    public Meta.TimeServiceComponent metaTimeService { get { return metaTimeServiceEntity.metaTimeService; } }
    public bool hasMetaTimeService { get { return metaTimeServiceEntity != null; } }

    public MetaEntity SetMetaTimeService(Meta.ITimeService newInstance) {
        // Rejects a second time-service entity.
        if (hasMetaTimeService) {
            throw new Entitas.EntitasException("Could not set MetaTimeService!\n" + this + " already has an entity with Meta.TimeServiceComponent!",
                "You should check if the context already has a metaTimeServiceEntity before setting it or use context.ReplaceMetaTimeService().");
        }
        var entity = CreateEntity();
        entity.AddMetaTimeService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the time service.
    /// </summary>
    public void ReplaceMetaTimeService(Meta.ITimeService newInstance) {
        var entity = metaTimeServiceEntity;
        if (entity == null) {
            entity = SetMetaTimeService(newInstance);
        } else {
            entity.ReplaceMetaTimeService(newInstance);
        }
    }

    public void RemoveMetaTimeService() {
        // Requires a prior Set, or this throws.
        metaTimeServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the view constant service component.
    /// </summary>
    public MetaEntity metaViewConstantServiceEntity { get { return GetGroup(MetaMatcher.MetaViewConstantService).GetSingleEntity(); } }
    public Meta.ViewConstantServiceComponent metaViewConstantService { get { return metaViewConstantServiceEntity.metaViewConstantService; } }
    public bool hasMetaViewConstantService { get { return metaViewConstantServiceEntity != null; } }

    public MetaEntity SetMetaViewConstantService(Meta.IViewConstantService newInstance) {
        // Rejects a second view-constant entity.
        if (hasMetaViewConstantService) {
            throw new Entitas.EntitasException("Could not set MetaViewConstantService!\n" + this + " already has an entity with Meta.ViewConstantServiceComponent!",
                "You should check if the context already has a metaViewConstantServiceEntity before setting it or use context.ReplaceMetaViewConstantService().");
        }
        var entity = CreateEntity();
        entity.AddMetaViewConstantService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the view constant service.
    /// </summary>
    public void ReplaceMetaViewConstantService(Meta.IViewConstantService newInstance) {
        var entity = metaViewConstantServiceEntity;
        if (entity == null) {
            entity = SetMetaViewConstantService(newInstance);
        } else {
            entity.ReplaceMetaViewConstantService(newInstance);
        }
    }

    public void RemoveMetaViewConstantService() {
        // Requires a prior Set, or this throws.
        metaViewConstantServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// Single-entity lookup for the view service component.
    /// </summary>
    public MetaEntity metaViewServiceEntity { get { return GetGroup(MetaMatcher.MetaViewService).GetSingleEntity(); } }
    public Meta.ViewServiceComponent metaViewService { get { return metaViewServiceEntity.metaViewService; } }
    public bool hasMetaViewService { get { return metaViewServiceEntity != null; } }

    public MetaEntity SetMetaViewService(Meta.IViewService newInstance) {
        // Rejects a second view-service entity.
        if (hasMetaViewService) {
            throw new Entitas.EntitasException("Could not set MetaViewService!\n" + this + " already has an entity with Meta.ViewServiceComponent!",
                "You should check if the context already has a metaViewServiceEntity before setting it or use context.ReplaceMetaViewService().");
        }
        var entity = CreateEntity();
        entity.AddMetaViewService(newInstance);
        return entity;
    }

    /// <summary>
    /// Set-or-replace for the view service.
    /// </summary>
    public void ReplaceMetaViewService(Meta.IViewService newInstance) {
        var entity = metaViewServiceEntity;
        if (entity == null) {
            entity = SetMetaViewService(newInstance);
        } else {
            entity.ReplaceMetaViewService(newInstance);
        }
    }

    public void RemoveMetaViewService() {
        // Requires a prior Set, or this throws.
        metaViewServiceEntity.Destroy();
    }
}
public sealed partial class MetaContext {

    /// <summary>
    /// The arguments are: 11 component slots per entity, entity creation indices starting at 0,
    /// names and types from MetaComponentsLookup, SafeAERC for reference counting on each entity,
    /// and a factory that makes each MetaEntity. Entitas requires the lookup's name list to have as
    /// many entries as the slot count, so adding or removing a component means changing the 11 as
    /// well.
    /// </summary>
    public MetaContext()
        : base(11,
               0,
               new ContextInfo(
                    "Meta",
                    MetaComponentsLookup.componentNames,
                    MetaComponentsLookup.componentTypes),
            (entity) => new Entitas.SafeAERC(entity),
            () => new MetaEntity()) {
    }
}
