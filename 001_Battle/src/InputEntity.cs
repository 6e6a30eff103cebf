#pragma warning disable 1591

/// <summary>
/// Sealed entity type for the input context. It adds no instance fields: every request lives in the
/// base Entity's component slots, and the only fields declared here are static fallback objects for
/// the marker components.
/// </summary>
public sealed class InputEntity : Entitas.Entity {

    /// <summary>
    /// Casts whatever occupies the FFInputAchieveFinish slot. Entitas's GetComponent throws when
    /// the slot is empty, so check hasFFInputAchieveFinish before reading.
    /// </summary>
    public FFInput.AchieveFinishComponent fFInputAchieveFinish { get { return (FFInput.AchieveFinishComponent)GetComponent(FFInputComponentsLookup.FFInputAchieveFinish); } }
    public bool hasFFInputAchieveFinish { get { return HasComponent(FFInputComponentsLookup.FFInputAchieveFinish); } }

    /// <summary>
    /// CreateComponent may return an instance from the pool that was left over from an earlier
    /// removal, so groupID is always overwritten before the add. AddComponent rejects an entity
    /// that already has this component, so a second request on the same entity must go through
    /// ReplaceFFInputAchieveFinish.
    /// </summary>
    public void AddFFInputAchieveFinish(string newGroupID) {
        var index = FFInputComponentsLookup.FFInputAchieveFinish;
        var component = (FFInput.AchieveFinishComponent)CreateComponent(index, typeof(FFInput.AchieveFinishComponent));
        component.groupID = newGroupID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component is present. A new instance is filled, not the current one
    /// edited in place, so the slot moves from the old value to the new one in a single
    /// ReplaceComponent step, and any previous instance goes back to the pool.
    /// </summary>
    public void ReplaceFFInputAchieveFinish(string newGroupID) {
        var index = FFInputComponentsLookup.FFInputAchieveFinish;
        var component = (FFInput.AchieveFinishComponent)CreateComponent(index, typeof(FFInput.AchieveFinishComponent));
        component.groupID = newGroupID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas's RemoveComponent throws when the component is absent, so guard with
    /// hasFFInputAchieveFinish if you are unsure. The removed object goes to the pool that later
    /// CreateComponent calls draw from.
    /// </summary>
    public void RemoveFFInputAchieveFinish() {
        RemoveComponent(FFInputComponentsLookup.FFInputAchieveFinish);
    }

    /// <summary>
    /// Static fallback for the ArenaBattleGiveUp marker, shared by every InputEntity. It is used
    /// only when the pool for this index is empty, so several entities can hold this same object at
    /// once.
    /// </summary>
    static readonly FFInput.ArenaBattleGiveUpComponent fFInputArenaBattleGiveUpComponent = new FFInput.ArenaBattleGiveUpComponent();

    /// <summary>
    /// Exposes the marker as a bool. The setter first compares the value with the current state. So
    /// setting true when the marker is already present, or false when it is absent, does nothing,
    /// and AddComponent's duplicate check and RemoveComponent's missing check are never reached.
    /// </summary>
    public bool isFFInputArenaBattleGiveUp {
        get { return HasComponent(FFInputComponentsLookup.FFInputArenaBattleGiveUp); }
        set {
            if (value != isFFInputArenaBattleGiveUp) {
                var index = FFInputComponentsLookup.FFInputArenaBattleGiveUp;
                if (value) {
                    // Takes an instance from this index's pool when the pool has one. With a Count
                    // of 0 it falls back to the shared static object rather than allocating.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fFInputArenaBattleGiveUpComponent;

                    AddComponent(index, component);
                } else {
                    // Removal pushes the instance into the pool, even the shared static one, so a
                    // later set to true on any entity may pop that same object again.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Three-string start request. As with the other getters, reading it without the component
    /// present throws.
    /// </summary>
    public FFInput.ArenaBattleStartComponent fFInputArenaBattleStart { get { return (FFInput.ArenaBattleStartComponent)GetComponent(FFInputComponentsLookup.FFInputArenaBattleStart); } }
    public bool hasFFInputArenaBattleStart { get { return HasComponent(FFInputComponentsLookup.FFInputArenaBattleStart); } }

    /// <summary>
    /// Assigns goHash, openID and opponentGameUID in parameter order. All three are written on
    /// every call, so no value from a pooled instance's earlier use survives. Null or empty strings
    /// are stored as passed, because nothing here checks them.
    /// </summary>
    public void AddFFInputArenaBattleStart(string newGoHash, string newOpenID, string newOpponentGameUID) {
        var index = FFInputComponentsLookup.FFInputArenaBattleStart;
        var component = (FFInput.ArenaBattleStartComponent)CreateComponent(index, typeof(FFInput.ArenaBattleStartComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        component.opponentGameUID = newOpponentGameUID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same field assignments as AddFFInputArenaBattleStart, but through ReplaceComponent, so use
    /// it when the entity may already hold a start request.
    /// </summary>
    public void ReplaceFFInputArenaBattleStart(string newGoHash, string newOpenID, string newOpponentGameUID) {
        var index = FFInputComponentsLookup.FFInputArenaBattleStart;
        var component = (FFInput.ArenaBattleStartComponent)CreateComponent(index, typeof(FFInput.ArenaBattleStartComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        component.opponentGameUID = newOpponentGameUID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no ArenaBattleStart component is present.
    /// </summary>
    public void RemoveFFInputArenaBattleStart() {
        RemoveComponent(FFInputComponentsLookup.FFInputArenaBattleStart);
    }

    /// <summary>
    /// Join request holding an int WorldUnitEid, an int SlotIdx and a BattleName.
    /// </summary>
    public FFInput.BattleJoinComponent fFInputBattleJoin { get { return (FFInput.BattleJoinComponent)GetComponent(FFInputComponentsLookup.FFInputBattleJoin); } }
    public bool hasFFInputBattleJoin { get { return HasComponent(FFInputComponentsLookup.FFInputBattleJoin); } }

    /// <summary>
    /// All three values are stored unchecked. A negative or out-of-range SlotIdx passes straight to
    /// whatever reads the component.
    /// </summary>
    public void AddFFInputBattleJoin(int newWorldUnitEid, int newSlotIdx, string newBattleName) {
        var index = FFInputComponentsLookup.FFInputBattleJoin;
        var component = (FFInput.BattleJoinComponent)CreateComponent(index, typeof(FFInput.BattleJoinComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new BattleJoin instance and swaps it in, so this also works when no join request
    /// exists yet.
    /// </summary>
    public void ReplaceFFInputBattleJoin(int newWorldUnitEid, int newSlotIdx, string newBattleName) {
        var index = FFInputComponentsLookup.FFInputBattleJoin;
        var component = (FFInput.BattleJoinComponent)CreateComponent(index, typeof(FFInput.BattleJoinComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails in the base Entity when the component is missing. Check hasFFInputBattleJoin first.
    /// </summary>
    public void RemoveFFInputBattleJoin() {
        RemoveComponent(FFInputComponentsLookup.FFInputBattleJoin);
    }

    /// <summary>
    /// Retreat request. Unlike BattleJoin it carries a second slot index, DstSlotIdx.
    /// </summary>
    public FFInput.BattleRetreatComponent fFInputBattleRetreat { get { return (FFInput.BattleRetreatComponent)GetComponent(FFInputComponentsLookup.FFInputBattleRetreat); } }
    public bool hasFFInputBattleRetreat { get { return HasComponent(FFInputComponentsLookup.FFInputBattleRetreat); } }

    /// <summary>
    /// SlotIdx and DstSlotIdx are assigned independently. Equal values, such as 2 and 2, are stored
    /// as they are, with no comparison between them.
    /// </summary>
    public void AddFFInputBattleRetreat(int newWorldUnitEid, int newSlotIdx, int newDstSlotIdx, string newBattleName) {
        var index = FFInputComponentsLookup.FFInputBattleRetreat;
        var component = (FFInput.BattleRetreatComponent)CreateComponent(index, typeof(FFInput.BattleRetreatComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.DstSlotIdx = newDstSlotIdx;
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace variant of the retreat request. Every one of the four fields is rewritten, so a
    /// partial update is not possible.
    /// </summary>
    public void ReplaceFFInputBattleRetreat(int newWorldUnitEid, int newSlotIdx, int newDstSlotIdx, string newBattleName) {
        var index = FFInputComponentsLookup.FFInputBattleRetreat;
        var component = (FFInput.BattleRetreatComponent)CreateComponent(index, typeof(FFInput.BattleRetreatComponent));
        component.WorldUnitEid = newWorldUnitEid;
        component.SlotIdx = newSlotIdx;
        component.DstSlotIdx = newDstSlotIdx;
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the retreat request and returns its instance to the pool.
    /// </summary>
    public void RemoveFFInputBattleRetreat() {
        RemoveComponent(FFInputComponentsLookup.FFInputBattleRetreat);
    }

    /// <summary>
    /// Swap request naming two units by their world ids.
    /// </summary>
    public FFInput.BattleSwapComponent fFInputBattleSwap { get { return (FFInput.BattleSwapComponent)GetComponent(FFInputComponentsLookup.FFInputBattleSwap); } }
    public bool hasFFInputBattleSwap { get { return HasComponent(FFInputComponentsLookup.FFInputBattleSwap); } }

    /// <summary>
    /// The argument order differs from Join and Retreat: BattleName comes first, then the source
    /// and destination ids. Exchanging newSrcWorldUnitEid and newDstWorldUnitEid stores the reverse
    /// swap, with no error.
    /// </summary>
    public void AddFFInputBattleSwap(string newBattleName, int newSrcWorldUnitEid, int newDstWorldUnitEid) {
        var index = FFInputComponentsLookup.FFInputBattleSwap;
        var component = (FFInput.BattleSwapComponent)CreateComponent(index, typeof(FFInput.BattleSwapComponent));
        component.BattleName = newBattleName;
        component.SrcWorldUnitEid = newSrcWorldUnitEid;
        component.DstWorldUnitEid = newDstWorldUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same order as AddFFInputBattleSwap: name, source id, destination id.
    /// </summary>
    public void ReplaceFFInputBattleSwap(string newBattleName, int newSrcWorldUnitEid, int newDstWorldUnitEid) {
        var index = FFInputComponentsLookup.FFInputBattleSwap;
        var component = (FFInput.BattleSwapComponent)CreateComponent(index, typeof(FFInput.BattleSwapComponent));
        component.BattleName = newBattleName;
        component.SrcWorldUnitEid = newSrcWorldUnitEid;
        component.DstWorldUnitEid = newDstWorldUnitEid;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no swap request is present.
    /// </summary>
    public void RemoveFFInputBattleSwap() {
        RemoveComponent(FFInputComponentsLookup.FFInputBattleSwap);
    }

    /// <summary>
    /// Unlike the ArenaBattleGiveUp marker, this give-up is a data component that carries a
    /// BattleName. It therefore uses a getter with Add, Replace and Remove rather than a bool
    /// property.
    /// </summary>
    public FFInput.EntryBattleGiveUpComponent fFInputEntryBattleGiveUp { get { return (FFInput.EntryBattleGiveUpComponent)GetComponent(FFInputComponentsLookup.FFInputEntryBattleGiveUp); } }
    public bool hasFFInputEntryBattleGiveUp { get { return HasComponent(FFInputComponentsLookup.FFInputEntryBattleGiveUp); } }

    /// <summary>
    /// Stores only BattleName. A pooled instance has its previous name overwritten.
    /// </summary>
    public void AddFFInputEntryBattleGiveUp(string newBattleName) {
        var index = FFInputComponentsLookup.FFInputEntryBattleGiveUp;
        var component = (FFInput.EntryBattleGiveUpComponent)CreateComponent(index, typeof(FFInput.EntryBattleGiveUpComponent));
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this instead of Add when a give-up request may already be attached, because AddComponent
    /// rejects duplicates.
    /// </summary>
    public void ReplaceFFInputEntryBattleGiveUp(string newBattleName) {
        var index = FFInputComponentsLookup.FFInputEntryBattleGiveUp;
        var component = (FFInput.EntryBattleGiveUpComponent)CreateComponent(index, typeof(FFInput.EntryBattleGiveUpComponent));
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputEntryBattleGiveUp() {
        RemoveComponent(FFInputComponentsLookup.FFInputEntryBattleGiveUp);
    }

    /// <summary>
    /// Four-field request mixing three strings with the bool FlatValuResult.
    /// </summary>
    public FFInput.GachaBoxComponent fFInputGachaBox { get { return (FFInput.GachaBoxComponent)GetComponent(FFInputComponentsLookup.FFInputGachaBox); } }
    public bool hasFFInputGachaBox { get { return HasComponent(FFInputComponentsLookup.FFInputGachaBox); } }

    /// <summary>
    /// FlatValuResult is written on every call, like the strings. A pooled instance whose flag was
    /// true before is reset to the passed value rather than keeping the old one.
    /// </summary>
    public void AddFFInputGachaBox(string newGachaIDPrefix, bool newFlatValuResult, string newGachaUI, string newLimitOpenID) {
        var index = FFInputComponentsLookup.FFInputGachaBox;
        var component = (FFInput.GachaBoxComponent)CreateComponent(index, typeof(FFInput.GachaBoxComponent));
        component.GachaIDPrefix = newGachaIDPrefix;
        component.FlatValuResult = newFlatValuResult;
        component.GachaUI = newGachaUI;
        component.LimitOpenID = newLimitOpenID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rewrites all four fields on a new instance before ReplaceComponent.
    /// </summary>
    public void ReplaceFFInputGachaBox(string newGachaIDPrefix, bool newFlatValuResult, string newGachaUI, string newLimitOpenID) {
        var index = FFInputComponentsLookup.FFInputGachaBox;
        var component = (FFInput.GachaBoxComponent)CreateComponent(index, typeof(FFInput.GachaBoxComponent));
        component.GachaIDPrefix = newGachaIDPrefix;
        component.FlatValuResult = newFlatValuResult;
        component.GachaUI = newGachaUI;
        component.LimitOpenID = newLimitOpenID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if the GachaBox component is missing.
    /// </summary>
    public void RemoveFFInputGachaBox() {
        RemoveComponent(FFInputComponentsLookup.FFInputGachaBox);
    }

    /// <summary>
    /// Request keyed by a string UnitGuid, not by the int world ids the battle requests use.
    /// </summary>
    public FFInput.LeavePartyAllComponent fFInputLeavePartyAll { get { return (FFInput.LeavePartyAllComponent)GetComponent(FFInputComponentsLookup.FFInputLeavePartyAll); } }
    public bool hasFFInputLeavePartyAll { get { return HasComponent(FFInputComponentsLookup.FFInputLeavePartyAll); } }

    /// <summary>
    /// Stores UnitGuid as given. An empty or null string is not rejected here.
    /// </summary>
    public void AddFFInputLeavePartyAll(string newUnitGuid) {
        var index = FFInputComponentsLookup.FFInputLeavePartyAll;
        var component = (FFInput.LeavePartyAllComponent)CreateComponent(index, typeof(FFInput.LeavePartyAllComponent));
        component.UnitGuid = newUnitGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces any existing LeavePartyAll request with one for newUnitGuid.
    /// </summary>
    public void ReplaceFFInputLeavePartyAll(string newUnitGuid) {
        var index = FFInputComponentsLookup.FFInputLeavePartyAll;
        var component = (FFInput.LeavePartyAllComponent)CreateComponent(index, typeof(FFInput.LeavePartyAllComponent));
        component.UnitGuid = newUnitGuid;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputLeavePartyAll() {
        RemoveComponent(FFInputComponentsLookup.FFInputLeavePartyAll);
    }

    /// <summary>
    /// Holds one MsgGUID identifying a mail entry.
    /// </summary>
    public FFInput.MailboxGetMailRewardComponent fFInputMailboxGetMailReward { get { return (FFInput.MailboxGetMailRewardComponent)GetComponent(FFInputComponentsLookup.FFInputMailboxGetMailReward); } }
    public bool hasFFInputMailboxGetMailReward { get { return HasComponent(FFInputComponentsLookup.FFInputMailboxGetMailReward); } }

    /// <summary>
    /// Single-field request. Overwriting MsgGUID clears any id left on a pooled instance.
    /// </summary>
    public void AddFFInputMailboxGetMailReward(string newMsgGUID) {
        var index = FFInputComponentsLookup.FFInputMailboxGetMailReward;
        var component = (FFInput.MailboxGetMailRewardComponent)CreateComponent(index, typeof(FFInput.MailboxGetMailRewardComponent));
        component.MsgGUID = newMsgGUID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a mail-reward request already exists.
    /// </summary>
    public void ReplaceFFInputMailboxGetMailReward(string newMsgGUID) {
        var index = FFInputComponentsLookup.FFInputMailboxGetMailReward;
        var component = (FFInput.MailboxGetMailRewardComponent)CreateComponent(index, typeof(FFInput.MailboxGetMailRewardComponent));
        component.MsgGUID = newMsgGUID;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputMailboxGetMailReward() {
        RemoveComponent(FFInputComponentsLookup.FFInputMailboxGetMailReward);
    }

    /// <summary>
    /// Carries a goHash alongside the MsgGUID, unlike the plain mail reward.
    /// </summary>
    public FFInput.MailboxGetNoticeRewardComponent fFInputMailboxGetNoticeReward { get { return (FFInput.MailboxGetNoticeRewardComponent)GetComponent(FFInputComponentsLookup.FFInputMailboxGetNoticeReward); } }
    public bool hasFFInputMailboxGetNoticeReward { get { return HasComponent(FFInputComponentsLookup.FFInputMailboxGetNoticeReward); } }

    /// <summary>
    /// Both strings are always assigned, in parameter order: goHash first, then MsgGUID.
    /// </summary>
    public void AddFFInputMailboxGetNoticeReward(string newGoHash, string newMsgGUID) {
        var index = FFInputComponentsLookup.FFInputMailboxGetNoticeReward;
        var component = (FFInput.MailboxGetNoticeRewardComponent)CreateComponent(index, typeof(FFInput.MailboxGetNoticeRewardComponent));
        component.goHash = newGoHash;
        component.MsgGUID = newMsgGUID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace variant. Both fields are rewritten together.
    /// </summary>
    public void ReplaceFFInputMailboxGetNoticeReward(string newGoHash, string newMsgGUID) {
        var index = FFInputComponentsLookup.FFInputMailboxGetNoticeReward;
        var component = (FFInput.MailboxGetNoticeRewardComponent)CreateComponent(index, typeof(FFInput.MailboxGetNoticeRewardComponent));
        component.goHash = newGoHash;
        component.MsgGUID = newMsgGUID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no notice-reward request is present.
    /// </summary>
    public void RemoveFFInputMailboxGetNoticeReward() {
        RemoveComponent(FFInputComponentsLookup.FFInputMailboxGetNoticeReward);
    }

    /// <summary>
    /// Shared static fallback for the MailboxReceiveAllMailTo1 marker, used only when that index's
    /// pool is empty.
    /// </summary>
    static readonly FFInput.MailboxReceiveAllMailTo1Component fFInputMailboxReceiveAllMailTo1Component = new FFInput.MailboxReceiveAllMailTo1Component();

    /// <summary>
    /// The bool setter adds or removes the marker only when the requested state differs from the
    /// current one. Repeated sets to the same value are ignored.
    /// </summary>
    public bool isFFInputMailboxReceiveAllMailTo1 {
        get { return HasComponent(FFInputComponentsLookup.FFInputMailboxReceiveAllMailTo1); }
        set {
            if (value != isFFInputMailboxReceiveAllMailTo1) {
                var index = FFInputComponentsLookup.FFInputMailboxReceiveAllMailTo1;
                if (value) {
                    // Pool first, then the static object, as for the other markers.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fFInputMailboxReceiveAllMailTo1Component;

                    AddComponent(index, component);
                } else {
                    // Returns the instance to the pool, where any entity's next set to true can
                    // reuse it.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback object for the MainBattleDefeatConfirm marker.
    /// </summary>
    static readonly FFInput.MainBattleDefeatConfirmComponent fFInputMainBattleDefeatConfirmComponent = new FFInput.MainBattleDefeatConfirmComponent();

    /// <summary>
    /// The setter toggles the marker. Assigning true twice adds it once, and assigning false when
    /// it is absent is a no-op.
    /// </summary>
    public bool isFFInputMainBattleDefeatConfirm {
        get { return HasComponent(FFInputComponentsLookup.FFInputMainBattleDefeatConfirm); }
        set {
            if (value != isFFInputMainBattleDefeatConfirm) {
                var index = FFInputComponentsLookup.FFInputMainBattleDefeatConfirm;
                if (value) {
                    // When the pool has a previously removed instance it is reused. Otherwise the
                    // static object above is attached.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fFInputMainBattleDefeatConfirmComponent;

                    AddComponent(index, component);
                } else {
                    // Runs only when the marker was present, so RemoveComponent's
                    // missing-component check cannot fire from here.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Shared fallback object for the MainBattleResume marker.
    /// </summary>
    static readonly FFInput.MainBattleResumeComponent fFInputMainBattleResumeComponent = new FFInput.MainBattleResumeComponent();

    /// <summary>
    /// Same toggle pattern as the other markers. The getter is a plain slot test and never throws.
    /// </summary>
    public bool isFFInputMainBattleResume {
        get { return HasComponent(FFInputComponentsLookup.FFInputMainBattleResume); }
        set {
            if (value != isFFInputMainBattleResume) {
                var index = FFInputComponentsLookup.FFInputMainBattleResume;
                if (value) {
                    // Reuses a pooled instance if any, else the shared static one.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fFInputMainBattleResumeComponent;

                    AddComponent(index, component);
                } else {
                    // The removed object, which may be the shared static one, goes back into the
                    // pool for this index.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Wraps one GameEnums.MarketBoxType in its Value field.
    /// </summary>
    public FFInput.MarketBoxTypeComponent fFInputMarketBoxType { get { return (FFInput.MarketBoxTypeComponent)GetComponent(FFInputComponentsLookup.FFInputMarketBoxType); } }
    public bool hasFFInputMarketBoxType { get { return HasComponent(FFInputComponentsLookup.FFInputMarketBoxType); } }

    /// <summary>
    /// The enum is stored as passed. C# does not check enum casts, so a number outside the declared
    /// members would be stored too.
    /// </summary>
    public void AddFFInputMarketBoxType(GameEnums.MarketBoxType newValue) {
        var index = FFInputComponentsLookup.FFInputMarketBoxType;
        var component = (FFInput.MarketBoxTypeComponent)CreateComponent(index, typeof(FFInput.MarketBoxTypeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored box type in one step.
    /// </summary>
    public void ReplaceFFInputMarketBoxType(GameEnums.MarketBoxType newValue) {
        var index = FFInputComponentsLookup.FFInputMarketBoxType;
        var component = (FFInput.MarketBoxTypeComponent)CreateComponent(index, typeof(FFInput.MarketBoxTypeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no MarketBoxType is attached.
    /// </summary>
    public void RemoveFFInputMarketBoxType() {
        RemoveComponent(FFInputComponentsLookup.FFInputMarketBoxType);
    }

    /// <summary>
    /// Carries one BuildingID string.
    /// </summary>
    public FFInput.OpenVillageBuildingComponent fFInputOpenVillageBuilding { get { return (FFInput.OpenVillageBuildingComponent)GetComponent(FFInputComponentsLookup.FFInputOpenVillageBuilding); } }
    public bool hasFFInputOpenVillageBuilding { get { return HasComponent(FFInputComponentsLookup.FFInputOpenVillageBuilding); } }

    /// <summary>
    /// BuildingID is overwritten on the possibly pooled instance before the add.
    /// </summary>
    public void AddFFInputOpenVillageBuilding(string newBuildingID) {
        var index = FFInputComponentsLookup.FFInputOpenVillageBuilding;
        var component = (FFInput.OpenVillageBuildingComponent)CreateComponent(index, typeof(FFInput.OpenVillageBuildingComponent));
        component.BuildingID = newBuildingID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this when a building request may already be attached.
    /// </summary>
    public void ReplaceFFInputOpenVillageBuilding(string newBuildingID) {
        var index = FFInputComponentsLookup.FFInputOpenVillageBuilding;
        var component = (FFInput.OpenVillageBuildingComponent)CreateComponent(index, typeof(FFInput.OpenVillageBuildingComponent));
        component.BuildingID = newBuildingID;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputOpenVillageBuilding() {
        RemoveComponent(FFInputComponentsLookup.FFInputOpenVillageBuilding);
    }

    /// <summary>
    /// Signals completed preloading for the battle named in BattleName.
    /// </summary>
    public FFInput.PreloadUnitFinishedComponent fFInputPreloadUnitFinished { get { return (FFInput.PreloadUnitFinishedComponent)GetComponent(FFInputComponentsLookup.FFInputPreloadUnitFinished); } }
    public bool hasFFInputPreloadUnitFinished { get { return HasComponent(FFInputComponentsLookup.FFInputPreloadUnitFinished); } }

    /// <summary>
    /// Only BattleName is set. The same single-string shape as EntryBattleGiveUp, but a separate
    /// slot index.
    /// </summary>
    public void AddFFInputPreloadUnitFinished(string newBattleName) {
        var index = FFInputComponentsLookup.FFInputPreloadUnitFinished;
        var component = (FFInput.PreloadUnitFinishedComponent)CreateComponent(index, typeof(FFInput.PreloadUnitFinishedComponent));
        component.BattleName = newBattleName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces an earlier preload notice rather than failing as Add would.
    /// </summary>
    public void ReplaceFFInputPreloadUnitFinished(string newBattleName) {
        var index = FFInputComponentsLookup.FFInputPreloadUnitFinished;
        var component = (FFInput.PreloadUnitFinishedComponent)CreateComponent(index, typeof(FFInput.PreloadUnitFinishedComponent));
        component.BattleName = newBattleName;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputPreloadUnitFinished() {
        RemoveComponent(FFInputComponentsLookup.FFInputPreloadUnitFinished);
    }

    /// <summary>
    /// Holds a lowercase openID field, matching the naming in the shop and arena requests.
    /// </summary>
    public FFInput.QuestFinishComponent fFInputQuestFinish { get { return (FFInput.QuestFinishComponent)GetComponent(FFInputComponentsLookup.FFInputQuestFinish); } }
    public bool hasFFInputQuestFinish { get { return HasComponent(FFInputComponentsLookup.FFInputQuestFinish); } }

    /// <summary>
    /// Stores openID unchecked, overwriting any pooled value.
    /// </summary>
    public void AddFFInputQuestFinish(string newOpenID) {
        var index = FFInputComponentsLookup.FFInputQuestFinish;
        var component = (FFInput.QuestFinishComponent)CreateComponent(index, typeof(FFInput.QuestFinishComponent));
        component.openID = newOpenID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rewrites openID on a new instance and swaps it in.
    /// </summary>
    public void ReplaceFFInputQuestFinish(string newOpenID) {
        var index = FFInputComponentsLookup.FFInputQuestFinish;
        var component = (FFInput.QuestFinishComponent)CreateComponent(index, typeof(FFInput.QuestFinishComponent));
        component.openID = newOpenID;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputQuestFinish() {
        RemoveComponent(FFInputComponentsLookup.FFInputQuestFinish);
    }

    /// <summary>
    /// Purchase request with three strings and the bool sendToMail.
    /// </summary>
    public FFInput.ShopBuyPrdCrnComponent fFInputShopBuyPrdCrn { get { return (FFInput.ShopBuyPrdCrnComponent)GetComponent(FFInputComponentsLookup.FFInputShopBuyPrdCrn); } }
    public bool hasFFInputShopBuyPrdCrn { get { return HasComponent(FFInputComponentsLookup.FFInputShopBuyPrdCrn); } }

    /// <summary>
    /// All four fields are assigned on every call. sendToMail is therefore never inherited from a
    /// pooled instance.
    /// </summary>
    public void AddFFInputShopBuyPrdCrn(string newGoHash, string newOpenID, string newCmTypeID, bool newSendToMail) {
        var index = FFInputComponentsLookup.FFInputShopBuyPrdCrn;
        var component = (FFInput.ShopBuyPrdCrnComponent)CreateComponent(index, typeof(FFInput.ShopBuyPrdCrnComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        component.cmTypeID = newCmTypeID;
        component.sendToMail = newSendToMail;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace variant. Pass every field again, because none keeps its earlier value.
    /// </summary>
    public void ReplaceFFInputShopBuyPrdCrn(string newGoHash, string newOpenID, string newCmTypeID, bool newSendToMail) {
        var index = FFInputComponentsLookup.FFInputShopBuyPrdCrn;
        var component = (FFInput.ShopBuyPrdCrnComponent)CreateComponent(index, typeof(FFInput.ShopBuyPrdCrnComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        component.cmTypeID = newCmTypeID;
        component.sendToMail = newSendToMail;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no ShopBuyPrdCrn request is present.
    /// </summary>
    public void RemoveFFInputShopBuyPrdCrn() {
        RemoveComponent(FFInputComponentsLookup.FFInputShopBuyPrdCrn);
    }

    /// <summary>
    /// Two-string purchase request with goHash and openID but no sendToMail flag.
    /// </summary>
    public FFInput.ShopBuyVaryPriceComponent fFInputShopBuyVaryPrice { get { return (FFInput.ShopBuyVaryPriceComponent)GetComponent(FFInputComponentsLookup.FFInputShopBuyVaryPrice); } }
    public bool hasFFInputShopBuyVaryPrice { get { return HasComponent(FFInputComponentsLookup.FFInputShopBuyVaryPrice); } }

    /// <summary>
    /// Both strings are stored as passed, goHash first.
    /// </summary>
    public void AddFFInputShopBuyVaryPrice(string newGoHash, string newOpenID) {
        var index = FFInputComponentsLookup.FFInputShopBuyVaryPrice;
        var component = (FFInput.ShopBuyVaryPriceComponent)CreateComponent(index, typeof(FFInput.ShopBuyVaryPriceComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a new instance with both fields rewritten.
    /// </summary>
    public void ReplaceFFInputShopBuyVaryPrice(string newGoHash, string newOpenID) {
        var index = FFInputComponentsLookup.FFInputShopBuyVaryPrice;
        var component = (FFInput.ShopBuyVaryPriceComponent)CreateComponent(index, typeof(FFInput.ShopBuyVaryPriceComponent));
        component.goHash = newGoHash;
        component.openID = newOpenID;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputShopBuyVaryPrice() {
        RemoveComponent(FFInputComponentsLookup.FFInputShopBuyVaryPrice);
    }

    /// <summary>
    /// Holds an int soonCount.
    /// </summary>
    public FFInput.SoonGetRewardComponent fFInputSoonGetReward { get { return (FFInput.SoonGetRewardComponent)GetComponent(FFInputComponentsLookup.FFInputSoonGetReward); } }
    public bool hasFFInputSoonGetReward { get { return HasComponent(FFInputComponentsLookup.FFInputSoonGetReward); } }

    /// <summary>
    /// No range check: 0 or a negative soonCount is stored the same way as a positive one.
    /// </summary>
    public void AddFFInputSoonGetReward(int newSoonCount) {
        var index = FFInputComponentsLookup.FFInputSoonGetReward;
        var component = (FFInput.SoonGetRewardComponent)CreateComponent(index, typeof(FFInput.SoonGetRewardComponent));
        component.soonCount = newSoonCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored count outright rather than adding to it. Replacing 3 with 2 leaves 2,
    /// not 5.
    /// </summary>
    public void ReplaceFFInputSoonGetReward(int newSoonCount) {
        var index = FFInputComponentsLookup.FFInputSoonGetReward;
        var component = (FFInput.SoonGetRewardComponent)CreateComponent(index, typeof(FFInput.SoonGetRewardComponent));
        component.soonCount = newSoonCount;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputSoonGetReward() {
        RemoveComponent(FFInputComponentsLookup.FFInputSoonGetReward);
    }

    /// <summary>
    /// StoryID plus two independent bools, FromMainBattle and Skipped.
    /// </summary>
    public FFInput.StoryFinishedComponent fFInputStoryFinished { get { return (FFInput.StoryFinishedComponent)GetComponent(FFInputComponentsLookup.FFInputStoryFinished); } }
    public bool hasFFInputStoryFinished { get { return HasComponent(FFInputComponentsLookup.FFInputStoryFinished); } }

    /// <summary>
    /// Both bools are always written, so a pooled instance cannot carry over an earlier Skipped
    /// value of true.
    /// </summary>
    public void AddFFInputStoryFinished(string newStoryID, bool newFromMainBattle, bool newSkipped) {
        var index = FFInputComponentsLookup.FFInputStoryFinished;
        var component = (FFInput.StoryFinishedComponent)CreateComponent(index, typeof(FFInput.StoryFinishedComponent));
        component.StoryID = newStoryID;
        component.FromMainBattle = newFromMainBattle;
        component.Skipped = newSkipped;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rewrites all three fields on a new instance before ReplaceComponent.
    /// </summary>
    public void ReplaceFFInputStoryFinished(string newStoryID, bool newFromMainBattle, bool newSkipped) {
        var index = FFInputComponentsLookup.FFInputStoryFinished;
        var component = (FFInput.StoryFinishedComponent)CreateComponent(index, typeof(FFInput.StoryFinishedComponent));
        component.StoryID = newStoryID;
        component.FromMainBattle = newFromMainBattle;
        component.Skipped = newSkipped;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no StoryFinished component is attached.
    /// </summary>
    public void RemoveFFInputStoryFinished() {
        RemoveComponent(FFInputComponentsLookup.FFInputStoryFinished);
    }

    /// <summary>
    /// Shared fallback object for the marker whose component type sits in the nested
    /// FFInput.TestMain namespace.
    /// </summary>
    static readonly FFInput.TestMain.ResetAccInfoComponent fFInputTestMainResetAccInfoComponent = new FFInput.TestMain.ResetAccInfoComponent();

    /// <summary>
    /// The toggle works like the other markers. Only the component's namespace differs, and the
    /// lookup index name joins the namespace parts.
    /// </summary>
    public bool isFFInputTestMainResetAccInfo {
        get { return HasComponent(FFInputComponentsLookup.FFInputTestMainResetAccInfo); }
        set {
            if (value != isFFInputTestMainResetAccInfo) {
                var index = FFInputComponentsLookup.FFInputTestMainResetAccInfo;
                if (value) {
                    // Takes a pooled instance when available, else the static object.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : fFInputTestMainResetAccInfoComponent;

                    AddComponent(index, component);
                } else {
                    // Reached only when the marker is present, and returns the instance to the
                    // pool.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Test-mode request pairing an int OldUnitWorldEID with a string Guid.
    /// </summary>
    public FFInput.TestMode.SkillTesterSwitchUnitComponent fFInputTestModeSkillTesterSwitchUnit { get { return (FFInput.TestMode.SkillTesterSwitchUnitComponent)GetComponent(FFInputComponentsLookup.FFInputTestModeSkillTesterSwitchUnit); } }
    public bool hasFFInputTestModeSkillTesterSwitchUnit { get { return HasComponent(FFInputComponentsLookup.FFInputTestModeSkillTesterSwitchUnit); } }

    /// <summary>
    /// The int id and the string Guid are both assigned on every call. Nothing ties one to the
    /// other here.
    /// </summary>
    public void AddFFInputTestModeSkillTesterSwitchUnit(int newOldUnitWorldEID, string newGuid) {
        var index = FFInputComponentsLookup.FFInputTestModeSkillTesterSwitchUnit;
        var component = (FFInput.TestMode.SkillTesterSwitchUnitComponent)CreateComponent(index, typeof(FFInput.TestMode.SkillTesterSwitchUnitComponent));
        component.OldUnitWorldEID = newOldUnitWorldEID;
        component.Guid = newGuid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace variant with the same two fields.
    /// </summary>
    public void ReplaceFFInputTestModeSkillTesterSwitchUnit(int newOldUnitWorldEID, string newGuid) {
        var index = FFInputComponentsLookup.FFInputTestModeSkillTesterSwitchUnit;
        var component = (FFInput.TestMode.SkillTesterSwitchUnitComponent)CreateComponent(index, typeof(FFInput.TestMode.SkillTesterSwitchUnitComponent));
        component.OldUnitWorldEID = newOldUnitWorldEID;
        component.Guid = newGuid;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no switch request is attached.
    /// </summary>
    public void RemoveFFInputTestModeSkillTesterSwitchUnit() {
        RemoveComponent(FFInputComponentsLookup.FFInputTestModeSkillTesterSwitchUnit);
    }

    /// <summary>
    /// Its single field, EventType, is typed by the component's own nested EventT.
    /// </summary>
    public FFInput.UIEvent.CommonValuPopupComponent fFInputUIEventCommonValuPopup { get { return (FFInput.UIEvent.CommonValuPopupComponent)GetComponent(FFInputComponentsLookup.FFInputUIEventCommonValuPopup); } }
    public bool hasFFInputUIEventCommonValuPopup { get { return HasComponent(FFInputComponentsLookup.FFInputUIEventCommonValuPopup); } }

    /// <summary>
    /// Stores EventType as given. Since the type is nested in the component, callers must name it
    /// through FFInput.UIEvent.CommonValuPopupComponent.
    /// </summary>
    public void AddFFInputUIEventCommonValuPopup(FFInput.UIEvent.CommonValuPopupComponent.EventT newEventType) {
        var index = FFInputComponentsLookup.FFInputUIEventCommonValuPopup;
        var component = (FFInput.UIEvent.CommonValuPopupComponent)CreateComponent(index, typeof(FFInput.UIEvent.CommonValuPopupComponent));
        component.EventType = newEventType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the current popup event with newEventType in one step.
    /// </summary>
    public void ReplaceFFInputUIEventCommonValuPopup(FFInput.UIEvent.CommonValuPopupComponent.EventT newEventType) {
        var index = FFInputComponentsLookup.FFInputUIEventCommonValuPopup;
        var component = (FFInput.UIEvent.CommonValuPopupComponent)CreateComponent(index, typeof(FFInput.UIEvent.CommonValuPopupComponent));
        component.EventType = newEventType;
        ReplaceComponent(index, component);
    }

    public void RemoveFFInputUIEventCommonValuPopup() {
        RemoveComponent(FFInputComponentsLookup.FFInputUIEventCommonValuPopup);
    }

    /// <summary>
    /// Holds a string Guid and an int UpLevel.
    /// </summary>
    public FFInput.UnitLevelUpComponent fFInputUnitLevelUp { get { return (FFInput.UnitLevelUpComponent)GetComponent(FFInputComponentsLookup.FFInputUnitLevelUp); } }
    public bool hasFFInputUnitLevelUp { get { return HasComponent(FFInputComponentsLookup.FFInputUnitLevelUp); } }

    /// <summary>
    /// UpLevel is stored unchecked. A zero or negative value is accepted as readily as 1 or 5.
    /// </summary>
    public void AddFFInputUnitLevelUp(string newGuid, int newUpLevel) {
        var index = FFInputComponentsLookup.FFInputUnitLevelUp;
        var component = (FFInput.UnitLevelUpComponent)CreateComponent(index, typeof(FFInput.UnitLevelUpComponent));
        component.Guid = newGuid;
        component.UpLevel = newUpLevel;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the stored values outright. Calling it with UpLevel 2 after 3 leaves 2.
    /// </summary>
    public void ReplaceFFInputUnitLevelUp(string newGuid, int newUpLevel) {
        var index = FFInputComponentsLookup.FFInputUnitLevelUp;
        var component = (FFInput.UnitLevelUpComponent)CreateComponent(index, typeof(FFInput.UnitLevelUpComponent));
        component.Guid = newGuid;
        component.UpLevel = newUpLevel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws if no UnitLevelUp component is present. The instance then goes to the pool for the
    /// next CreateComponent.
    /// </summary>
    public void RemoveFFInputUnitLevelUp() {
        RemoveComponent(FFInputComponentsLookup.FFInputUnitLevelUp);
    }
}
