/*
 * Keeps battle-wide singleton state on the context by giving each unique component its own entity,
 * found by asking that component's group for its single entity. Flag components appear as bool
 * properties whose setter creates or destroys the holding entity. Valued components get an entity
 * getter, a value getter, a has-check, Set (create, throwing if one exists), Replace (update or
 * create) and Remove (destroy the entity). Value getters and Remove dereference the entity without
 * a check, so callers test the has-property first. Adding one of these components to a second
 * entity by other means makes every lookup for it throw.
 */
#pragma warning disable 1591

using Battle;
using Battle.Deck;
using Battle.Deck.PassiveEffect;
using Battle.View;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Views.Config;
using Random = System.Random;
using System.Numerics;
using GameConsts;

public sealed partial class BattleContext : Entitas.Context<BattleEntity> {
    /// <summary>
    /// Builds a context whose ContextInfo carries the given name with the shared component name and
    /// type tables; each entity gets a SafeAERC reference counter and is allocated as a new
    /// BattleEntity.
    /// </summary>
    public BattleContext(string battleName):base(696, 0, new Entitas.ContextInfo(battleName, BattleComponentsLookup.componentNames, BattleComponentsLookup.componentTypes), (Entitas.IEntity entity) => new Entitas.SafeAERC(entity), () => new BattleEntity()) {
    }

    /// <summary>
    /// Same setup as the named constructor, except that the context name is fixed to "Battle".
    /// </summary>
    public BattleContext():base(696, 0, new Entitas.ContextInfo("Battle", BattleComponentsLookup.componentNames, BattleComponentsLookup.componentTypes), (Entitas.IEntity entity) => new Entitas.SafeAERC(entity), () => new BattleEntity()) {
    }

    /// <summary>
    /// Null when no entity carries the flag; Entitas GetSingleEntity throws if more than one does,
    /// so two flagged entities would break this lookup and the property below.
    /// </summary>
    public BattleEntity battleArenaBazaarEntity { get { return GetGroup(BattleMatcher.BattleArenaBazaar).GetSingleEntity(); } }

    /// <summary>
    /// The setter acts only when the requested state differs from the current one, so setting true
    /// twice still leaves exactly one flagged entity and setting false with none is a no-op.
    /// </summary>
    public bool isBattleArenaBazaar {
        get { return battleArenaBazaarEntity != null; }
        set {
            var entity = battleArenaBazaarEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleArenaBazaar = true;
                } else {
                   // Destroys the whole entity, not just the flag, so any other component added to
                   // that entity is lost with it.
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null until isBattleBackground is set to true; found the same way as the bazaar flag above.
    /// </summary>
    public BattleEntity battleBackgroundEntity { get { return GetGroup(BattleMatcher.BattleBackground).GetSingleEntity(); } }

    /// <summary>
    /// Same create-or-destroy toggle as isBattleArenaBazaar, keyed on the background flag.
    /// </summary>
    public bool isBattleBackground {
        get { return battleBackgroundEntity != null; }
        set {
            var entity = battleBackgroundEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleBackground = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null until SetBattleDeckEnemyMaxGlobalJoinCooltime or the Replace method below creates the
    /// holding entity.
    /// </summary>
    public BattleEntity battleDeckEnemyMaxGlobalJoinCooltimeEntity { get { return GetGroup(BattleMatcher.BattleDeckEnemyMaxGlobalJoinCooltime).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences the entity directly, so reading this while
    /// hasBattleDeckEnemyMaxGlobalJoinCooltime is false throws a NullReferenceException.
    /// </summary>
    public EnemyMaxGlobalJoinCooltimeComponent battleDeckEnemyMaxGlobalJoinCooltime { get { return battleDeckEnemyMaxGlobalJoinCooltimeEntity.battleDeckEnemyMaxGlobalJoinCooltime; } }
    public bool hasBattleDeckEnemyMaxGlobalJoinCooltime { get { return battleDeckEnemyMaxGlobalJoinCooltimeEntity != null; } }

    /// <summary>
    /// Creates a fresh entity holding the ObscuredFloat and returns it; throws EntitasException
    /// when the singleton already exists, which keeps the group from ever holding two.
    /// </summary>
    public BattleEntity SetBattleDeckEnemyMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        if (hasBattleDeckEnemyMaxGlobalJoinCooltime) {
            throw new Entitas.EntitasException("Could not set BattleDeckEnemyMaxGlobalJoinCooltime!\n" + this + " already has an entity with Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent!",
                "You should check if the context already has a battleDeckEnemyMaxGlobalJoinCooltimeEntity before setting it or use context.ReplaceBattleDeckEnemyMaxGlobalJoinCooltime().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckEnemyMaxGlobalJoinCooltime(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert: with no entity yet it falls through to Set, otherwise it replaces the component in
    /// place on the existing entity, so callers need no has-check.
    /// </summary>
    public void ReplaceBattleDeckEnemyMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        var entity = battleDeckEnemyMaxGlobalJoinCooltimeEntity;
        if (entity == null) {
            entity = SetBattleDeckEnemyMaxGlobalJoinCooltime(newValue);
        } else {
            entity.ReplaceBattleDeckEnemyMaxGlobalJoinCooltime(newValue);
        }
    }

    /// <summary>
    /// Destroys the holding entity rather than removing just the component; with no entity the
    /// getter yields null and this call throws.
    /// </summary>
    public void RemoveBattleDeckEnemyMaxGlobalJoinCooltime() {
        battleDeckEnemyMaxGlobalJoinCooltimeEntity.Destroy();
    }

    /// <summary>
    /// Separate singleton from the enemy max value above, with its own group; both may exist at
    /// once on different entities.
    /// </summary>
    public BattleEntity battleDeckEnemyTimerGlobalJoinCooltimeEntity { get { return GetGroup(BattleMatcher.BattleDeckEnemyTimerGlobalJoinCooltime).GetSingleEntity(); } }
    /// <summary>
    /// Requires hasBattleDeckEnemyTimerGlobalJoinCooltime to be true, otherwise the null entity is
    /// dereferenced.
    /// </summary>
    public EnemyTimerGlobalJoinCooltimeComponent battleDeckEnemyTimerGlobalJoinCooltime { get { return battleDeckEnemyTimerGlobalJoinCooltimeEntity.battleDeckEnemyTimerGlobalJoinCooltime; } }
    public bool hasBattleDeckEnemyTimerGlobalJoinCooltime { get { return battleDeckEnemyTimerGlobalJoinCooltimeEntity != null; } }

    /// <summary>
    /// Throws if the enemy timer entity already exists; use the Replace method to overwrite an
    /// existing value.
    /// </summary>
    public BattleEntity SetBattleDeckEnemyTimerGlobalJoinCooltime(ObscuredFloat newValue) {
        if (hasBattleDeckEnemyTimerGlobalJoinCooltime) {
            throw new Entitas.EntitasException("Could not set BattleDeckEnemyTimerGlobalJoinCooltime!\n" + this + " already has an entity with Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent!",
                "You should check if the context already has a battleDeckEnemyTimerGlobalJoinCooltimeEntity before setting it or use context.ReplaceBattleDeckEnemyTimerGlobalJoinCooltime().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckEnemyTimerGlobalJoinCooltime(newValue);
        return entity;
    }

    /// <summary>
    /// Creates the entity on first use and updates it afterwards, so repeated calls keep a single
    /// entity.
    /// </summary>
    public void ReplaceBattleDeckEnemyTimerGlobalJoinCooltime(ObscuredFloat newValue) {
        var entity = battleDeckEnemyTimerGlobalJoinCooltimeEntity;
        if (entity == null) {
            entity = SetBattleDeckEnemyTimerGlobalJoinCooltime(newValue);
        } else {
            entity.ReplaceBattleDeckEnemyTimerGlobalJoinCooltime(newValue);
        }
    }

    /// <summary>
    /// Precondition: the enemy timer entity exists; the whole entity is destroyed.
    /// </summary>
    public void RemoveBattleDeckEnemyTimerGlobalJoinCooltime() {
        battleDeckEnemyTimerGlobalJoinCooltimeEntity.Destroy();
    }

    /// <summary>
    /// Singleton for a passive-effect interval value, handled exactly like the deck cooltime
    /// singletons.
    /// </summary>
    public BattleEntity battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity { get { return GetGroup(BattleMatcher.BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval).GetSingleEntity(); } }
    /// <summary>
    /// Throws when no entity holds this interval; check the has-property first.
    /// </summary>
    public OutFieldCoolReduceGlobalIntervalComponent battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval { get { return battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity.battleDeckPassiveEffectOutFieldCoolReduceGlobalInterval; } }
    public bool hasBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval { get { return battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity != null; } }

    /// <summary>
    /// Fails with EntitasException on a second Set, so code that may run more than once should call
    /// the Replace method instead.
    /// </summary>
    public BattleEntity SetBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(ObscuredFloat newValue) {
        if (hasBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval) {
            throw new Entitas.EntitasException("Could not set BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval!\n" + this + " already has an entity with Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent!",
                "You should check if the context already has a battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity before setting it or use context.ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(newValue);
        return entity;
    }

    /// <summary>
    /// Writes the interval whether or not its entity exists yet.
    /// </summary>
    public void ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(ObscuredFloat newValue) {
        var entity = battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity;
        if (entity == null) {
            entity = SetBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(newValue);
        } else {
            entity.ReplaceBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval(newValue);
        }
    }

    /// <summary>
    /// Throws if the interval entity was never set or was already removed.
    /// </summary>
    public void RemoveBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval() {
        battleDeckPassiveEffectOutFieldCoolReduceGlobalIntervalEntity.Destroy();
    }

    /// <summary>
    /// Singleton for the HP recover interval, kept apart from the cool-reduce interval on its own
    /// entity.
    /// </summary>
    public BattleEntity battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity { get { return GetGroup(BattleMatcher.BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval).GetSingleEntity(); } }
    /// <summary>
    /// Same precondition as the other value getters: the entity must exist.
    /// </summary>
    public OutFieldHPRecoverGlobalIntervalComponent battleDeckPassiveEffectOutFieldHPRecoverGlobalInterval { get { return battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity.battleDeckPassiveEffectOutFieldHPRecoverGlobalInterval; } }
    public bool hasBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval { get { return battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity != null; } }

    /// <summary>
    /// Creates the entity for the HP recover interval; throws if one already exists.
    /// </summary>
    public BattleEntity SetBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(ObscuredFloat newValue) {
        if (hasBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval) {
            throw new Entitas.EntitasException("Could not set BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval!\n" + this + " already has an entity with Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent!",
                "You should check if the context already has a battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity before setting it or use context.ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(newValue);
        return entity;
    }

    /// <summary>
    /// Set on first call, in-place replace afterwards.
    /// </summary>
    public void ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(ObscuredFloat newValue) {
        var entity = battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity;
        if (entity == null) {
            entity = SetBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(newValue);
        } else {
            entity.ReplaceBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval(newValue);
        }
    }

    /// <summary>
    /// Destroys the HP recover interval entity; throws when there is none.
    /// </summary>
    public void RemoveBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval() {
        battleDeckPassiveEffectOutFieldHPRecoverGlobalIntervalEntity.Destroy();
    }

    /// <summary>
    /// User-side counterpart of the enemy max value, stored on its own entity.
    /// </summary>
    public BattleEntity battleDeckUserMaxGlobalJoinCooltimeEntity { get { return GetGroup(BattleMatcher.BattleDeckUserMaxGlobalJoinCooltime).GetSingleEntity(); } }
    /// <summary>
    /// Requires hasBattleDeckUserMaxGlobalJoinCooltime to be true before reading.
    /// </summary>
    public UserMaxGlobalJoinCooltimeComponent battleDeckUserMaxGlobalJoinCooltime { get { return battleDeckUserMaxGlobalJoinCooltimeEntity.battleDeckUserMaxGlobalJoinCooltime; } }
    public bool hasBattleDeckUserMaxGlobalJoinCooltime { get { return battleDeckUserMaxGlobalJoinCooltimeEntity != null; } }

    /// <summary>
    /// Creates the user max entity; a second call without removal throws.
    /// </summary>
    public BattleEntity SetBattleDeckUserMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        if (hasBattleDeckUserMaxGlobalJoinCooltime) {
            throw new Entitas.EntitasException("Could not set BattleDeckUserMaxGlobalJoinCooltime!\n" + this + " already has an entity with Battle.Deck.UserMaxGlobalJoinCooltimeComponent!",
                "You should check if the context already has a battleDeckUserMaxGlobalJoinCooltimeEntity before setting it or use context.ReplaceBattleDeckUserMaxGlobalJoinCooltime().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckUserMaxGlobalJoinCooltime(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the user max value.
    /// </summary>
    public void ReplaceBattleDeckUserMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        var entity = battleDeckUserMaxGlobalJoinCooltimeEntity;
        if (entity == null) {
            entity = SetBattleDeckUserMaxGlobalJoinCooltime(newValue);
        } else {
            entity.ReplaceBattleDeckUserMaxGlobalJoinCooltime(newValue);
        }
    }

    /// <summary>
    /// Throws when the user max entity is absent.
    /// </summary>
    public void RemoveBattleDeckUserMaxGlobalJoinCooltime() {
        battleDeckUserMaxGlobalJoinCooltimeEntity.Destroy();
    }

    /// <summary>
    /// User-side counterpart of the enemy timer singleton.
    /// </summary>
    public BattleEntity battleDeckUserTimerGlobalJoinCooltimeEntity { get { return GetGroup(BattleMatcher.BattleDeckUserTimerGlobalJoinCooltime).GetSingleEntity(); } }
    /// <summary>
    /// Requires hasBattleDeckUserTimerGlobalJoinCooltime to be true before reading.
    /// </summary>
    public UserTimerGlobalJoinCooltimeComponent battleDeckUserTimerGlobalJoinCooltime { get { return battleDeckUserTimerGlobalJoinCooltimeEntity.battleDeckUserTimerGlobalJoinCooltime; } }
    public bool hasBattleDeckUserTimerGlobalJoinCooltime { get { return battleDeckUserTimerGlobalJoinCooltimeEntity != null; } }

    /// <summary>
    /// Creates the user timer entity; throws if one exists.
    /// </summary>
    public BattleEntity SetBattleDeckUserTimerGlobalJoinCooltime(ObscuredFloat newValue) {
        if (hasBattleDeckUserTimerGlobalJoinCooltime) {
            throw new Entitas.EntitasException("Could not set BattleDeckUserTimerGlobalJoinCooltime!\n" + this + " already has an entity with Battle.Deck.UserTimerGlobalJoinCooltimeComponent!",
                "You should check if the context already has a battleDeckUserTimerGlobalJoinCooltimeEntity before setting it or use context.ReplaceBattleDeckUserTimerGlobalJoinCooltime().");
        }
        var entity = CreateEntity();
        entity.AddBattleDeckUserTimerGlobalJoinCooltime(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the user timer value, leaving a single entity either way.
    /// </summary>
    public void ReplaceBattleDeckUserTimerGlobalJoinCooltime(ObscuredFloat newValue) {
        var entity = battleDeckUserTimerGlobalJoinCooltimeEntity;
        if (entity == null) {
            entity = SetBattleDeckUserTimerGlobalJoinCooltime(newValue);
        } else {
            entity.ReplaceBattleDeckUserTimerGlobalJoinCooltime(newValue);
        }
    }

    /// <summary>
    /// Throws when the user timer entity is absent.
    /// </summary>
    public void RemoveBattleDeckUserTimerGlobalJoinCooltime() {
        battleDeckUserTimerGlobalJoinCooltimeEntity.Destroy();
    }

    /// <summary>
    /// Holds a service object rather than a number; the EntityManageService property reads its
    /// instance field.
    /// </summary>
    public BattleEntity battleEntityManageServiceEntity { get { return GetGroup(BattleMatcher.BattleEntityManageService).GetSingleEntity(); } }
    /// <summary>
    /// Throws when the service was never set, as does the EntityManageService shortcut built on it.
    /// </summary>
    public Battle.EntityManageServiceComponent battleEntityManageService { get { return battleEntityManageServiceEntity.battleEntityManageService; } }
    public bool hasBattleEntityManageService { get { return battleEntityManageServiceEntity != null; } }

    /// <summary>
    /// Registers the service on a new entity; registering a second one without removing the first
    /// throws.
    /// </summary>
    public BattleEntity SetBattleEntityManageService(Battle.EntityManageService newInstance) {
        if (hasBattleEntityManageService) {
            throw new Entitas.EntitasException("Could not set BattleEntityManageService!\n" + this + " already has an entity with Battle.EntityManageServiceComponent!",
                "You should check if the context already has a battleEntityManageServiceEntity before setting it or use context.ReplaceBattleEntityManageService().");
        }
        var entity = CreateEntity();
        entity.AddBattleEntityManageService(newInstance);
        return entity;
    }

    /// <summary>
    /// Swaps in a new service instance, or registers it if none is present.
    /// </summary>
    public void ReplaceBattleEntityManageService(Battle.EntityManageService newInstance) {
        var entity = battleEntityManageServiceEntity;
        if (entity == null) {
            entity = SetBattleEntityManageService(newInstance);
        } else {
            entity.ReplaceBattleEntityManageService(newInstance);
        }
    }

    /// <summary>
    /// Destroys the entity holding the service; later reads through EntityManageService then throw.
    /// </summary>
    public void RemoveBattleEntityManageService() {
        battleEntityManageServiceEntity.Destroy();
    }

    /// <summary>
    /// Null unless the global skill effect flag is set.
    /// </summary>
    public BattleEntity battleGlobalSkillPlayingEffectEntity { get { return GetGroup(BattleMatcher.BattleGlobalSkillPlayingEffect).GetSingleEntity(); } }

    /// <summary>
    /// Toggle that creates the flag entity on true and destroys it on false; repeated identical
    /// assignments do nothing.
    /// </summary>
    public bool isBattleGlobalSkillPlayingEffect {
        get { return battleGlobalSkillPlayingEffectEntity != null; }
        set {
            var entity = battleGlobalSkillPlayingEffectEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleGlobalSkillPlayingEffect = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null unless the UI listener flag is set.
    /// </summary>
    public BattleEntity battleListenerUIEntity { get { return GetGroup(BattleMatcher.BattleListenerUI).GetSingleEntity(); } }

    /// <summary>
    /// Same toggle semantics as the other flags; clearing it destroys the entity.
    /// </summary>
    public bool isBattleListenerUI {
        get { return battleListenerUIEntity != null; }
        set {
            var entity = battleListenerUIEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleListenerUI = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Backs the LogicService shortcut property.
    /// </summary>
    public BattleEntity battleLogicServiceEntity { get { return GetGroup(BattleMatcher.BattleLogicService).GetSingleEntity(); } }
    /// <summary>
    /// Throws if the logic service has not been set.
    /// </summary>
    public Battle.LogicServiceComponent battleLogicService { get { return battleLogicServiceEntity.battleLogicService; } }
    public bool hasBattleLogicService { get { return battleLogicServiceEntity != null; } }

    /// <summary>
    /// Registers the logic service; throws if already registered.
    /// </summary>
    public BattleEntity SetBattleLogicService(Battle.LogicService newInstance) {
        if (hasBattleLogicService) {
            throw new Entitas.EntitasException("Could not set BattleLogicService!\n" + this + " already has an entity with Battle.LogicServiceComponent!",
                "You should check if the context already has a battleLogicServiceEntity before setting it or use context.ReplaceBattleLogicService().");
        }
        var entity = CreateEntity();
        entity.AddBattleLogicService(newInstance);
        return entity;
    }

    /// <summary>
    /// Replaces the registered logic service or registers it on first call.
    /// </summary>
    public void ReplaceBattleLogicService(Battle.LogicService newInstance) {
        var entity = battleLogicServiceEntity;
        if (entity == null) {
            entity = SetBattleLogicService(newInstance);
        } else {
            entity.ReplaceBattleLogicService(newInstance);
        }
    }

    /// <summary>
    /// Destroys the logic service entity; later LogicService reads throw.
    /// </summary>
    public void RemoveBattleLogicService() {
        battleLogicServiceEntity.Destroy();
    }

    /// <summary>
    /// Holds the name string that drop handling uses to choose its configuration.
    /// </summary>
    public BattleEntity battleNameEntity { get { return GetGroup(BattleMatcher.BattleName).GetSingleEntity(); } }
    /// <summary>
    /// Read by IsDropEffectOn only after hasBattleName is checked; direct reads elsewhere need the
    /// same check.
    /// </summary>
    public BattleNameComponent battleName { get { return battleNameEntity.battleName; } }
    public bool hasBattleName { get { return battleNameEntity != null; } }

    /// <summary>
    /// Creates the name entity; throws if a name is already set.
    /// </summary>
    public BattleEntity SetBattleName(string newValue) {
        if (hasBattleName) {
            throw new Entitas.EntitasException("Could not set BattleName!\n" + this + " already has an entity with BattleNameComponent!",
                "You should check if the context already has a battleNameEntity before setting it or use context.ReplaceBattleName().");
        }
        var entity = CreateEntity();
        entity.AddBattleName(newValue);
        return entity;
    }

    /// <summary>
    /// Renames the battle in place or sets the name if none exists.
    /// </summary>
    public void ReplaceBattleName(string newValue) {
        var entity = battleNameEntity;
        if (entity == null) {
            entity = SetBattleName(newValue);
        } else {
            entity.ReplaceBattleName(newValue);
        }
    }

    /// <summary>
    /// Destroys the name entity; IsDropEffectOn then returns false because hasBattleName is false.
    /// </summary>
    public void RemoveBattleName() {
        battleNameEntity.Destroy();
    }

    /// <summary>
    /// Backs the ObjLookup shortcut; note the component exposes Instance with a capital I.
    /// </summary>
    public BattleEntity battleObjectLookupServiceEntity { get { return GetGroup(BattleMatcher.BattleObjectLookupService).GetSingleEntity(); } }
    /// <summary>
    /// Throws when no lookup service is registered.
    /// </summary>
    public Battle.ObjectLookupServiceComponent battleObjectLookupService { get { return battleObjectLookupServiceEntity.battleObjectLookupService; } }
    public bool hasBattleObjectLookupService { get { return battleObjectLookupServiceEntity != null; } }

    /// <summary>
    /// Takes an EntityObjectLookup and stores it on a new entity; throws if one exists.
    /// </summary>
    public BattleEntity SetBattleObjectLookupService(EntityObjectLookup newInstance) {
        if (hasBattleObjectLookupService) {
            throw new Entitas.EntitasException("Could not set BattleObjectLookupService!\n" + this + " already has an entity with Battle.ObjectLookupServiceComponent!",
                "You should check if the context already has a battleObjectLookupServiceEntity before setting it or use context.ReplaceBattleObjectLookupService().");
        }
        var entity = CreateEntity();
        entity.AddBattleObjectLookupService(newInstance);
        return entity;
    }

    /// <summary>
    /// Replaces the lookup or registers it on first call.
    /// </summary>
    public void ReplaceBattleObjectLookupService(EntityObjectLookup newInstance) {
        var entity = battleObjectLookupServiceEntity;
        if (entity == null) {
            entity = SetBattleObjectLookupService(newInstance);
        } else {
            entity.ReplaceBattleObjectLookupService(newInstance);
        }
    }

    /// <summary>
    /// Destroys the lookup entity; ObjLookup reads then throw.
    /// </summary>
    public void RemoveBattleObjectLookupService() {
        battleObjectLookupServiceEntity.Destroy();
    }

    /// <summary>
    /// Singleton holding a set of integer ids.
    /// </summary>
    public BattleEntity battlePersevereTriggeredWorldUnitEidsEntity { get { return GetGroup(BattleMatcher.BattlePersevereTriggeredWorldUnitEids).GetSingleEntity(); } }
    /// <summary>
    /// Requires hasBattlePersevereTriggeredWorldUnitEids to be true before reading.
    /// </summary>
    public Battle.PersevereTriggeredWorldUnitEids battlePersevereTriggeredWorldUnitEids { get { return battlePersevereTriggeredWorldUnitEidsEntity.battlePersevereTriggeredWorldUnitEids; } }
    public bool hasBattlePersevereTriggeredWorldUnitEids { get { return battlePersevereTriggeredWorldUnitEidsEntity != null; } }

    /// <summary>
    /// Stores the given set on a new entity; throws if the singleton already exists.
    /// </summary>
    public BattleEntity SetBattlePersevereTriggeredWorldUnitEids(HashSet<int> newEids) {
        if (hasBattlePersevereTriggeredWorldUnitEids) {
            throw new Entitas.EntitasException("Could not set BattlePersevereTriggeredWorldUnitEids!\n" + this + " already has an entity with Battle.PersevereTriggeredWorldUnitEids!",
                "You should check if the context already has a battlePersevereTriggeredWorldUnitEidsEntity before setting it or use context.ReplaceBattlePersevereTriggeredWorldUnitEids().");
        }
        var entity = CreateEntity();
        entity.AddBattlePersevereTriggeredWorldUnitEids(newEids);
        return entity;
    }

    /// <summary>
    /// Puts the given set on the existing entity, or creates the entity if absent.
    /// </summary>
    public void ReplaceBattlePersevereTriggeredWorldUnitEids(HashSet<int> newEids) {
        var entity = battlePersevereTriggeredWorldUnitEidsEntity;
        if (entity == null) {
            entity = SetBattlePersevereTriggeredWorldUnitEids(newEids);
        } else {
            entity.ReplaceBattlePersevereTriggeredWorldUnitEids(newEids);
        }
    }

    /// <summary>
    /// Destroys the entity along with its id set.
    /// </summary>
    public void RemoveBattlePersevereTriggeredWorldUnitEids() {
        battlePersevereTriggeredWorldUnitEidsEntity.Destroy();
    }

    /// <summary>
    /// Null unless the reset command flag is set.
    /// </summary>
    public BattleEntity battleResetCmdEntity { get { return GetGroup(BattleMatcher.BattleResetCmd).GetSingleEntity(); } }

    /// <summary>
    /// Setting true creates one command entity; setting false destroys it, and repeats change
    /// nothing.
    /// </summary>
    public bool isBattleResetCmd {
        get { return battleResetCmdEntity != null; }
        set {
            var entity = battleResetCmdEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleResetCmd = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null unless this test flag is set.
    /// </summary>
    public BattleEntity battleTestConfigSuppressBattleViewDamageNumEntity { get { return GetGroup(BattleMatcher.BattleTestConfigSuppressBattleViewDamageNum).GetSingleEntity(); } }

    /// <summary>
    /// Standard flag toggle; clearing it destroys the entity.
    /// </summary>
    public bool isBattleTestConfigSuppressBattleViewDamageNum {
        get { return battleTestConfigSuppressBattleViewDamageNumEntity != null; }
        set {
            var entity = battleTestConfigSuppressBattleViewDamageNumEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleTestConfigSuppressBattleViewDamageNum = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null unless this test flag is set.
    /// </summary>
    public BattleEntity battleTestFreezeDodgeEntity { get { return GetGroup(BattleMatcher.BattleTestFreezeDodge).GetSingleEntity(); } }

    /// <summary>
    /// Standard flag toggle; one entity at most.
    /// </summary>
    public bool isBattleTestFreezeDodge {
        get { return battleTestFreezeDodgeEntity != null; }
        set {
            var entity = battleTestFreezeDodgeEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleTestFreezeDodge = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Null unless this test flag is set.
    /// </summary>
    public BattleEntity battleTestFreezeSkillCooltimeEntity { get { return GetGroup(BattleMatcher.BattleTestFreezeSkillCooltime).GetSingleEntity(); } }

    /// <summary>
    /// Standard flag toggle; one entity at most.
    /// </summary>
    public bool isBattleTestFreezeSkillCooltime {
        get { return battleTestFreezeSkillCooltimeEntity != null; }
        set {
            var entity = battleTestFreezeSkillCooltimeEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBattleTestFreezeSkillCooltime = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Singleton holding three int-keyed dictionaries (HP, skill cooltime, active effect stash
    /// data) that are always set and replaced together.
    /// </summary>
    public BattleEntity battleUnitStatStashEntity { get { return GetGroup(BattleMatcher.BattleUnitStatStash).GetSingleEntity(); } }
    /// <summary>
    /// Requires hasBattleUnitStatStash to be true before reading.
    /// </summary>
    public Battle.UnitStatStashComponent battleUnitStatStash { get { return battleUnitStatStashEntity.battleUnitStatStash; } }
    public bool hasBattleUnitStatStash { get { return battleUnitStatStashEntity != null; } }

    /// <summary>
    /// Creates the stash entity with all three dictionaries; throws if a stash already exists.
    /// </summary>
    public BattleEntity SetBattleUnitStatStash(Dictionary<int, ObscuredLong> newDicHP, Dictionary<int, ObscuredFloat> newDicSkillCooltime, Dictionary<int, List<Battle.AEStashData>> newDicActiveEffect) {
        if (hasBattleUnitStatStash) {
            throw new Entitas.EntitasException("Could not set BattleUnitStatStash!\n" + this + " already has an entity with Battle.UnitStatStashComponent!",
                "You should check if the context already has a battleUnitStatStashEntity before setting it or use context.ReplaceBattleUnitStatStash().");
        }
        var entity = CreateEntity();
        entity.AddBattleUnitStatStash(newDicHP, newDicSkillCooltime, newDicActiveEffect);
        return entity;
    }

    /// <summary>
    /// Replaces all three dictionaries at once, or creates the stash if absent; none can be updated
    /// alone through this method.
    /// </summary>
    public void ReplaceBattleUnitStatStash(Dictionary<int, ObscuredLong> newDicHP, Dictionary<int, ObscuredFloat> newDicSkillCooltime, Dictionary<int, List<Battle.AEStashData>> newDicActiveEffect) {
        var entity = battleUnitStatStashEntity;
        if (entity == null) {
            entity = SetBattleUnitStatStash(newDicHP, newDicSkillCooltime, newDicActiveEffect);
        } else {
            entity.ReplaceBattleUnitStatStash(newDicHP, newDicSkillCooltime, newDicActiveEffect);
        }
    }

    /// <summary>
    /// Destroys the stash entity together with all three dictionaries.
    /// </summary>
    public void RemoveBattleUnitStatStash() {
        battleUnitStatStashEntity.Destroy();
    }

    /// <summary>
    /// Integer step read by GetBattleDropEffectSO to pick a drop variant for "IncidentGoldBattle".
    /// </summary>
    public BattleEntity battleViewIncidentGoldHPStepEntity { get { return GetGroup(BattleMatcher.BattleViewIncidentGoldHPStep).GetSingleEntity(); } }
    /// <summary>
    /// Throws when absent, which also makes GetBattleDropEffectSO throw for that battle.
    /// </summary>
    public IncidentGoldHPStepComponent battleViewIncidentGoldHPStep { get { return battleViewIncidentGoldHPStepEntity.battleViewIncidentGoldHPStep; } }
    public bool hasBattleViewIncidentGoldHPStep { get { return battleViewIncidentGoldHPStepEntity != null; } }

    /// <summary>
    /// Creates the step entity; throws if one already exists.
    /// </summary>
    public BattleEntity SetBattleViewIncidentGoldHPStep(int newValue) {
        if (hasBattleViewIncidentGoldHPStep) {
            throw new Entitas.EntitasException("Could not set BattleViewIncidentGoldHPStep!\n" + this + " already has an entity with Battle.View.IncidentGoldHPStepComponent!",
                "You should check if the context already has a battleViewIncidentGoldHPStepEntity before setting it or use context.ReplaceBattleViewIncidentGoldHPStep().");
        }
        var entity = CreateEntity();
        entity.AddBattleViewIncidentGoldHPStep(newValue);
        return entity;
    }

    /// <summary>
    /// Updates the step in place, or creates it on first call.
    /// </summary>
    public void ReplaceBattleViewIncidentGoldHPStep(int newValue) {
        var entity = battleViewIncidentGoldHPStepEntity;
        if (entity == null) {
            entity = SetBattleViewIncidentGoldHPStep(newValue);
        } else {
            entity.ReplaceBattleViewIncidentGoldHPStep(newValue);
        }
    }

    /// <summary>
    /// Destroys the step entity; for "IncidentGoldBattle" drop lookups then throw.
    /// </summary>
    public void RemoveBattleViewIncidentGoldHPStep() {
        battleViewIncidentGoldHPStepEntity.Destroy();
    }

    /// <summary>
    /// Null unless the deactivation flag is set.
    /// </summary>
    public BattleEntity readyToDeactivateEntity { get { return GetGroup(BattleMatcher.ReadyToDeactivate).GetSingleEntity(); } }

    /// <summary>
    /// Standard flag toggle; clearing it destroys the flag entity.
    /// </summary>
    public bool isReadyToDeactivate {
        get { return readyToDeactivateEntity != null; }
        set {
            var entity = readyToDeactivateEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isReadyToDeactivate = true;
                } else {
                   entity.Destroy();
                }
            }
        }
    }
}
