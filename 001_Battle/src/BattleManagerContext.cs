/*
 * Keeps battle-manager state as unique components and flags on entities of an Entitas context, and
 * does the bookkeeping around starting and finishing an entry battle. Each value component gets an
 * entity lookup, a value shortcut, a has-check and Set/Replace/Remove; each flag gets a bool
 * property that creates or destroys its entity. BattleStart writes the chosen battle's room and
 * entry data here, hooks a listener onto the "IdleBattle" context, logs the start and moves the
 * idle battle from Winning to Loading. BattleFinish stores the server response and, on success,
 * logs results from this context's name, time-limit and wave components.
 */
using System;

/// <summary>
/// Sealed context whose entities are BattleManagerEntity instances made by the factory lambda
/// passed to the base; each entity is paired with Entitas's SafeAERC reference counter, which
/// checks owners on retain and release.
/// </summary>
public sealed class BattleManagerContext : Entitas.Context<BattleManagerEntity> {

    /// <summary>
    /// Context for one battle manager, named by battleName. Several of these exist side by side;
    /// BattleStart, for example, reaches the one named "IdleBattle". The 94 is the component count
    /// and 0 the starting creation index; both must match BattleManagerComponentsLookup.
    /// </summary>
    public BattleManagerContext(string battleName)
        : base(
            94,
            0,
            new Entitas.ContextInfo(
                battleName,
                BattleManagerComponentsLookup.componentNames,
                BattleManagerComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new BattleManagerEntity()
        ) {
    }

    /// <summary>
    /// Parameterless form: the context name is fixed to "BattleManager" and the component count is
    /// read from BattleManagerComponentsLookup.TotalComponents rather than written as a literal;
    /// the name and type tables are the same ones the named constructor uses.
    /// </summary>
    public BattleManagerContext()
        : base(
            BattleManagerComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "BattleManager",
                BattleManagerComponentsLookup.componentNames,
                BattleManagerComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new BattleManagerEntity()
        ) {
    }

    /// <summary>
    /// Lookup for the entity holding BattleName. GetGroup hands back the context's cached group for
    /// this matcher, and GetSingleEntity returns null when no entity matches and throws when more
    /// than one does, which is why the Set method below refuses to add a second one.
    /// </summary>
    public BattleManagerEntity battleNameEntity { get { return GetGroup(BattleManagerMatcher.BattleName).GetSingleEntity(); } }
    /// <summary>
    /// Shortcut that dereferences battleNameEntity without a null check: reading it before
    /// SetBattleName, or after RemoveBattleName, throws NullReferenceException, so test
    /// hasBattleName first. BattleFinish reads its Value to pick the battle context and the log
    /// branch.
    /// </summary>
    public BattleNameComponent battleName { get { return battleNameEntity.battleName; } }
    /// <summary>
    /// True exactly when one entity carries BattleName; it never counts beyond one because
    /// GetSingleEntity throws first.
    /// </summary>
    public bool hasBattleName { get { return battleNameEntity != null; } }

    /// <summary>
    /// Creates a new entity holding only BattleName and returns it, so a caller can attach further
    /// components to that same entity.
    /// </summary>
    public BattleManagerEntity SetBattleName(string newValue) {
        // Refuses a second BattleName entity; if one were added, every later battleNameEntity read
        // would throw from GetSingleEntity, breaking the has-check, the value shortcut and Replace
        // together.
        if (hasBattleName) {
            throw new Entitas.EntitasException("Could not set BattleName!\n" + this + " already has an entity with BattleNameComponent!",
                "You should check if the context already has a battleNameEntity before setting it or use context.ReplaceBattleName().");
        }
        var entity = CreateEntity();
        entity.AddBattleName(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert: with no entity it goes through SetBattleName; with one it replaces the component on
    /// that entity, which keeps the entity's identity and any other components it carries.
    /// </summary>
    public void ReplaceBattleName(string newValue) {
        var entity = battleNameEntity;
        if (entity == null) {
            // Only reached when the lookup found nothing, so Set's duplicate check cannot throw on
            // this path.
            entity = SetBattleName(newValue);
        } else {
            entity.ReplaceBattleName(newValue);
        }
    }

    /// <summary>
    /// Destroys the whole entity, not just the component, so any other component placed on it by a
    /// caller of SetBattleName is lost as well. With no entity the lookup is null and this throws
    /// NullReferenceException.
    /// </summary>
    public void RemoveBattleName() {
        battleNameEntity.Destroy();
    }

    /// <summary>
    /// Same single-entity pattern for the AI team list, a List of GameEnums.TeamType values; the
    /// entity accessor returns null when unset, while the btlMgrAITeamList shortcut below throws.
    /// </summary>
    public BattleManagerEntity btlMgrAITeamListEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrAITeamList).GetSingleEntity(); } }
    public BtlMgr.AI.TeamListComponent btlMgrAITeamList { get { return btlMgrAITeamListEntity.btlMgrAITeamList; } }
    public bool hasBtlMgrAITeamList { get { return btlMgrAITeamListEntity != null; } }

    /// <summary>
    /// Throws EntitasException if a team list is already set; otherwise returns the new entity
    /// carrying only the list.
    /// </summary>
    public BattleManagerEntity SetBtlMgrAITeamList(System.Collections.Generic.List<GameEnums.TeamType> newList) {
        if (hasBtlMgrAITeamList) {
            throw new Entitas.EntitasException("Could not set BtlMgrAITeamList!\n" + this + " already has an entity with BtlMgr.AI.TeamListComponent!",
                "You should check if the context already has a btlMgrAITeamListEntity before setting it or use context.ReplaceBtlMgrAITeamList().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrAITeamList(newList);
        return entity;
    }

    /// <summary>
    /// Passes the list reference on to the existing entity's Replace, or creates the entity through
    /// Set when none exists; no null or emptiness check is made here.
    /// </summary>
    public void ReplaceBtlMgrAITeamList(System.Collections.Generic.List<GameEnums.TeamType> newList) {
        var entity = btlMgrAITeamListEntity;
        if (entity == null) {
            entity = SetBtlMgrAITeamList(newList);
        } else {
            entity.ReplaceBtlMgrAITeamList(newList);
        }
    }

    /// <summary>
    /// Destroys the team-list entity with everything on it; throws NullReferenceException if none
    /// is set.
    /// </summary>
    public void RemoveBtlMgrAITeamList() {
        btlMgrAITeamListEntity.Destroy();
    }

    /// <summary>
    /// Arena info held as three strings: battle ID, open ID and the value named OthPlGaUID; none is
    /// checked here, so null or empty strings pass straight through to the entity.
    /// </summary>
    public BattleManagerEntity btlMgrArenaInfoEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrArenaInfo).GetSingleEntity(); } }
    public BtlMgr.ArenaInfoComponent btlMgrArenaInfo { get { return btlMgrArenaInfoEntity.btlMgrArenaInfo; } }
    public bool hasBtlMgrArenaInfo { get { return btlMgrArenaInfoEntity != null; } }

    /// <summary>
    /// Argument order must match AddBtlMgrArenaInfo: battle ID, open ID, then newOthPlGaUID; all
    /// three are strings, so swapped arguments compile silently.
    /// </summary>
    public BattleManagerEntity SetBtlMgrArenaInfo(string newBattleID, string newOpenID, string newOthPlGaUID) {
        if (hasBtlMgrArenaInfo) {
            throw new Entitas.EntitasException("Could not set BtlMgrArenaInfo!\n" + this + " already has an entity with BtlMgr.ArenaInfoComponent!",
                "You should check if the context already has a btlMgrArenaInfoEntity before setting it or use context.ReplaceBtlMgrArenaInfo().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrArenaInfo(newBattleID, newOpenID, newOthPlGaUID);
        return entity;
    }

    /// <summary>
    /// Upsert for arena info: an existing entity gets its component replaced, otherwise Set creates
    /// one.
    /// </summary>
    public void ReplaceBtlMgrArenaInfo(string newBattleID, string newOpenID, string newOthPlGaUID) {
        var entity = btlMgrArenaInfoEntity;
        if (entity == null) {
            entity = SetBtlMgrArenaInfo(newBattleID, newOpenID, newOthPlGaUID);
        } else {
            entity.ReplaceBtlMgrArenaInfo(newBattleID, newOpenID, newOthPlGaUID);
        }
    }

    public void RemoveBtlMgrArenaInfo() {
        btlMgrArenaInfoEntity.Destroy();
    }

    /// <summary>
    /// Background ID stored as a plain string under the usual single-entity rule; use Replace when
    /// the background may already be set, since Set throws then.
    /// </summary>
    public BattleManagerEntity btlMgrBackgroundIDEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrBackgroundID).GetSingleEntity(); } }
    public BtlMgr.BackgroundIDComponent btlMgrBackgroundID { get { return btlMgrBackgroundIDEntity.btlMgrBackgroundID; } }
    public bool hasBtlMgrBackgroundID { get { return btlMgrBackgroundIDEntity != null; } }

    public BattleManagerEntity SetBtlMgrBackgroundID(string newValue) {
        if (hasBtlMgrBackgroundID) {
            throw new Entitas.EntitasException("Could not set BtlMgrBackgroundID!\n" + this + " already has an entity with BtlMgr.BackgroundIDComponent!",
                "You should check if the context already has a btlMgrBackgroundIDEntity before setting it or use context.ReplaceBtlMgrBackgroundID().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrBackgroundID(newValue);
        return entity;
    }

    /// <summary>
    /// Replacing keeps the same entity, so code holding btlMgrBackgroundIDEntity still points at
    /// the current holder.
    /// </summary>
    public void ReplaceBtlMgrBackgroundID(string newValue) {
        var entity = btlMgrBackgroundIDEntity;
        if (entity == null) {
            entity = SetBtlMgrBackgroundID(newValue);
        } else {
            entity.ReplaceBtlMgrBackgroundID(newValue);
        }
    }

    public void RemoveBtlMgrBackgroundID() {
        btlMgrBackgroundIDEntity.Destroy();
    }

    /// <summary>
    /// Debug setting kept as an int mode; the value is passed through unchanged with no range
    /// check, so any int is accepted.
    /// </summary>
    public BattleManagerEntity btlMgrDebugNoDieByDamageEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrDebugNoDieByDamage).GetSingleEntity(); } }
    public BtlMgr.Debug.NoDieByDamageComponent btlMgrDebugNoDieByDamage { get { return btlMgrDebugNoDieByDamageEntity.btlMgrDebugNoDieByDamage; } }
    public bool hasBtlMgrDebugNoDieByDamage { get { return btlMgrDebugNoDieByDamageEntity != null; } }

    public BattleManagerEntity SetBtlMgrDebugNoDieByDamage(int newMode) {
        if (hasBtlMgrDebugNoDieByDamage) {
            throw new Entitas.EntitasException("Could not set BtlMgrDebugNoDieByDamage!\n" + this + " already has an entity with BtlMgr.Debug.NoDieByDamageComponent!",
                "You should check if the context already has a btlMgrDebugNoDieByDamageEntity before setting it or use context.ReplaceBtlMgrDebugNoDieByDamage().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrDebugNoDieByDamage(newMode);
        return entity;
    }

    /// <summary>
    /// Changes the mode in place when the entity exists, otherwise creates it; callers toggling the
    /// mode repeatedly should use this rather than Set.
    /// </summary>
    public void ReplaceBtlMgrDebugNoDieByDamage(int newMode) {
        var entity = btlMgrDebugNoDieByDamageEntity;
        if (entity == null) {
            entity = SetBtlMgrDebugNoDieByDamage(newMode);
        } else {
            entity.ReplaceBtlMgrDebugNoDieByDamage(newMode);
        }
    }

    public void RemoveBtlMgrDebugNoDieByDamage() {
        btlMgrDebugNoDieByDamageEntity.Destroy();
    }

    /// <summary>
    /// Flag components carry no data: presence of the flagged entity is the whole value, and this
    /// lookup returns null when the flag is off.
    /// </summary>
    public BattleManagerEntity btlMgrDebugSuppressDamageLogEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrDebugSuppressDamageLog).GetSingleEntity(); } }

    /// <summary>
    /// Getter reports whether the flagged entity exists. Setter only acts on a change of state:
    /// true with no entity creates one, false with one destroys it, and setting the current value
    /// does nothing, so repeated true never adds a second flagged entity.
    /// </summary>
    public bool isBtlMgrDebugSuppressDamageLog {
        get { return btlMgrDebugSuppressDamageLogEntity != null; }
        set {
            var entity = btlMgrDebugSuppressDamageLogEntity;
            // The comparison is true only when the requested state differs from the current one,
            // e.g. value true with no entity, or value false with one.
            if (value != (entity != null)) {
                if (value) {
                    // Makes a new entity just for the flag instead of flagging an existing entity,
                    // so the flag never shares an entity created by this setter.
                    CreateEntity().isBtlMgrDebugSuppressDamageLog = true;
                } else {
                    // Clearing destroys the entity that holds the flag, including any other
                    // components that callers added to it.
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Delta time kept as two floats, newValue and newUntouchedValue, written as given with no
    /// clamping; zero or negative values are not rejected here.
    /// </summary>
    public BattleManagerEntity btlMgrDeltaTimeEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrDeltaTime).GetSingleEntity(); } }
    public BtlMgr.DeltaTimeComponent btlMgrDeltaTime { get { return btlMgrDeltaTimeEntity.btlMgrDeltaTime; } }
    public bool hasBtlMgrDeltaTime { get { return btlMgrDeltaTimeEntity != null; } }

    /// <summary>
    /// Argument order is value first, untouched value second; both are float, so a swap is not
    /// caught by the compiler.
    /// </summary>
    public BattleManagerEntity SetBtlMgrDeltaTime(float newValue, float newUntouchedValue) {
        if (hasBtlMgrDeltaTime) {
            throw new Entitas.EntitasException("Could not set BtlMgrDeltaTime!\n" + this + " already has an entity with BtlMgr.DeltaTimeComponent!",
                "You should check if the context already has a btlMgrDeltaTimeEntity before setting it or use context.ReplaceBtlMgrDeltaTime().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrDeltaTime(newValue, newUntouchedValue);
        return entity;
    }

    /// <summary>
    /// Per-update writes belong here: after the first call the same entity is reused and only its
    /// component is replaced.
    /// </summary>
    public void ReplaceBtlMgrDeltaTime(float newValue, float newUntouchedValue) {
        var entity = btlMgrDeltaTimeEntity;
        if (entity == null) {
            entity = SetBtlMgrDeltaTime(newValue, newUntouchedValue);
        } else {
            entity.ReplaceBtlMgrDeltaTime(newValue, newUntouchedValue);
        }
    }

    public void RemoveBtlMgrDeltaTime() {
        btlMgrDeltaTimeEntity.Destroy();
    }

    /// <summary>
    /// Flag with the same create-or-destroy behaviour as isBtlMgrDebugSuppressDamageLog above; its
    /// entity lookup returns null when unset.
    /// </summary>
    public BattleManagerEntity btlMgrEclipseAutoClearEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrEclipseAutoClear).GetSingleEntity(); } }

    public bool isBtlMgrEclipseAutoClear {
        get { return btlMgrEclipseAutoClearEntity != null; }
        set {
            var entity = btlMgrEclipseAutoClearEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrEclipseAutoClear = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public BattleManagerEntity btlMgrEntryBattleCompletelyFinishedAtUIEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrEntryBattleCompletelyFinishedAtUI).GetSingleEntity(); } }

    /// <summary>
    /// Setting this flag false destroys its entity outright rather than removing a component from a
    /// shared entity.
    /// </summary>
    public bool isBtlMgrEntryBattleCompletelyFinishedAtUI {
        get { return btlMgrEntryBattleCompletelyFinishedAtUIEntity != null; }
        set {
            var entity = btlMgrEntryBattleCompletelyFinishedAtUIEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrEntryBattleCompletelyFinishedAtUI = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Holds the API command string and the FuncResBase response from the last BattleFinish call;
    /// BattleFinish writes it before checking IsOK, so failed responses are stored too.
    /// </summary>
    public BattleManagerEntity btlMgrEntryBattleFinishedResEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrEntryBattleFinishedRes).GetSingleEntity(); } }
    public BtlMgr.EntryBattleFinishedResComponent btlMgrEntryBattleFinishedRes { get { return btlMgrEntryBattleFinishedResEntity.btlMgrEntryBattleFinishedRes; } }
    public bool hasBtlMgrEntryBattleFinishedRes { get { return btlMgrEntryBattleFinishedResEntity != null; } }

    /// <summary>
    /// Set form throws if a result is already stored; BattleFinish avoids that by calling Replace.
    /// </summary>
    public BattleManagerEntity SetBtlMgrEntryBattleFinishedRes(string newApiCmd, FF.FuncResBase newRes) {
        if (hasBtlMgrEntryBattleFinishedRes) {
            throw new Entitas.EntitasException("Could not set BtlMgrEntryBattleFinishedRes!\n" + this + " already has an entity with BtlMgr.EntryBattleFinishedResComponent!",
                "You should check if the context already has a btlMgrEntryBattleFinishedResEntity before setting it or use context.ReplaceBtlMgrEntryBattleFinishedRes().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrEntryBattleFinishedRes(newApiCmd, newRes);
        return entity;
    }

    /// <summary>
    /// BattleFinish uses this upsert, so a second finish in the same context overwrites the earlier
    /// command and response instead of throwing.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleFinishedRes(string newApiCmd, FF.FuncResBase newRes) {
        var entity = btlMgrEntryBattleFinishedResEntity;
        if (entity == null) {
            entity = SetBtlMgrEntryBattleFinishedRes(newApiCmd, newRes);
        } else {
            entity.ReplaceBtlMgrEntryBattleFinishedRes(newApiCmd, newRes);
        }
    }

    public void RemoveBtlMgrEntryBattleFinishedRes() {
        btlMgrEntryBattleFinishedResEntity.Destroy();
    }

    /// <summary>
    /// Entry battle ID kept as a CodeStage ObscuredString; the shortcut below throws
    /// NullReferenceException when the entity is missing.
    /// </summary>
    public BattleManagerEntity btlMgrEntryBattleIDEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrEntryBattleID).GetSingleEntity(); } }
    public BtlMgr.EntryBattleIDComponent btlMgrEntryBattleID { get { return btlMgrEntryBattleIDEntity.btlMgrEntryBattleID; } }
    public bool hasBtlMgrEntryBattleID { get { return btlMgrEntryBattleIDEntity != null; } }

    public BattleManagerEntity SetBtlMgrEntryBattleID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue) {
        if (hasBtlMgrEntryBattleID) {
            throw new Entitas.EntitasException("Could not set BtlMgrEntryBattleID!\n" + this + " already has an entity with BtlMgr.EntryBattleIDComponent!",
                "You should check if the context already has a btlMgrEntryBattleIDEntity before setting it or use context.ReplaceBtlMgrEntryBattleID().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrEntryBattleID(newValue);
        return entity;
    }

    /// <summary>
    /// Upsert for the entry battle ID; a second call replaces the stored ID rather than throwing.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleID(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newValue) {
        var entity = btlMgrEntryBattleIDEntity;
        if (entity == null) {
            entity = SetBtlMgrEntryBattleID(newValue);
        } else {
            entity.ReplaceBtlMgrEntryBattleID(newValue);
        }
    }

    public void RemoveBtlMgrEntryBattleID() {
        btlMgrEntryBattleIDEntity.Destroy();
    }

    /// <summary>
    /// Entry opera info: an open ID and a cost number. BattleStart writes it for the incident,
    /// clash, assault, eclipse and nightmare paths, always with cost -1, taking the open ID from
    /// its parameter or from the server response depending on the battle.
    /// </summary>
    public BattleManagerEntity btlMgrEntryBattleOperaInfoEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrEntryBattleOperaInfo).GetSingleEntity(); } }
    public BtlMgr.EntryBattleOperaInfoComponent btlMgrEntryBattleOperaInfo { get { return btlMgrEntryBattleOperaInfoEntity.btlMgrEntryBattleOperaInfo; } }
    public bool hasBtlMgrEntryBattleOperaInfo { get { return btlMgrEntryBattleOperaInfoEntity != null; } }

    public BattleManagerEntity SetBtlMgrEntryBattleOperaInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newOpenID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCostNo) {
        if (hasBtlMgrEntryBattleOperaInfo) {
            throw new Entitas.EntitasException("Could not set BtlMgrEntryBattleOperaInfo!\n" + this + " already has an entity with BtlMgr.EntryBattleOperaInfoComponent!",
                "You should check if the context already has a btlMgrEntryBattleOperaInfoEntity before setting it or use context.ReplaceBtlMgrEntryBattleOperaInfo().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrEntryBattleOperaInfo(newOpenID, newCostNo);
        return entity;
    }

    /// <summary>
    /// BattleStart calls this rather than Set, so starting a second battle in the same context
    /// overwrites the earlier open ID and cost.
    /// </summary>
    public void ReplaceBtlMgrEntryBattleOperaInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newOpenID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newCostNo) {
        var entity = btlMgrEntryBattleOperaInfoEntity;
        if (entity == null) {
            entity = SetBtlMgrEntryBattleOperaInfo(newOpenID, newCostNo);
        } else {
            entity.ReplaceBtlMgrEntryBattleOperaInfo(newOpenID, newCostNo);
        }
    }

    public void RemoveBtlMgrEntryBattleOperaInfo() {
        btlMgrEntryBattleOperaInfoEntity.Destroy();
    }

    /// <summary>
    /// Single counter held as ObscuredInt; there is no increment helper, so callers read the
    /// current value and write the new one back with Replace.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDefClearedGroupCountEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDefClearedGroupCount).GetSingleEntity(); } }
    public BtlMgr.IncidentDefClearedGroupCountComponent btlMgrIncidentDefClearedGroupCount { get { return btlMgrIncidentDefClearedGroupCountEntity.btlMgrIncidentDefClearedGroupCount; } }
    public bool hasBtlMgrIncidentDefClearedGroupCount { get { return btlMgrIncidentDefClearedGroupCountEntity != null; } }

    public BattleManagerEntity SetBtlMgrIncidentDefClearedGroupCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        if (hasBtlMgrIncidentDefClearedGroupCount) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentDefClearedGroupCount!\n" + this + " already has an entity with BtlMgr.IncidentDefClearedGroupCountComponent!",
                "You should check if the context already has a btlMgrIncidentDefClearedGroupCountEntity before setting it or use context.ReplaceBtlMgrIncidentDefClearedGroupCount().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentDefClearedGroupCount(newValue);
        return entity;
    }

    /// <summary>
    /// Replaces the count on the existing entity, or creates it on first write.
    /// </summary>
    public void ReplaceBtlMgrIncidentDefClearedGroupCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var entity = btlMgrIncidentDefClearedGroupCountEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentDefClearedGroupCount(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentDefClearedGroupCount(newValue);
        }
    }

    public void RemoveBtlMgrIncidentDefClearedGroupCount() {
        btlMgrIncidentDefClearedGroupCountEntity.Destroy();
    }

    /// <summary>
    /// Current group index kept as ObscuredInt; the code here neither checks its range nor ties it
    /// to the cleared-group count above.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDefCurrentGroupIndexEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDefCurrentGroupIndex).GetSingleEntity(); } }
    public BtlMgr.IncidentDefCurrentGroupIndexComponent btlMgrIncidentDefCurrentGroupIndex { get { return btlMgrIncidentDefCurrentGroupIndexEntity.btlMgrIncidentDefCurrentGroupIndex; } }
    public bool hasBtlMgrIncidentDefCurrentGroupIndex { get { return btlMgrIncidentDefCurrentGroupIndexEntity != null; } }

    public BattleManagerEntity SetBtlMgrIncidentDefCurrentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        if (hasBtlMgrIncidentDefCurrentGroupIndex) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentDefCurrentGroupIndex!\n" + this + " already has an entity with BtlMgr.IncidentDefCurrentGroupIndexComponent!",
                "You should check if the context already has a btlMgrIncidentDefCurrentGroupIndexEntity before setting it or use context.ReplaceBtlMgrIncidentDefCurrentGroupIndex().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentDefCurrentGroupIndex(newValue);
        return entity;
    }

    public void ReplaceBtlMgrIncidentDefCurrentGroupIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var entity = btlMgrIncidentDefCurrentGroupIndexEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentDefCurrentGroupIndex(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentDefCurrentGroupIndex(newValue);
        }
    }

    public void RemoveBtlMgrIncidentDefCurrentGroupIndex() {
        btlMgrIncidentDefCurrentGroupIndexEntity.Destroy();
    }

    /// <summary>
    /// Per-group extra-time values held as a List of ObscuredFloat; the list goes to the entity as
    /// passed, with no length check against any group count.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDefGroupExtraTimeStatusEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDefGroupExtraTimeStatus).GetSingleEntity(); } }
    public BtlMgr.IncidentDefGroupExtraTimeStatusComponent btlMgrIncidentDefGroupExtraTimeStatus { get { return btlMgrIncidentDefGroupExtraTimeStatusEntity.btlMgrIncidentDefGroupExtraTimeStatus; } }
    public bool hasBtlMgrIncidentDefGroupExtraTimeStatus { get { return btlMgrIncidentDefGroupExtraTimeStatusEntity != null; } }

    public BattleManagerEntity SetBtlMgrIncidentDefGroupExtraTimeStatus(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newValue) {
        if (hasBtlMgrIncidentDefGroupExtraTimeStatus) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentDefGroupExtraTimeStatus!\n" + this + " already has an entity with BtlMgr.IncidentDefGroupExtraTimeStatusComponent!",
                "You should check if the context already has a btlMgrIncidentDefGroupExtraTimeStatusEntity before setting it or use context.ReplaceBtlMgrIncidentDefGroupExtraTimeStatus().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentDefGroupExtraTimeStatus(newValue);
        return entity;
    }

    public void ReplaceBtlMgrIncidentDefGroupExtraTimeStatus(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> newValue) {
        var entity = btlMgrIncidentDefGroupExtraTimeStatusEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentDefGroupExtraTimeStatus(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentDefGroupExtraTimeStatus(newValue);
        }
    }

    public void RemoveBtlMgrIncidentDefGroupExtraTimeStatus() {
        btlMgrIncidentDefGroupExtraTimeStatusEntity.Destroy();
    }

    /// <summary>
    /// Per-group remaining unit counts held as a List of ObscuredInt; like the extra-time list it
    /// is passed on as given, empty or not.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDefGroupIndexUnitLeftCountEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDefGroupIndexUnitLeftCount).GetSingleEntity(); } }
    public BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent btlMgrIncidentDefGroupIndexUnitLeftCount { get { return btlMgrIncidentDefGroupIndexUnitLeftCountEntity.btlMgrIncidentDefGroupIndexUnitLeftCount; } }
    public bool hasBtlMgrIncidentDefGroupIndexUnitLeftCount { get { return btlMgrIncidentDefGroupIndexUnitLeftCountEntity != null; } }

    public BattleManagerEntity SetBtlMgrIncidentDefGroupIndexUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        if (hasBtlMgrIncidentDefGroupIndexUnitLeftCount) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentDefGroupIndexUnitLeftCount!\n" + this + " already has an entity with BtlMgr.IncidentDefGroupIndexUnitLeftCountComponent!",
                "You should check if the context already has a btlMgrIncidentDefGroupIndexUnitLeftCountEntity before setting it or use context.ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentDefGroupIndexUnitLeftCount(newValue);
        return entity;
    }

    public void ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var entity = btlMgrIncidentDefGroupIndexUnitLeftCountEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentDefGroupIndexUnitLeftCount(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentDefGroupIndexUnitLeftCount(newValue);
        }
    }

    public void RemoveBtlMgrIncidentDefGroupIndexUnitLeftCount() {
        btlMgrIncidentDefGroupIndexUnitLeftCountEntity.Destroy();
    }

    /// <summary>
    /// Flag entity for the portal-destroyed state; like the other flags it exists only while the
    /// flag is set.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDefPortalDestroyedEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDefPortalDestroyed).GetSingleEntity(); } }

    public bool isBtlMgrIncidentDefPortalDestroyed {
        get { return btlMgrIncidentDefPortalDestroyedEntity != null; }
        set {
            var entity = btlMgrIncidentDefPortalDestroyedEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrIncidentDefPortalDestroyed = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Accumulator stored as ObscuredLong, giving 64-bit range for a running total; each update is
    /// a full Replace of the value.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentDpsAccumEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentDpsAccum).GetSingleEntity(); } }
    public BtlMgr.IncidentDpsAccumComponent btlMgrIncidentDpsAccum { get { return btlMgrIncidentDpsAccumEntity.btlMgrIncidentDpsAccum; } }
    public bool hasBtlMgrIncidentDpsAccum { get { return btlMgrIncidentDpsAccumEntity != null; } }

    /// <summary>
    /// First write must come through Set or Replace; the shortcut below throws until then.
    /// </summary>
    public BattleManagerEntity SetBtlMgrIncidentDpsAccum(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        if (hasBtlMgrIncidentDpsAccum) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentDpsAccum!\n" + this + " already has an entity with BtlMgr.IncidentDpsAccumComponent!",
                "You should check if the context already has a btlMgrIncidentDpsAccumEntity before setting it or use context.ReplaceBtlMgrIncidentDpsAccum().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentDpsAccum(newValue);
        return entity;
    }

    public void ReplaceBtlMgrIncidentDpsAccum(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var entity = btlMgrIncidentDpsAccumEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentDpsAccum(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentDpsAccum(newValue);
        }
    }

    public void RemoveBtlMgrIncidentDpsAccum() {
        btlMgrIncidentDpsAccumEntity.Destroy();
    }

    /// <summary>
    /// Slime count kept as ObscuredInt under the usual single-entity rule; Set throws if a count is
    /// already present.
    /// </summary>
    public BattleManagerEntity btlMgrIncidentSlimeCountEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrIncidentSlimeCount).GetSingleEntity(); } }
    public BtlMgr.IncidentSlimeCountComponent btlMgrIncidentSlimeCount { get { return btlMgrIncidentSlimeCountEntity.btlMgrIncidentSlimeCount; } }
    public bool hasBtlMgrIncidentSlimeCount { get { return btlMgrIncidentSlimeCountEntity != null; } }

    public BattleManagerEntity SetBtlMgrIncidentSlimeCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        if (hasBtlMgrIncidentSlimeCount) {
            throw new Entitas.EntitasException("Could not set BtlMgrIncidentSlimeCount!\n" + this + " already has an entity with BtlMgr.IncidentSlimeCountComponent!",
                "You should check if the context already has a btlMgrIncidentSlimeCountEntity before setting it or use context.ReplaceBtlMgrIncidentSlimeCount().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrIncidentSlimeCount(newValue);
        return entity;
    }

    public void ReplaceBtlMgrIncidentSlimeCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var entity = btlMgrIncidentSlimeCountEntity;
        if (entity == null) {
            entity = SetBtlMgrIncidentSlimeCount(newValue);
        } else {
            entity.ReplaceBtlMgrIncidentSlimeCount(newValue);
        }
    }

    public void RemoveBtlMgrIncidentSlimeCount() {
        btlMgrIncidentSlimeCountEntity.Destroy();
    }

    /// <summary>
    /// In the "IdleBattle" context, BattleStart reads this entity and adds an any-teardowned
    /// listener to it; if the flag is not set there, the lookup is null and that call throws
    /// NullReferenceException.
    /// </summary>
    public BattleManagerEntity btlMgrListenerUIEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrListenerUI).GetSingleEntity(); } }

    /// <summary>
    /// Turning the flag off destroys its entity with every component on it, not only the flag.
    /// </summary>
    public bool isBtlMgrListenerUI {
        get { return btlMgrListenerUIEntity != null; }
        set {
            var entity = btlMgrListenerUIEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrListenerUI = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Party type as a GameEnums.PartyType value; in BattleStart only the MainBattle path writes
    /// it, always as PartyType.Idle, so other paths leave any earlier value in place.
    /// </summary>
    public BattleManagerEntity btlMgrPartyTypeEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrPartyType).GetSingleEntity(); } }
    public BtlMgr.PartyTypeComponent btlMgrPartyType { get { return btlMgrPartyTypeEntity.btlMgrPartyType; } }
    public bool hasBtlMgrPartyType { get { return btlMgrPartyTypeEntity != null; } }

    /// <summary>
    /// Throws if a party type is already stored; BattleStart uses Replace instead, so repeated main
    /// battle starts don't reach this exception.
    /// </summary>
    public BattleManagerEntity SetBtlMgrPartyType(GameEnums.PartyType newValue) {
        if (hasBtlMgrPartyType) {
            throw new Entitas.EntitasException("Could not set BtlMgrPartyType!\n" + this + " already has an entity with BtlMgr.PartyTypeComponent!",
                "You should check if the context already has a btlMgrPartyTypeEntity before setting it or use context.ReplaceBtlMgrPartyType().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrPartyType(newValue);
        return entity;
    }

    public void ReplaceBtlMgrPartyType(GameEnums.PartyType newValue) {
        var entity = btlMgrPartyTypeEntity;
        if (entity == null) {
            entity = SetBtlMgrPartyType(newValue);
        } else {
            entity.ReplaceBtlMgrPartyType(newValue);
        }
    }

    public void RemoveBtlMgrPartyType() {
        btlMgrPartyTypeEntity.Destroy();
    }

    /// <summary>
    /// Paused flag entity; the Unpaused flag below is a separate component on a separate entity, so
    /// each is set and cleared on its own.
    /// </summary>
    public BattleManagerEntity btlMgrPausedEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrPaused).GetSingleEntity(); } }

    public bool isBtlMgrPaused {
        get { return btlMgrPausedEntity != null; }
        set {
            var entity = btlMgrPausedEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrPaused = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Room info: room ID, grade, level and the BattleSpawn data. BattleStart passes grade and
    /// level as -1 and -1 for main, clash, assault, eclipse and nightmare, 0 and the response's
    /// level for abyss, and 0 and 1 for the three incident battles.
    /// </summary>
    public BattleManagerEntity btlMgrRoomInfoEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrRoomInfo).GetSingleEntity(); } }
    public BtlMgr.RoomInfoComponent btlMgrRoomInfo { get { return btlMgrRoomInfoEntity.btlMgrRoomInfo; } }
    public bool hasBtlMgrRoomInfo { get { return btlMgrRoomInfoEntity != null; } }

    /// <summary>
    /// Parameter order is room ID, grade, level, spawn; grade and level are both ObscuredInt, so
    /// swapping them compiles without warning.
    /// </summary>
    public BattleManagerEntity SetBtlMgrRoomInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newRoomID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomLevel, FF.Res.BattleSpawn newBattleSpawn) {
        if (hasBtlMgrRoomInfo) {
            throw new Entitas.EntitasException("Could not set BtlMgrRoomInfo!\n" + this + " already has an entity with BtlMgr.RoomInfoComponent!",
                "You should check if the context already has a btlMgrRoomInfoEntity before setting it or use context.ReplaceBtlMgrRoomInfo().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrRoomInfo(newRoomID, newRoomGrade, newRoomLevel, newBattleSpawn);
        return entity;
    }

    /// <summary>
    /// BattleStart relies on this upsert; reading btlMgrRoomInfo straight afterwards, as the abyss
    /// and incident start logs do, sees the value just written.
    /// </summary>
    public void ReplaceBtlMgrRoomInfo(CodeStage.AntiCheat.ObscuredTypes.ObscuredString newRoomID, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomGrade, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newRoomLevel, FF.Res.BattleSpawn newBattleSpawn) {
        var entity = btlMgrRoomInfoEntity;
        if (entity == null) {
            entity = SetBtlMgrRoomInfo(newRoomID, newRoomGrade, newRoomLevel, newBattleSpawn);
        } else {
            entity.ReplaceBtlMgrRoomInfo(newRoomID, newRoomGrade, newRoomLevel, newBattleSpawn);
        }
    }

    /// <summary>
    /// Destroys the room-info entity; later reads of btlMgrRoomInfo, including those in
    /// BattleFinish's incident and abyss branches, then throw NullReferenceException.
    /// </summary>
    public void RemoveBtlMgrRoomInfo() {
        btlMgrRoomInfoEntity.Destroy();
    }

    /// <summary>
    /// Flag entity for the Special marker, set and cleared only through isBtlMgrSpecial.
    /// </summary>
    public BattleManagerEntity btlMgrSpecialEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrSpecial).GetSingleEntity(); } }

    public bool isBtlMgrSpecial {
        get { return btlMgrSpecialEntity != null; }
        set {
            var entity = btlMgrSpecialEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrSpecial = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Boss appearance stored as the int newBossUnitEid; Set throws if one was already recorded, so
    /// later writes need Replace.
    /// </summary>
    public BattleManagerEntity btlMgrStageBossAppearedEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrStageBossAppeared).GetSingleEntity(); } }
    public BtlMgr.StageBossAppearedComponent btlMgrStageBossAppeared { get { return btlMgrStageBossAppearedEntity.btlMgrStageBossAppeared; } }
    public bool hasBtlMgrStageBossAppeared { get { return btlMgrStageBossAppearedEntity != null; } }

    public BattleManagerEntity SetBtlMgrStageBossAppeared(int newBossUnitEid) {
        if (hasBtlMgrStageBossAppeared) {
            throw new Entitas.EntitasException("Could not set BtlMgrStageBossAppeared!\n" + this + " already has an entity with BtlMgr.StageBossAppearedComponent!",
                "You should check if the context already has a btlMgrStageBossAppearedEntity before setting it or use context.ReplaceBtlMgrStageBossAppeared().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrStageBossAppeared(newBossUnitEid);
        return entity;
    }

    public void ReplaceBtlMgrStageBossAppeared(int newBossUnitEid) {
        var entity = btlMgrStageBossAppearedEntity;
        if (entity == null) {
            entity = SetBtlMgrStageBossAppeared(newBossUnitEid);
        } else {
            entity.ReplaceBtlMgrStageBossAppeared(newBossUnitEid);
        }
    }

    public void RemoveBtlMgrStageBossAppeared() {
        btlMgrStageBossAppearedEntity.Destroy();
    }

    /// <summary>
    /// Flag entity that TeardownIdleBattle uses as the carrier for the state transition in the
    /// "IdleBattle" context; if the flag is missing there, the lookup is null and teardown throws
    /// NullReferenceException.
    /// </summary>
    public BattleManagerEntity btlMgrStateEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrState).GetSingleEntity(); } }

    public bool isBtlMgrState {
        get { return btlMgrStateEntity != null; }
        set {
            var entity = btlMgrStateEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrState = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Requested transition: source state, target state and a float delay. TeardownIdleBattle
    /// writes Winning to Loading with delay 0 onto the BtlMgrState-flagged entity rather than
    /// through SetBtlMgrStateTransition.
    /// </summary>
    public BattleManagerEntity btlMgrStateTransitionEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrStateTransition).GetSingleEntity(); } }
    public BtlMgr.StateTransitionComponent btlMgrStateTransition { get { return btlMgrStateTransitionEntity.btlMgrStateTransition; } }
    public bool hasBtlMgrStateTransition { get { return btlMgrStateTransitionEntity != null; } }

    /// <summary>
    /// Creates a separate entity; if another entity already carries the transition, for example the
    /// state entity after TeardownIdleBattle, this throws.
    /// </summary>
    public BattleManagerEntity SetBtlMgrStateTransition(GameEnums.BattleState newTransitFrom, GameEnums.BattleState newTransitTo, float newTransitDelay) {
        if (hasBtlMgrStateTransition) {
            throw new Entitas.EntitasException("Could not set BtlMgrStateTransition!\n" + this + " already has an entity with BtlMgr.StateTransitionComponent!",
                "You should check if the context already has a btlMgrStateTransitionEntity before setting it or use context.ReplaceBtlMgrStateTransition().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrStateTransition(newTransitFrom, newTransitTo, newTransitDelay);
        return entity;
    }

    public void ReplaceBtlMgrStateTransition(GameEnums.BattleState newTransitFrom, GameEnums.BattleState newTransitTo, float newTransitDelay) {
        var entity = btlMgrStateTransitionEntity;
        if (entity == null) {
            entity = SetBtlMgrStateTransition(newTransitFrom, newTransitTo, newTransitDelay);
        } else {
            entity.ReplaceBtlMgrStateTransition(newTransitFrom, newTransitTo, newTransitDelay);
        }
    }

    /// <summary>
    /// When the transition was placed by TeardownIdleBattle it sits on the BtlMgrState-flagged
    /// entity, so destroying it here also removes that flag and anything else on the entity.
    /// </summary>
    public void RemoveBtlMgrStateTransition() {
        btlMgrStateTransitionEntity.Destroy();
    }

    /// <summary>
    /// Tick counter held as ObscuredLong; changed only by whole-value Set or Replace.
    /// </summary>
    public BattleManagerEntity btlMgrTickEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrTick).GetSingleEntity(); } }
    public BtlMgr.TickComponent btlMgrTick { get { return btlMgrTickEntity.btlMgrTick; } }
    public bool hasBtlMgrTick { get { return btlMgrTickEntity != null; } }

    public BattleManagerEntity SetBtlMgrTick(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        if (hasBtlMgrTick) {
            throw new Entitas.EntitasException("Could not set BtlMgrTick!\n" + this + " already has an entity with BtlMgr.TickComponent!",
                "You should check if the context already has a btlMgrTickEntity before setting it or use context.ReplaceBtlMgrTick().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrTick(newValue);
        return entity;
    }

    public void ReplaceBtlMgrTick(CodeStage.AntiCheat.ObscuredTypes.ObscuredLong newValue) {
        var entity = btlMgrTickEntity;
        if (entity == null) {
            entity = SetBtlMgrTick(newValue);
        } else {
            entity.ReplaceBtlMgrTick(newValue);
        }
    }

    public void RemoveBtlMgrTick() {
        btlMgrTickEntity.Destroy();
    }

    /// <summary>
    /// Remaining time limit. BattleFinish subtracts it from btlMgrTimeLimitInitial to get the time
    /// spent, so both must exist when a battle finishes successfully.
    /// </summary>
    public BattleManagerEntity btlMgrTimeLimitEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrTimeLimit).GetSingleEntity(); } }
    public BtlMgr.TimeLimitComponent btlMgrTimeLimit { get { return btlMgrTimeLimitEntity.btlMgrTimeLimit; } }
    public bool hasBtlMgrTimeLimit { get { return btlMgrTimeLimitEntity != null; } }

    public BattleManagerEntity SetBtlMgrTimeLimit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        if (hasBtlMgrTimeLimit) {
            throw new Entitas.EntitasException("Could not set BtlMgrTimeLimit!\n" + this + " already has an entity with BtlMgr.TimeLimitComponent!",
                "You should check if the context already has a btlMgrTimeLimitEntity before setting it or use context.ReplaceBtlMgrTimeLimit().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrTimeLimit(newValue);
        return entity;
    }

    public void ReplaceBtlMgrTimeLimit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var entity = btlMgrTimeLimitEntity;
        if (entity == null) {
            entity = SetBtlMgrTimeLimit(newValue);
        } else {
            entity.ReplaceBtlMgrTimeLimit(newValue);
        }
    }

    public void RemoveBtlMgrTimeLimit() {
        btlMgrTimeLimitEntity.Destroy();
    }

    /// <summary>
    /// Starting time limit, kept apart from the remaining value so BattleFinish can compute elapsed
    /// time; writing it again mid-battle changes that result.
    /// </summary>
    public BattleManagerEntity btlMgrTimeLimitInitialEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrTimeLimitInitial).GetSingleEntity(); } }
    public BtlMgr.TimeLimitInitialComponent btlMgrTimeLimitInitial { get { return btlMgrTimeLimitInitialEntity.btlMgrTimeLimitInitial; } }
    public bool hasBtlMgrTimeLimitInitial { get { return btlMgrTimeLimitInitialEntity != null; } }

    /// <summary>
    /// Set throws when an initial limit already exists; use Replace to overwrite it.
    /// </summary>
    public BattleManagerEntity SetBtlMgrTimeLimitInitial(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        if (hasBtlMgrTimeLimitInitial) {
            throw new Entitas.EntitasException("Could not set BtlMgrTimeLimitInitial!\n" + this + " already has an entity with BtlMgr.TimeLimitInitialComponent!",
                "You should check if the context already has a btlMgrTimeLimitInitialEntity before setting it or use context.ReplaceBtlMgrTimeLimitInitial().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrTimeLimitInitial(newValue);
        return entity;
    }

    public void ReplaceBtlMgrTimeLimitInitial(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var entity = btlMgrTimeLimitInitialEntity;
        if (entity == null) {
            entity = SetBtlMgrTimeLimitInitial(newValue);
        } else {
            entity.ReplaceBtlMgrTimeLimitInitial(newValue);
        }
    }

    public void RemoveBtlMgrTimeLimitInitial() {
        btlMgrTimeLimitInitialEntity.Destroy();
    }

    /// <summary>
    /// Dead-unit counts per team as a Dictionary from TeamType to ObscuredInt; a team absent from
    /// the dictionary has no entry at all rather than a zero count.
    /// </summary>
    public BattleManagerEntity btlMgrUnitDeadCountEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrUnitDeadCount).GetSingleEntity(); } }
    public BtlMgr.UnitDeadCountComponent btlMgrUnitDeadCount { get { return btlMgrUnitDeadCountEntity.btlMgrUnitDeadCount; } }
    public bool hasBtlMgrUnitDeadCount { get { return btlMgrUnitDeadCountEntity != null; } }

    /// <summary>
    /// Hands the dictionary to AddBtlMgrUnitDeadCount; Set throws if dead counts are already
    /// present.
    /// </summary>
    public BattleManagerEntity SetBtlMgrUnitDeadCount(System.Collections.Generic.Dictionary<GameEnums.TeamType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        if (hasBtlMgrUnitDeadCount) {
            throw new Entitas.EntitasException("Could not set BtlMgrUnitDeadCount!\n" + this + " already has an entity with BtlMgr.UnitDeadCountComponent!",
                "You should check if the context already has a btlMgrUnitDeadCountEntity before setting it or use context.ReplaceBtlMgrUnitDeadCount().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrUnitDeadCount(newValue);
        return entity;
    }

    public void ReplaceBtlMgrUnitDeadCount(System.Collections.Generic.Dictionary<GameEnums.TeamType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var entity = btlMgrUnitDeadCountEntity;
        if (entity == null) {
            entity = SetBtlMgrUnitDeadCount(newValue);
        } else {
            entity.ReplaceBtlMgrUnitDeadCount(newValue);
        }
    }

    public void RemoveBtlMgrUnitDeadCount() {
        btlMgrUnitDeadCountEntity.Destroy();
    }

    /// <summary>
    /// Entered-unit counts per team, with the same Dictionary shape as the dead counts; when
    /// created through Set the two sit on separate entities.
    /// </summary>
    public BattleManagerEntity btlMgrUnitEnteredCountEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrUnitEnteredCount).GetSingleEntity(); } }
    public BtlMgr.UnitEnteredCountComponent btlMgrUnitEnteredCount { get { return btlMgrUnitEnteredCountEntity.btlMgrUnitEnteredCount; } }
    public bool hasBtlMgrUnitEnteredCount { get { return btlMgrUnitEnteredCountEntity != null; } }

    public BattleManagerEntity SetBtlMgrUnitEnteredCount(System.Collections.Generic.Dictionary<GameEnums.TeamType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        if (hasBtlMgrUnitEnteredCount) {
            throw new Entitas.EntitasException("Could not set BtlMgrUnitEnteredCount!\n" + this + " already has an entity with BtlMgr.UnitEnteredCountComponent!",
                "You should check if the context already has a btlMgrUnitEnteredCountEntity before setting it or use context.ReplaceBtlMgrUnitEnteredCount().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrUnitEnteredCount(newValue);
        return entity;
    }

    public void ReplaceBtlMgrUnitEnteredCount(System.Collections.Generic.Dictionary<GameEnums.TeamType, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var entity = btlMgrUnitEnteredCountEntity;
        if (entity == null) {
            entity = SetBtlMgrUnitEnteredCount(newValue);
        } else {
            entity.ReplaceBtlMgrUnitEnteredCount(newValue);
        }
    }

    public void RemoveBtlMgrUnitEnteredCount() {
        btlMgrUnitEnteredCountEntity.Destroy();
    }

    /// <summary>
    /// Unpaused flag entity, set and cleared independently of isBtlMgrPaused.
    /// </summary>
    public BattleManagerEntity btlMgrUnpausedEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrUnpaused).GetSingleEntity(); } }

    public bool isBtlMgrUnpaused {
        get { return btlMgrUnpausedEntity != null; }
        set {
            var entity = btlMgrUnpausedEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isBtlMgrUnpaused = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Wave info: zone, wave and the WaveSpawn data. BattleFinish reads Wave for the main, assault
    /// and nightmare logs, so those battles must have it set by then.
    /// </summary>
    public BattleManagerEntity btlMgrWaveEntity { get { return GetGroup(BattleManagerMatcher.BtlMgrWave).GetSingleEntity(); } }
    public BtlMgr.WaveComponent btlMgrWave { get { return btlMgrWaveEntity.btlMgrWave; } }
    public bool hasBtlMgrWave { get { return btlMgrWaveEntity != null; } }

    /// <summary>
    /// Order is zone, wave, spawn data; zone and wave are both ObscuredInt, so swapping them
    /// compiles silently.
    /// </summary>
    public BattleManagerEntity SetBtlMgrWave(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newZone, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, FF.Res.WaveSpawn newWaveSpawnGen) {
        if (hasBtlMgrWave) {
            throw new Entitas.EntitasException("Could not set BtlMgrWave!\n" + this + " already has an entity with BtlMgr.WaveComponent!",
                "You should check if the context already has a btlMgrWaveEntity before setting it or use context.ReplaceBtlMgrWave().");
        }
        var entity = CreateEntity();
        entity.AddBtlMgrWave(newZone, newWave, newWaveSpawnGen);
        return entity;
    }

    public void ReplaceBtlMgrWave(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newZone, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newWave, FF.Res.WaveSpawn newWaveSpawnGen) {
        var entity = btlMgrWaveEntity;
        if (entity == null) {
            entity = SetBtlMgrWave(newZone, newWave, newWaveSpawnGen);
        } else {
            entity.ReplaceBtlMgrWave(newZone, newWave, newWaveSpawnGen);
        }
    }

    public void RemoveBtlMgrWave() {
        btlMgrWaveEntity.Destroy();
    }

    /// <summary>
    /// Flag entity marking the context as ready to deactivate; only its presence matters.
    /// </summary>
    public BattleManagerEntity readyToDeactivateEntity { get { return GetGroup(BattleManagerMatcher.ReadyToDeactivate).GetSingleEntity(); } }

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

    /// <summary>
    /// Begins bookkeeping for an entry battle. resBase must be the response type matching
    /// battleName, since each case casts it directly and a mismatch throws InvalidCastException.
    /// Every known name except MainBattle attaches the listener to the "IdleBattle" context, and
    /// after the switch the idle battle is sent to Loading; an unknown name returns before any of
    /// this.
    /// </summary>
    public void BattleStart(string battleName
        , FF.FuncResBase resBase
        , string openId = null
        , IBtlMgrEventAnyIdleBattleTeardownedListener listener = null
    ) {
        // This switch reads the battleName parameter, which hides the context's battleName
        // property inside the method; the context's own name component is neither read nor changed
        // here.
        switch (battleName) {
        // Unknown names leave every component untouched and skip TeardownIdleBattle as well.
        default: return;

        case "MainBattle":
            // Direct cast: resBase must be a FieldStartBattle here, or InvalidCastException is
            // thrown before anything is written.
            var battleResMainBattle = (FF.Res.FieldStartBattle)resBase;
            // Records in the World context which entry battle and room are active, keyed by the
            // battle name passed in.
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, battleResMainBattle.roomID);
            // Main battles record no grade or level, so both go in as -1.
            ReplaceBtlMgrRoomInfo(battleResMainBattle.roomID, -1, -1, battleResMainBattle.btlSpawn);
            // Only this path sets the party type; it also skips the idle-battle listener, unlike
            // the other cases.
            ReplaceBtlMgrPartyType(GameEnums.PartyType.Idle);
            // The zone comes from World's main dungeon zone, not from the response, so it must be
            // set in World before this call.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.stage_start(Contexts.World.worldMainDungeonZone.Zone));
            break;

        case "AbyssBattle":
            // Abyss responses must be InfiDgnStartBattle; the cast fails first on anything else,
            // leaving state unchanged.
            var battleResAbyss = (FF.Res.InfiDgnStartBattle)resBase;
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, battleResAbyss.roomID);
            // Abyss rooms store grade 0 and the level from the response, which the start log reads
            // back as RoomLevel.
            ReplaceBtlMgrRoomInfo(battleResAbyss.roomID, 0, battleResAbyss.level, battleResAbyss.btlSpawn);

            // Registers the caller's listener on the "IdleBattle" context's UI-listener entity,
            // which must exist there or this throws NullReferenceException.
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            // Reads btlMgrRoomInfo after the Replace above, so the order of these two steps
            // matters; moving the log first would read an old value or throw when none exists.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.abyss_start(btlMgrRoomInfo.RoomID, (int)btlMgrRoomInfo.RoomLevel));
            break;

        case "IncidentEssenceBattle":
        case "IncidentCrystalBattle":
        case "IncidentGoldBattle":
            // Three incident names share one path and one response type; the name passed in still
            // decides the World entry status recorded below.
            var battleResIncidentEssence = (FF.Res.TDIncidentStartBattle)resBase;
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, battleResIncidentEssence.roomID);
            // Incidents store grade 0 and a fixed level 1 regardless of the response.
            ReplaceBtlMgrRoomInfo(battleResIncidentEssence.roomID, 0, 1, battleResIncidentEssence.btlSpawn);
            // The open ID comes from the openId parameter rather than the response, with cost
            // fixed at -1.
            ReplaceBtlMgrEntryBattleOperaInfo(openId, -1);

            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            // Logs the room ID just stored with a fixed second argument of 0.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.incident_start(btlMgrRoomInfo.RoomID, 0));
            break;

        case "ClashBattle":
            // Clash uses TDACStartClash; its racID selects the game-data record below.
            var resClash = (FF.Res.TDACStartClash)resBase;
            // The room ID is not in the response: it is looked up in game data by racID and taken
            // from ClashRoom.
            var gdRacClash = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resClash.racID);
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, gdRacClash.ClashRoom.id);
            ReplaceBtlMgrRoomInfo(gdRacClash.ClashRoom.id, -1, -1, resClash.btlSpawn);
            // Uses the response's openID; the openId parameter is not read on this path.
            ReplaceBtlMgrEntryBattleOperaInfo(resClash.openID, -1);

            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.clash_start(resClash.racID));
            break;

        case "AssaultBattle":
            var resAssault = (FF.Res.TDACStartAssault)resBase;
            // Same racID game-data record type as the clash path, but AssaultRoom supplies the
            // room ID.
            var gdRacAssault = Contexts.GameData.Get<GameData.JsonObject.RoomAssaultClash>(resAssault.racID);
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, gdRacAssault.AssaultRoom.id);
            ReplaceBtlMgrRoomInfo(gdRacAssault.AssaultRoom.id, -1, -1, resAssault.btlSpawn);
            ReplaceBtlMgrEntryBattleOperaInfo(resAssault.openID, -1);

            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.attack_start(resAssault.racID));
            break;

        case "EclipseBattle":
            var resEclipse = (FF.Res.TDEclipseStart)resBase;
            // The eclipse room is found in game data by the response's eclipseGrade, and its id_s
            // is used as the room ID.
            var gdRoomEclipse = Contexts.GameData.Get<GameData.JsonObject.RoomEclipse>(resEclipse.eclipseGrade);
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName, gdRoomEclipse.Room.id_s);
            ReplaceBtlMgrRoomInfo(gdRoomEclipse.Room.id_s, -1, -1, resEclipse.btlSpawn);
            // Open ID comes from the response's seasonOpenID, again with cost -1.
            ReplaceBtlMgrEntryBattleOperaInfo(resEclipse.seasonOpenID, -1);

            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            // Eclipse starts write no game log.
            break;

        case "NightmareBattle":
            // Nightmare responses must be TDNightmareStart; only stage and btlSpawn are read from
            // it.
            var resNightmareStart = (FF.Res.TDNightmareStart)resBase;

            // Rooms per group, read from the constant table and used as a divisor below, so a
            // value of 0 would throw DivideByZeroException.
            var roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

            // The nightmare set ID comes from the World context's current nightmare record, not
            // from the start response.
            var resNightmare = Contexts.World.worldNightmareNightmare.Value;

            var stage = resNightmareStart.stage;
            // Stage is 1-based and counted across groups. With 5 rooms per group, stage 7 gives
            // group (6/5)+1 = 2 and room (6%5)+1 = 2, so Groups[1].Rooms[1]; stage 5 gives group
            // 1, room 5, so Groups[0].Rooms[4].
            var groupIndex = ((stage - 1) / roomCountPerGroup) + 1;
            var gdNightmareGroup = Contexts.GameData.Get<GameData.JsonObject.NightmareSet>(resNightmare.setID)
                .Groups[groupIndex - 1]
                ;
            // Stage 0 would give room (-1%5)+1 = 0 in C#, so the Rooms index would be -1 and the
            // lookup would fail; stages must start at 1.
            var roomIndex = ((stage - 1) % roomCountPerGroup) + 1;
            var gdNightmareRoom = gdNightmareGroup.Rooms[roomIndex - 1];

            // Local literal equal to the case label, used in place of the parameter for the World
            // entry status.
            var battleName_ = "NightmareBattle";
            Contexts.World.ReplaceWorldEntryBattleStatus(battleName_, gdNightmareRoom.id);
            ReplaceBtlMgrRoomInfo(gdNightmareRoom.id, -1, -1, resNightmareStart.btlSpawn);
            // Like incidents, the open ID comes from the openId parameter with cost -1.
            ReplaceBtlMgrEntryBattleOperaInfo(openId, -1);

            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);

            // Logs stage, room ID and the group's Region, the same triple BattleFinish rebuilds
            // for the finish log.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.nightmare_start(stage, gdNightmareRoom.id, gdNightmareGroup.Region));
            break;

        case "ArenaBattle":
            // Arena only registers the listener: no room info, World status or opera info is
            // written, and resBase is not read.
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(listener);
            break;
        }

        // Runs for every case that breaks out of the switch, Arena and Eclipse included.
        TeardownIdleBattle();
    }

    /// <summary>
    /// Moves the "IdleBattle" context to Loading; it touches only that context and the global time
    /// service, not this context's components.
    /// </summary>
    void TeardownIdleBattle() {
        // A time rate of exactly 0 is raised to 1 before the transition is requested; any other
        // rate, such as 0.5 or 2, is left as it is.
        if (Contexts.Meta.TimeService.GetTimeRate() == 0f) {
            Contexts.Meta.TimeService.SetTimeRate(1f);
        }

        // Writes Winning to Loading with no delay onto the BtlMgrState-flagged entity, replacing
        // any transition already there; if the idle context lacks that flag the entity is null and
        // this throws NullReferenceException.
        Contexts.BattleManager("IdleBattle").btlMgrStateEntity.ReplaceBtlMgrStateTransition(
            GameEnums.BattleState.Winning,
            GameEnums.BattleState.Loading,
            0f
        );
    }

    /// <summary>
    /// Finishes an entry battle in this context. It first collects unit statistics, then stores the
    /// response; only when resBase.IsOK holds does it compute the time spent and log a result whose
    /// shape depends on the context's battle name.
    /// </summary>
    public void BattleFinish(string apiCmd, FF.FuncResBase resBase) {
        // The battle context is picked by this context's BattleName value, so SetBattleName must
        // have run; statistics are fetched before the IsOK check and so are taken on failed
        // responses too.
        var unitStatisticsList = Contexts.Battle(battleName.Value).LogicService.GetUnitStatisticsAndRemoveEntity();

        // Stored before the success check, so btlMgrEntryBattleFinishedRes also holds failed
        // responses.
        ReplaceBtlMgrEntryBattleFinishedRes(apiCmd, resBase);

        // A failed response ends here with no log and no time calculation.
        if (!resBase.IsOK) { return; }

        // Computed before the switch, so both time-limit components must exist for every
        // successful finish, even for names with no log. The difference is cast to int, dropping
        // the fraction: initial 180 and remaining 42.7 give 137.
        int timeSpent = (int)(btlMgrTimeLimitInitial.Value - btlMgrTimeLimit.Value);
        // Here battleName is the context's component, unlike in BattleStart where a parameter
        // hides it.
        switch (battleName.Value) {
        // Eclipse, Arena and any other unlisted name log nothing on finish.
        default: break;

        case "MainBattle":
            // Main battle finish responses must be FieldFinishBattle, or the cast throws after the
            // response was already stored above.
            var resMainBattle = (FF.Res.FieldFinishBattle)resBase;
            // A win logs the zone below nextZone, a loss logs nextZone itself: with nextZone 12, a
            // victory logs 11 and a defeat 12.
            int mainBattleZone = resMainBattle.victory
                ? resMainBattle.nextZone - 1
                : resMainBattle.nextZone
                ;
            // Reads btlMgrWave, so the main battle must have its wave component set by finish
            // time.
            Int32 mainBattleWave = btlMgrWave.Wave;
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.stage_finish(mainBattleZone, resMainBattle.addValuResults, resMainBattle.victory ? 1 : 0, mainBattleWave, timeSpent, unitStatisticsList));
            break;
        // All three incident names share one response type and one log; the room ID comes from the
        // room info stored at start.
        case "IncidentGoldBattle":
        case "IncidentCrystalBattle":
        case "IncidentEssenceBattle":
            // Incident finish responses must be TDIncidentFinishBattle for all three names.
            var resIncident = (FF.Res.TDIncidentFinishBattle)resBase;
            // Incident logs always pass wave 0, plus the response's newRecord and countLeft.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.incident_finish(
                btlMgrRoomInfo.RoomID
                , resIncident.addValuResults
                , resIncident.victory ? 1 : 0
                , 0 /* wave */
                , timeSpent
                , resIncident.newRecord
                , resIncident.countLeft
                , unitStatisticsList
            ));
            break;

        case "AbyssBattle":
            var resAbyss = (FF.Res.InfiDgnFinishBattle)resBase;
            // Abyss logs the room ID and level written by BattleStart, with the level cast to
            // Int32.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.abyss_finish(
                btlMgrRoomInfo.RoomID
                , (Int32)btlMgrRoomInfo.RoomLevel
                , resAbyss.addValuResults
                , resAbyss.victory ? 1 : 0
                , timeSpent
                , unitStatisticsList
            ));
            break;

        case "AssaultBattle":
            var resAssault = (FF.Res.TDACFinishAssault)resBase;
            // Assault reads the wave component at finish time, as the main battle does.
            Int32 assaultWave = btlMgrWave.Wave;
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.attack_finish(resAssault.racID
                , resAssault.addValuResults
                , resAssault.victory ? 1 : 0
                , assaultWave
                , timeSpent
                , unitStatisticsList
            ));
            break;

        case "ClashBattle":
            var resClash = (FF.Res.TDACFinishClash)resBase;
            // Clash logs no wave or room data, only racID, results, outcome, time spent and
            // statistics.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.clash_finish(resClash.racID, resClash.addValuResults
                , resClash.victory ? 1 : 0
                , timeSpent
                , unitStatisticsList
            ));
            break;

        case "NightmareBattle":
            var resNightmareFinish = (FF.Res.TDNightmareFinish)resBase;

            // Same stage-to-room mapping as BattleStart; both must keep the same constant and
            // arithmetic, or the finish log names a different room from the start log.
            var roomCountPerGroup = Contexts.GetConstant<int>("NIGHTMARE_ROOM_COUNT_PER_GROUP");

            // The set ID is read from World at finish time; if World's nightmare record changed
            // since the start, the group found here comes from the newer set.
            var resNightmare = Contexts.World.worldNightmareNightmare.Value;

            var stage = resNightmareFinish.stage;
            var groupIndex = ((stage - 1) / roomCountPerGroup) + 1;
            var gdNightmareGroup = Contexts.GameData.Get<GameData.JsonObject.NightmareSet>(resNightmare.setID)
                .Groups[groupIndex - 1]
                ;
            var roomIndex = ((stage - 1) % roomCountPerGroup) + 1;
            var gdNightmareRoom = gdNightmareGroup.Rooms[roomIndex - 1];

            Int32 nightmareWave = btlMgrWave.Wave;
            // The wave is cast to int for the log, alongside stage, room ID and Region.
            FF.GameLog.GameLog.Log(new FF.GameLog.LogData.nightmare_finish(stage, gdNightmareRoom.id, gdNightmareGroup.Region,
                (int)nightmareWave
                , resNightmareFinish.addValuResults
                , resNightmareFinish.victory ? 1 : 0
                , timeSpent
                , unitStatisticsList
            ));
            break;
        }
    }

}
