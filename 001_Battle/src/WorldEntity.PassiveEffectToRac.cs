/*
 * Extends WorldEntity with typed accessors over Entitas component slots for passive effects, proxy
 * messages, quests and a group named Rac. Most data components get a has-check and
 * Add/Replace/Remove wrappers. These fetch an instance through CreateComponent, fill every field,
 * and pass it to AddComponent or ReplaceComponent under a fixed integer index. Listener components
 * hold lists of callback objects. Their single-listener overloads edit that list in place and then
 * reissue Replace, so observers of the component are told about the change. Two boolean properties
 * switch components on and off by presence alone. All state lives in the entity's component slots,
 * so every accessor of one component must use the same index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

    public sealed partial class WorldEntity : Entitas.Entity, IIdEntity { }

#region World.PassiveEffect

    public partial class WorldEntity {

        // PassiveEffectAnyInstListener
        public void ReplaceWorldPassiveEffectAnyInstListener(System.Collections.Generic.List<IWorldPassiveEffectAnyInstListener> newValue) { var index = 441; var component = (WorldPassiveEffectAnyInstListenerComponent)CreateComponent(index, typeof(WorldPassiveEffectAnyInstListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        /// <summary>
        /// Drops the whole listener list in one step by removing slot 441. Entitas expects the
        /// component to be present when removing it, so callers should check for it first.
        /// </summary>
        public void RemoveWorldPassiveEffectAnyInstListener() { RemoveComponent(441); }
        /// <summary>
        /// Reuses the stored list when the component exists and starts a new one otherwise. It then
        /// goes through Replace rather than Add, so the same call works for the first listener and
        /// for later ones. Example: on a bare entity, adding A creates [A] and Replace attaches it;
        /// adding B appends to that same list, giving [A, B], and Replace fires again. List.Add
        /// accepts duplicates, so registering one listener twice stores it twice.
        /// </summary>
        public void AddWorldPassiveEffectAnyInstListener(IWorldPassiveEffectAnyInstListener value) { var listeners = hasWorldPassiveEffectAnyInstListener ? worldPassiveEffectAnyInstListener.value : new System.Collections.Generic.List<IWorldPassiveEffectAnyInstListener>(); listeners.Add(value); ReplaceWorldPassiveEffectAnyInstListener(listeners); }
        /// <summary>
        /// Reads the list with no presence check, so the component must already be attached.
        /// List.Remove takes out only the first matching entry and changes nothing if the value is
        /// absent. Example: removing A from [A] leaves Count 0, so with the default flag the
        /// component is removed; with false, it stays attached and holds an empty list.
        /// </summary>
        public void RemoveWorldPassiveEffectAnyInstListener(IWorldPassiveEffectAnyInstListener value, bool removeComponentWhenEmpty = true) { var listeners = worldPassiveEffectAnyInstListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldPassiveEffectAnyInstListener(); } else { ReplaceWorldPassiveEffectAnyInstListener(listeners); } }
        // Data
        public World.PassiveEffect.DataComponent worldPassiveEffectData { get { return (World.PassiveEffect.DataComponent)GetComponent(191); } }
        /// <summary>
        /// Guard reads of worldPassiveEffectData with this check; it tests only whether slot 191 is
        /// occupied.
        /// </summary>
        public bool hasWorldPassiveEffectData { get { return HasComponent(191); } }
        /// <summary>
        /// CreateComponent may hand back a recycled instance from the pool for index 191, so both
        /// Type and Data are assigned before attaching. Entitas rejects AddComponent when the slot
        /// is already occupied; use the Replace variant to overwrite.
        /// </summary>
        public void AddWorldPassiveEffectData(GameEnums.PassiveEffectType newType, GameData.JsonObject.PassiveEffect newData) { var index = 191; var component = (World.PassiveEffect.DataComponent)CreateComponent(index, typeof(World.PassiveEffect.DataComponent)); component.Type = newType; component.Data = newData; AddComponent(index, component); }
        /// <summary>
        /// Same filling as Add, but ReplaceComponent also accepts an empty slot. It fires a
        /// replaced event instead of an added one when a component is already present.
        /// </summary>
        public void ReplaceWorldPassiveEffectData(GameEnums.PassiveEffectType newType, GameData.JsonObject.PassiveEffect newData) { var index = 191; var component = (World.PassiveEffect.DataComponent)CreateComponent(index, typeof(World.PassiveEffect.DataComponent)); component.Type = newType; component.Data = newData; ReplaceComponent(index, component); }
        /// <summary>
        /// Clears slot 191. Entitas expects the component to exist here.
        /// </summary>
        public void RemoveWorldPassiveEffectData() { RemoveComponent(191); }
        // EmbassyEffectKey
        public World.PassiveEffect.EmbassyEffectKeyComponent worldPassiveEffectEmbassyEffectKey { get { return (World.PassiveEffect.EmbassyEffectKeyComponent)GetComponent(192); } }
        /// <summary>
        /// Tests only slot 192. The key string itself may still be null or empty, since nothing
        /// here checks it.
        /// </summary>
        public bool hasWorldPassiveEffectEmbassyEffectKey { get { return HasComponent(192); } }
        /// <summary>
        /// The string is stored exactly as given; no validation or trimming happens before
        /// AddComponent.
        /// </summary>
        public void AddWorldPassiveEffectEmbassyEffectKey(string newValue) { var index = 192; var component = (World.PassiveEffect.EmbassyEffectKeyComponent)CreateComponent(index, typeof(World.PassiveEffect.EmbassyEffectKeyComponent)); component.Value = newValue; AddComponent(index, component); }
        /// <summary>
        /// Overwrites the key in place through ReplaceComponent, which also works when no key was
        /// set yet.
        /// </summary>
        public void ReplaceWorldPassiveEffectEmbassyEffectKey(string newValue) { var index = 192; var component = (World.PassiveEffect.EmbassyEffectKeyComponent)CreateComponent(index, typeof(World.PassiveEffect.EmbassyEffectKeyComponent)); component.Value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldPassiveEffectEmbassyEffectKey() { RemoveComponent(192); }
        // GearBasicStat
        public World.PassiveEffect.GearBasicStatComponent worldPassiveEffectGearBasicStat { get { return (World.PassiveEffect.GearBasicStatComponent)GetComponent(193); } }
        /// <summary>
        /// Presence check for slot 193, the ObscuredFloat stat value.
        /// </summary>
        public bool hasWorldPassiveEffectGearBasicStat { get { return HasComponent(193); } }
        /// <summary>
        /// The ObscuredFloat is assigned as passed. Any range rules for the stat are not enforced
        /// here.
        /// </summary>
        public void AddWorldPassiveEffectGearBasicStat(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) { var index = 193; var component = (World.PassiveEffect.GearBasicStatComponent)CreateComponent(index, typeof(World.PassiveEffect.GearBasicStatComponent)); component.Value = newValue; AddComponent(index, component); }
        public void ReplaceWorldPassiveEffectGearBasicStat(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) { var index = 193; var component = (World.PassiveEffect.GearBasicStatComponent)CreateComponent(index, typeof(World.PassiveEffect.GearBasicStatComponent)); component.Value = newValue; ReplaceComponent(index, component); }
        /// <summary>
        /// Removes slot 193; readers of worldPassiveEffectGearBasicStat must check presence
        /// afterwards.
        /// </summary>
        public void RemoveWorldPassiveEffectGearBasicStat() { RemoveComponent(193); }
        // Inst
        public World.PassiveEffect.InstComponent worldPassiveEffectInst { get { return (World.PassiveEffect.InstComponent)GetComponent(194); } }
        public bool hasWorldPassiveEffectInst { get { return HasComponent(194); } }
        /// <summary>
        /// Stores ParentType, ParentID and OwnerEid together as one component, so all three change
        /// at once. OwnerEid is a plain int, and nothing here checks that it names a live entity.
        /// </summary>
        public void AddWorldPassiveEffectInst(GameEnums.PassiveEffectParentType newParentType, string newParentID, int newOwnerEid) { var index = 194; var component = (World.PassiveEffect.InstComponent)CreateComponent(index, typeof(World.PassiveEffect.InstComponent)); component.ParentType = newParentType; component.ParentID = newParentID; component.OwnerEid = newOwnerEid; AddComponent(index, component); }
        /// <summary>
        /// Replacing rewrites all three fields. To change only one of them, pass the current values
        /// of the others read from worldPassiveEffectInst.
        /// </summary>
        public void ReplaceWorldPassiveEffectInst(GameEnums.PassiveEffectParentType newParentType, string newParentID, int newOwnerEid) { var index = 194; var component = (World.PassiveEffect.InstComponent)CreateComponent(index, typeof(World.PassiveEffect.InstComponent)); component.ParentType = newParentType; component.ParentID = newParentID; component.OwnerEid = newOwnerEid; ReplaceComponent(index, component); }
        public void RemoveWorldPassiveEffectInst() { RemoveComponent(194); }
        // OpenedLv
        public World.PassiveEffect.OpenedLvComponent worldPassiveEffectOpenedLv { get { return (World.PassiveEffect.OpenedLvComponent)GetComponent(195); } }
        public bool hasWorldPassiveEffectOpenedLv { get { return HasComponent(195); } }
        /// <summary>
        /// Stores an ObscuredInt level value as given, with no bounds check.
        /// </summary>
        public void AddWorldPassiveEffectOpenedLv(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) { var index = 195; var component = (World.PassiveEffect.OpenedLvComponent)CreateComponent(index, typeof(World.PassiveEffect.OpenedLvComponent)); component.Value = newValue; AddComponent(index, component); }
        /// <summary>
        /// ReplaceComponent on slot 195 updates the level whether or not one was set before.
        /// </summary>
        public void ReplaceWorldPassiveEffectOpenedLv(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) { var index = 195; var component = (World.PassiveEffect.OpenedLvComponent)CreateComponent(index, typeof(World.PassiveEffect.OpenedLvComponent)); component.Value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldPassiveEffectOpenedLv() { RemoveComponent(195); }
        // PartyInfo
        public World.PassiveEffect.PartyInfoComponent worldPassiveEffectPartyInfo { get { return (World.PassiveEffect.PartyInfoComponent)GetComponent(196); } }
        public bool hasWorldPassiveEffectPartyInfo { get { return HasComponent(196); } }
        /// <summary>
        /// PartyID and PartyOwnerEid are written to one component under index 196, so a reader
        /// always sees a matching pair.
        /// </summary>
        public void AddWorldPassiveEffectPartyInfo(string newPartyID, int newPartyOwnerEid) { var index = 196; var component = (World.PassiveEffect.PartyInfoComponent)CreateComponent(index, typeof(World.PassiveEffect.PartyInfoComponent)); component.PartyID = newPartyID; component.PartyOwnerEid = newPartyOwnerEid; AddComponent(index, component); }
        public void ReplaceWorldPassiveEffectPartyInfo(string newPartyID, int newPartyOwnerEid) { var index = 196; var component = (World.PassiveEffect.PartyInfoComponent)CreateComponent(index, typeof(World.PassiveEffect.PartyInfoComponent)); component.PartyID = newPartyID; component.PartyOwnerEid = newPartyOwnerEid; ReplaceComponent(index, component); }
        public void RemoveWorldPassiveEffectPartyInfo() { RemoveComponent(196); }
        // StatIndex
        public World.PassiveEffect.StatIndexComponent worldPassiveEffectStatIndex { get { return (World.PassiveEffect.StatIndexComponent)GetComponent(197); } }
        public bool hasWorldPassiveEffectStatIndex { get { return HasComponent(197); } }
        /// <summary>
        /// Despite the StatIndex name, the stored field is StatType, a GameEnums.StatTypeEnum value
        /// assigned unchanged.
        /// </summary>
        public void AddWorldPassiveEffectStatIndex(GameEnums.StatTypeEnum newStatType) { var index = 197; var component = (World.PassiveEffect.StatIndexComponent)CreateComponent(index, typeof(World.PassiveEffect.StatIndexComponent)); component.StatType = newStatType; AddComponent(index, component); }
        /// <summary>
        /// Overwrites StatType under index 197 via ReplaceComponent.
        /// </summary>
        public void ReplaceWorldPassiveEffectStatIndex(GameEnums.StatTypeEnum newStatType) { var index = 197; var component = (World.PassiveEffect.StatIndexComponent)CreateComponent(index, typeof(World.PassiveEffect.StatIndexComponent)); component.StatType = newStatType; ReplaceComponent(index, component); }
        public void RemoveWorldPassiveEffectStatIndex() { RemoveComponent(197); }
    }
#endregion

#region World.Proxy

    public partial class WorldEntity {

        // ProxyAnyEarnValuListener
        public WorldProxyAnyEarnValuListenerComponent worldProxyAnyEarnValuListener { get { return (WorldProxyAnyEarnValuListenerComponent)GetComponent(442); } }
        /// <summary>
        /// Presence check for the EarnValu listener list at index 442.
        /// </summary>
        public bool hasWorldProxyAnyEarnValuListener { get { return HasComponent(442); } }
        /// <summary>
        /// Attaches a whole list at once and fails if slot 442 is already taken. The
        /// single-listener overload below avoids that by going through Replace.
        /// </summary>
        public void AddWorldProxyAnyEarnValuListener(System.Collections.Generic.List<IWorldProxyAnyEarnValuListener> newValue) { var index = 442; var component = (WorldProxyAnyEarnValuListenerComponent)CreateComponent(index, typeof(WorldProxyAnyEarnValuListenerComponent)); component.value = newValue; AddComponent(index, component); }
        /// <summary>
        /// Installs newValue as the listener list; the list object is kept by reference, not
        /// copied.
        /// </summary>
        public void ReplaceWorldProxyAnyEarnValuListener(System.Collections.Generic.List<IWorldProxyAnyEarnValuListener> newValue) { var index = 442; var component = (WorldProxyAnyEarnValuListenerComponent)CreateComponent(index, typeof(WorldProxyAnyEarnValuListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldProxyAnyEarnValuListener() { RemoveComponent(442); }
        /// <summary>
        /// Same pattern as the other listener adders: reuse or create the list, append, then
        /// Replace so the change is announced. Duplicates are kept.
        /// </summary>
        public void AddWorldProxyAnyEarnValuListener(IWorldProxyAnyEarnValuListener value) { var listeners = hasWorldProxyAnyEarnValuListener ? worldProxyAnyEarnValuListener.value : new System.Collections.Generic.List<IWorldProxyAnyEarnValuListener>(); listeners.Add(value); ReplaceWorldProxyAnyEarnValuListener(listeners); }
        /// <summary>
        /// Requires the component to be present. Only the first match is removed, and an emptied
        /// list detaches the component unless removeComponentWhenEmpty is false.
        /// </summary>
        public void RemoveWorldProxyAnyEarnValuListener(IWorldProxyAnyEarnValuListener value, bool removeComponentWhenEmpty = true) { var listeners = worldProxyAnyEarnValuListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldProxyAnyEarnValuListener(); } else { ReplaceWorldProxyAnyEarnValuListener(listeners); } }
        // ProxyAnyServerRespListener
        public WorldProxyAnyServerRespListenerComponent worldProxyAnyServerRespListener { get { return (WorldProxyAnyServerRespListenerComponent)GetComponent(443); } }
        /// <summary>
        /// Presence check for the ServerResp listener list at index 443.
        /// </summary>
        public bool hasWorldProxyAnyServerRespListener { get { return HasComponent(443); } }
        /// <summary>
        /// Fails if slot 443 is already occupied; use Replace or the single-listener overload
        /// instead.
        /// </summary>
        public void AddWorldProxyAnyServerRespListener(System.Collections.Generic.List<IWorldProxyAnyServerRespListener> newValue) { var index = 443; var component = (WorldProxyAnyServerRespListenerComponent)CreateComponent(index, typeof(WorldProxyAnyServerRespListenerComponent)); component.value = newValue; AddComponent(index, component); }
        public void ReplaceWorldProxyAnyServerRespListener(System.Collections.Generic.List<IWorldProxyAnyServerRespListener> newValue) { var index = 443; var component = (WorldProxyAnyServerRespListenerComponent)CreateComponent(index, typeof(WorldProxyAnyServerRespListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldProxyAnyServerRespListener() { RemoveComponent(443); }
        /// <summary>
        /// Appends to the existing list or a fresh one, then calls Replace so observers of slot 443
        /// see the change.
        /// </summary>
        public void AddWorldProxyAnyServerRespListener(IWorldProxyAnyServerRespListener value) { var listeners = hasWorldProxyAnyServerRespListener ? worldProxyAnyServerRespListener.value : new System.Collections.Generic.List<IWorldProxyAnyServerRespListener>(); listeners.Add(value); ReplaceWorldProxyAnyServerRespListener(listeners); }
        /// <summary>
        /// Removal mirrors the other listener removers. With the default flag, removing the last
        /// listener detaches slot 443 entirely.
        /// </summary>
        public void RemoveWorldProxyAnyServerRespListener(IWorldProxyAnyServerRespListener value, bool removeComponentWhenEmpty = true) { var listeners = worldProxyAnyServerRespListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldProxyAnyServerRespListener(); } else { ReplaceWorldProxyAnyServerRespListener(listeners); } }
        // EarnValu
        public World.Proxy.EarnValuComponent worldProxyEarnValu { get { return (World.Proxy.EarnValuComponent)GetComponent(198); } }
        /// <summary>
        /// Tests slot 198, which holds a currency type and amount pair.
        /// </summary>
        public bool hasWorldProxyEarnValu { get { return HasComponent(198); } }
        /// <summary>
        /// Amount is a plain int and is stored without range checks, so negative values pass
        /// through unchanged.
        /// </summary>
        public void AddWorldProxyEarnValu(CrnType newCrnType, int newAmount) { var index = 198; var component = (World.Proxy.EarnValuComponent)CreateComponent(index, typeof(World.Proxy.EarnValuComponent)); component.CrnType = newCrnType; component.Amount = newAmount; AddComponent(index, component); }
        /// <summary>
        /// Replacing writes both CrnType and Amount; neither is added to a previous amount.
        /// </summary>
        public void ReplaceWorldProxyEarnValu(CrnType newCrnType, int newAmount) { var index = 198; var component = (World.Proxy.EarnValuComponent)CreateComponent(index, typeof(World.Proxy.EarnValuComponent)); component.CrnType = newCrnType; component.Amount = newAmount; ReplaceComponent(index, component); }
        public void RemoveWorldProxyEarnValu() { RemoveComponent(198); }
        // ServerResp
        public World.Proxy.ServerResp worldProxyServerResp { get { return (World.Proxy.ServerResp)GetComponent(199); } }
        /// <summary>
        /// The component type here is World.Proxy.ServerResp itself, with no Component suffix;
        /// getter and setters all cast to it under index 199.
        /// </summary>
        public bool hasWorldProxyServerResp { get { return HasComponent(199); } }
        /// <summary>
        /// Pairs the ApiCmd string with its FF.FuncResBase response so both arrive together in one
        /// component.
        /// </summary>
        public void AddWorldProxyServerResp(string newApiCmd, FF.FuncResBase newResp) { var index = 199; var component = (World.Proxy.ServerResp)CreateComponent(index, typeof(World.Proxy.ServerResp)); component.ApiCmd = newApiCmd; component.Resp = newResp; AddComponent(index, component); }
        /// <summary>
        /// ReplaceComponent overwrites both ApiCmd and Resp; a previous response is not kept.
        /// </summary>
        public void ReplaceWorldProxyServerResp(string newApiCmd, FF.FuncResBase newResp) { var index = 199; var component = (World.Proxy.ServerResp)CreateComponent(index, typeof(World.Proxy.ServerResp)); component.ApiCmd = newApiCmd; component.Resp = newResp; ReplaceComponent(index, component); }
        public void RemoveWorldProxyServerResp() { RemoveComponent(199); }
        // UnitRemovedFromParty
        public World.Proxy.UnitRemovedFromParty worldProxyUnitRemovedFromParty { get { return (World.Proxy.UnitRemovedFromParty)GetComponent(200); } }
        public bool hasWorldProxyUnitRemovedFromParty { get { return HasComponent(200); } }
        /// <summary>
        /// EidList is stored by reference, so later edits the caller makes to that list show
        /// through the component.
        /// </summary>
        public void AddWorldProxyUnitRemovedFromParty(string newPartyID, System.Collections.Generic.List<int> newEidList) { var index = 200; var component = (World.Proxy.UnitRemovedFromParty)CreateComponent(index, typeof(World.Proxy.UnitRemovedFromParty)); component.PartyID = newPartyID; component.EidList = newEidList; AddComponent(index, component); }
        /// <summary>
        /// Replaces PartyID and the list reference together under index 200.
        /// </summary>
        public void ReplaceWorldProxyUnitRemovedFromParty(string newPartyID, System.Collections.Generic.List<int> newEidList) { var index = 200; var component = (World.Proxy.UnitRemovedFromParty)CreateComponent(index, typeof(World.Proxy.UnitRemovedFromParty)); component.PartyID = newPartyID; component.EidList = newEidList; ReplaceComponent(index, component); }
        public void RemoveWorldProxyUnitRemovedFromParty() { RemoveComponent(200); }
        // IsUpdateAccountPower
        public bool isWorldProxyUpdateAccountPower {
            // The flag's value is simply whether slot 201 is occupied; the component carries
            // meaning by presence.
            get { return HasComponent(201); }
            set {
                // Comparing first makes setting true twice, or false twice, a no-op. Without it
                // the second AddComponent would hit an occupied slot, or RemoveComponent would hit
                // an empty one.
                if (value != isWorldProxyUpdateAccountPower) {
                    var index = 201;
                    if (value) {
                        // Takes an instance from the pool for index 201 when one is available, and
                        // otherwise falls back to worldProxyUpdateAccountPowerComponent.
                        var component = GetComponentPool(index).Count > 0 ? GetComponentPool(index).Pop() : worldProxyUpdateAccountPowerComponent;
                        AddComponent(index, component);
                    } else {
                        // Setting false removes the component, which hands it back to that index's
                        // pool for later reuse.
                        RemoveComponent(index);
                    }
                }
            }
        }
        // UpdateUIStat
        public World.Proxy.UpdateUIStatComponent worldProxyUpdateUIStat { get { return (World.Proxy.UpdateUIStatComponent)GetComponent(202); } }
        /// <summary>
        /// Presence check for slot 202.
        /// </summary>
        public bool hasWorldProxyUpdateUIStat { get { return HasComponent(202); } }
        /// <summary>
        /// Carries ID, UnitEid and PartyID together; none of them is checked before AddComponent.
        /// </summary>
        public void AddWorldProxyUpdateUIStat(string newID, int newUnitEid, string newPartyID) { var index = 202; var component = (World.Proxy.UpdateUIStatComponent)CreateComponent(index, typeof(World.Proxy.UpdateUIStatComponent)); component.ID = newID; component.UnitEid = newUnitEid; component.PartyID = newPartyID; AddComponent(index, component); }
        /// <summary>
        /// All three fields are overwritten at once through ReplaceComponent.
        /// </summary>
        public void ReplaceWorldProxyUpdateUIStat(string newID, int newUnitEid, string newPartyID) { var index = 202; var component = (World.Proxy.UpdateUIStatComponent)CreateComponent(index, typeof(World.Proxy.UpdateUIStatComponent)); component.ID = newID; component.UnitEid = newUnitEid; component.PartyID = newPartyID; ReplaceComponent(index, component); }
        public void RemoveWorldProxyUpdateUIStat() { RemoveComponent(202); }
        // IsUpdateUserNightmareBuff
        public bool isWorldProxyUpdateUserNightmareBuff {
            // As with the account-power flag, true means slot 203 is occupied.
            get { return HasComponent(203); }
            set {
                // The early comparison keeps repeated assignments of the same value from adding or
                // removing twice.
                if (value != isWorldProxyUpdateUserNightmareBuff) {
                    var index = 203;
                    if (value) {
                        // Reuses a pooled index-203 instance when the pool is non-empty, and
                        // otherwise uses worldProxyUpdateUserNightmareBuffComponent.
                        var component = GetComponentPool(index).Count > 0 ? GetComponentPool(index).Pop() : worldProxyUpdateUserNightmareBuffComponent;
                        AddComponent(index, component);
                    } else {
                        RemoveComponent(index);
                    }
                }
            }
        }
    }
#endregion

#region World.Quest

    public partial class WorldEntity {
        
        // QuestAnyInstsListener
        public WorldQuestAnyInstsListenerComponent worldQuestAnyInstsListener { get { return (WorldQuestAnyInstsListenerComponent)GetComponent(444); } }
        /// <summary>
        /// Presence check for the quest listener list at index 444.
        /// </summary>
        public bool hasWorldQuestAnyInstsListener { get { return HasComponent(444); } }
        public void AddWorldQuestAnyInstsListener(System.Collections.Generic.List<IWorldQuestAnyInstsListener> newValue) { var index = 444; var component = (WorldQuestAnyInstsListenerComponent)CreateComponent(index, typeof(WorldQuestAnyInstsListenerComponent)); component.value = newValue; AddComponent(index, component); }
        public void ReplaceWorldQuestAnyInstsListener(System.Collections.Generic.List<IWorldQuestAnyInstsListener> newValue) { var index = 444; var component = (WorldQuestAnyInstsListenerComponent)CreateComponent(index, typeof(WorldQuestAnyInstsListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldQuestAnyInstsListener() { RemoveComponent(444); }
        /// <summary>
        /// Appends to the stored list or a new one and reissues Replace. A listener added twice
        /// will appear twice.
        /// </summary>
        public void AddWorldQuestAnyInstsListener(IWorldQuestAnyInstsListener value) { var listeners = hasWorldQuestAnyInstsListener ? worldQuestAnyInstsListener.value : new System.Collections.Generic.List<IWorldQuestAnyInstsListener>(); listeners.Add(value); ReplaceWorldQuestAnyInstsListener(listeners); }
        /// <summary>
        /// The component must be present. An empty list detaches slot 444 unless
        /// removeComponentWhenEmpty is false, in which case the empty list stays.
        /// </summary>
        public void RemoveWorldQuestAnyInstsListener(IWorldQuestAnyInstsListener value, bool removeComponentWhenEmpty = true) { var listeners = worldQuestAnyInstsListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldQuestAnyInstsListener(); } else { ReplaceWorldQuestAnyInstsListener(listeners); } }
        // Insts
        public World.Quest.InstsComponent worldQuestInsts { get { return (World.Quest.InstsComponent)GetComponent(204); } }
        /// <summary>
        /// Tests slot 204, which holds the quest snapshot.
        /// </summary>
        public bool hasWorldQuestInsts { get { return HasComponent(204); } }
        /// <summary>
        /// Stores gameTime with coInstsArr and coInstsDic by reference. Nothing here checks that
        /// the list and the dictionary hold the same entries, so callers must build them
        /// consistently.
        /// </summary>
        public void AddWorldQuestInsts(double newGameTime, System.Collections.Generic.List<FF.GameOpera.JsonObject.ContOpenInst> newCoInstsArr, System.Collections.Generic.Dictionary<string,FF.GameOpera.JsonObject.ContOpenInst> newCoInstsDic) { var index = 204; var component = (World.Quest.InstsComponent)CreateComponent(index, typeof(World.Quest.InstsComponent)); component.gameTime = newGameTime; component.coInstsArr = newCoInstsArr; component.coInstsDic = newCoInstsDic; AddComponent(index, component); }
        /// <summary>
        /// Replacing swaps all three values together, so the time and both collections come from
        /// one call.
        /// </summary>
        public void ReplaceWorldQuestInsts(double newGameTime, System.Collections.Generic.List<FF.GameOpera.JsonObject.ContOpenInst> newCoInstsArr, System.Collections.Generic.Dictionary<string,FF.GameOpera.JsonObject.ContOpenInst> newCoInstsDic) { var index = 204; var component = (World.Quest.InstsComponent)CreateComponent(index, typeof(World.Quest.InstsComponent)); component.gameTime = newGameTime; component.coInstsArr = newCoInstsArr; component.coInstsDic = newCoInstsDic; ReplaceComponent(index, component); }
        public void RemoveWorldQuestInsts() { RemoveComponent(204); }
    }
#endregion

#region World.Rac

    public partial class WorldEntity {

        // RacAnyCountsListener
        public WorldRacAnyCountsListenerComponent worldRacAnyCountsListener { get { return (WorldRacAnyCountsListenerComponent)GetComponent(445); } }
        /// <summary>
        /// Presence check for the Counts listener list at index 445.
        /// </summary>
        public bool hasWorldRacAnyCountsListener { get { return HasComponent(445); } }
        public void AddWorldRacAnyCountsListener(System.Collections.Generic.List<IWorldRacAnyCountsListener> newValue) { var index = 445; var component = (WorldRacAnyCountsListenerComponent)CreateComponent(index, typeof(WorldRacAnyCountsListenerComponent)); component.value = newValue; AddComponent(index, component); }
        public void ReplaceWorldRacAnyCountsListener(System.Collections.Generic.List<IWorldRacAnyCountsListener> newValue) { var index = 445; var component = (WorldRacAnyCountsListenerComponent)CreateComponent(index, typeof(WorldRacAnyCountsListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldRacAnyCountsListener() { RemoveComponent(445); }
        /// <summary>
        /// Same reuse-or-create, append, then Replace sequence as the other listener adders.
        /// </summary>
        public void AddWorldRacAnyCountsListener(IWorldRacAnyCountsListener value) { var listeners = hasWorldRacAnyCountsListener ? worldRacAnyCountsListener.value : new System.Collections.Generic.List<IWorldRacAnyCountsListener>(); listeners.Add(value); ReplaceWorldRacAnyCountsListener(listeners); }
        /// <summary>
        /// Requires slot 445 to be present. Removes the first match only and detaches the component
        /// when the list empties and the flag is true.
        /// </summary>
        public void RemoveWorldRacAnyCountsListener(IWorldRacAnyCountsListener value, bool removeComponentWhenEmpty = true) { var listeners = worldRacAnyCountsListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldRacAnyCountsListener(); } else { ReplaceWorldRacAnyCountsListener(listeners); } }
        // RacAnyIDListener
        public WorldRacAnyIDListenerComponent worldRacAnyIDListener { get { return (WorldRacAnyIDListenerComponent)GetComponent(446); } }
        /// <summary>
        /// Presence check for the ID listener list at index 446.
        /// </summary>
        public bool hasWorldRacAnyIDListener { get { return HasComponent(446); } }
        public void AddWorldRacAnyIDListener(System.Collections.Generic.List<IWorldRacAnyIDListener> newValue) { var index = 446; var component = (WorldRacAnyIDListenerComponent)CreateComponent(index, typeof(WorldRacAnyIDListenerComponent)); component.value = newValue; AddComponent(index, component); }
        public void ReplaceWorldRacAnyIDListener(System.Collections.Generic.List<IWorldRacAnyIDListener> newValue) { var index = 446; var component = (WorldRacAnyIDListenerComponent)CreateComponent(index, typeof(WorldRacAnyIDListenerComponent)); component.value = newValue; ReplaceComponent(index, component); }
        public void RemoveWorldRacAnyIDListener() { RemoveComponent(446); }
        /// <summary>
        /// Goes through Replace so the first registration creates the component and later ones
        /// update the same list.
        /// </summary>
        public void AddWorldRacAnyIDListener(IWorldRacAnyIDListener value) { var listeners = hasWorldRacAnyIDListener ? worldRacAnyIDListener.value : new System.Collections.Generic.List<IWorldRacAnyIDListener>(); listeners.Add(value); ReplaceWorldRacAnyIDListener(listeners); }
        /// <summary>
        /// Same removal rules as the other listener lists, applied to slot 446.
        /// </summary>
        public void RemoveWorldRacAnyIDListener(IWorldRacAnyIDListener value, bool removeComponentWhenEmpty = true) { var listeners = worldRacAnyIDListener.value; listeners.Remove(value); if (removeComponentWhenEmpty && listeners.Count == 0) { RemoveWorldRacAnyIDListener(); } else { ReplaceWorldRacAnyIDListener(listeners); } }
        // Counts
        public World.Rac.CountsComponent worldRacCounts { get { return (World.Rac.CountsComponent)GetComponent(205); } }
        /// <summary>
        /// Tests slot 205, which holds OpenID with its three counters.
        /// </summary>
        public bool hasWorldRacCounts { get { return HasComponent(205); } }
        /// <summary>
        /// SelVal is a long while AsCount and ClCount are ints; all four are stored as passed, with
        /// no range checks.
        /// </summary>
        public void AddWorldRacCounts(string newOpenID, long newSelVal, int newAsCount, int newClCount) { var index = 205; var component = (World.Rac.CountsComponent)CreateComponent(index, typeof(World.Rac.CountsComponent)); component.OpenID = newOpenID; component.SelVal = newSelVal; component.AsCount = newAsCount; component.ClCount = newClCount; AddComponent(index, component); }
        /// <summary>
        /// Rewrites all four fields at once; counts are replaced, not incremented.
        /// </summary>
        public void ReplaceWorldRacCounts(string newOpenID, long newSelVal, int newAsCount, int newClCount) { var index = 205; var component = (World.Rac.CountsComponent)CreateComponent(index, typeof(World.Rac.CountsComponent)); component.OpenID = newOpenID; component.SelVal = newSelVal; component.AsCount = newAsCount; component.ClCount = newClCount; ReplaceComponent(index, component); }
        public void RemoveWorldRacCounts() { RemoveComponent(205); }
        // CurrentPlayingID
        public World.Rac.CurrentPlayingIDComponent worldRacCurrentPlayingID { get { return (World.Rac.CurrentPlayingIDComponent)GetComponent(206); } }
        /// <summary>
        /// Presence check for slot 206.
        /// </summary>
        public bool hasWorldRacCurrentPlayingID { get { return HasComponent(206); } }
        /// <summary>
        /// Add fails if slot 206 is already set, and the string is stored unchecked.
        /// </summary>
        public void AddWorldRacCurrentPlayingID(string newValue) { var index = 206; var component = (World.Rac.CurrentPlayingIDComponent)CreateComponent(index, typeof(World.Rac.CurrentPlayingIDComponent)); component.Value = newValue; AddComponent(index, component); }
    }
#endregion
