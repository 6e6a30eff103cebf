/*
 * Ties a GameObject to a battle entity. Linking records the entity, resolves its battle and
 * battle-manager contexts from the entity's context name, and registers the object under the
 * entity id in the battle's object lookup. UnLink reverses this, and the context and lookup
 * properties work only between Link and UnLink.
 */
using Entitas.Unity;
using UnityEngine;

public class EntityLinkerComp : MonoBehaviour
{
    public BattleContext BtlCtx { get { return _btlCtx; } }
    public BattleManagerContext BtlMgrCtx { get { return _btlMgrCtx; } }
    public Battle.LogicService LogicService { get { return _btlCtx.LogicService; } }
    public EntityObjectLookup ObjLookup { get { return _btlCtx.ObjLookup; } }

    BattleEntity _battleEntity;
    BattleContext _btlCtx;
    BattleManagerContext _btlMgrCtx;
    /// <summary>
    /// Kept so UnLink can still remove the lookup entry after the entity reference is gone.
    /// </summary>
    int _eID;

    public void Link(Entitas.IEntity entity)
    {
        gameObject.Link(entity);
        _battleEntity = (BattleEntity)entity;
        var battleName = _battleEntity.contextInfo.name;
        _btlCtx = Contexts.Battle(battleName);
        _btlMgrCtx = Contexts.BattleManager(battleName);
        _eID = _battleEntity.id.Value;

        ObjLookup.SetLookup(_eID, gameObject);
    }

    /// <summary>
    /// Links as Link does; with EntityLinkType.Destroy the object is also told when the entity is
    /// destroyed, through its EntityOnDestroyEntity message.
    /// </summary>
    public void SetEntity(Entitas.IEntity entity, EntityLinkType linkType)
    {
        Link(entity);
        if (linkType == EntityLinkType.Destroy)
        {
            entity.OnDestroyEntity += OnLinkedEntityDestroyed;
        }
    }

    void OnLinkedEntityDestroyed(Entitas.IEntity entity)
    {
        // Unsubscribes first, so each SetEntity subscription forwards at most one destruction.
        entity.OnDestroyEntity -= OnLinkedEntityDestroyed;
        gameObject.SendMessage("EntityOnDestroyEntity", entity, SendMessageOptions.DontRequireReceiver);
    }

    public void UnLink()
    {
        // The lookup entry is removed only while the battle still has its lookup service.
        if (_btlCtx.hasBattleObjectLookupService) {
            ObjLookup.RemoveLookup(_eID);
        }
        gameObject.Unlink();
        _battleEntity = null;
        _btlCtx = null;
        _btlMgrCtx = null;
    }

    public BattleEntity GetEntity()
    {
        return _battleEntity;
    }

    public bool IsValidBattleState()
    {
        // True only while the link is in place and neither the battle nor its manager is marked
        // ready to deactivate.
        return (_battleEntity != null && _btlMgrCtx != null && !_btlMgrCtx.isReadyToDeactivate && _btlCtx != null && !_btlCtx.isReadyToDeactivate);
    }
}

/// <summary>
/// How a linked object follows its entity: Keep stays when the entity goes; Destroy is told.
/// </summary>
public enum EntityLinkType
{
    Keep,
    Destroy,
}
