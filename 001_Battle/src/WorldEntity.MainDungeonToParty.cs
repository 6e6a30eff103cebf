public sealed partial class WorldEntity : IWorldMainDungeonAnyZoneListenerEntity {

    /// <summary>
    /// Builds the component that holds the listener list and attaches it at the
    /// WorldMainDungeonAnyZoneListener slot. The caller's List object itself is assigned to the
    /// component, not a copy, so the caller and the entity share that list after the call.
    /// </summary>
    public void AddWorldMainDungeonAnyZoneListener(System.Collections.Generic.List<IWorldMainDungeonAnyZoneListener> newValue) {
        // The slot index comes from WorldComponentsLookup. Every add, replace, remove and has
        // check for this component must use this same constant, or they would address a different
        // component slot.
        var index = WorldComponentsLookup.WorldMainDungeonAnyZoneListener;
        // CreateComponent is asked for an instance of this exact component type at this index. The
        // result is cast so its value field can be filled before the component is attached.
        var component = (WorldMainDungeonAnyZoneListenerComponent)CreateComponent(index, typeof(WorldMainDungeonAnyZoneListenerComponent));
        component.value = newValue;
        // The value is set before AddComponent runs, so anything that reacts to the addition sees
        // the filled component rather than an empty one.
        AddComponent(index, component);
    }

    /// <summary>
    /// Matches the list overload of Add above except for the last call. A fresh component is filled
    /// with the list and handed to ReplaceComponent instead of AddComponent.
    /// </summary>
    public void ReplaceWorldMainDungeonAnyZoneListener(System.Collections.Generic.List<IWorldMainDungeonAnyZoneListener> newValue) {
        var index = WorldComponentsLookup.WorldMainDungeonAnyZoneListener;
        var component = (WorldMainDungeonAnyZoneListenerComponent)CreateComponent(index, typeof(WorldMainDungeonAnyZoneListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMainDungeonAnyZoneListener() {
        // Drops the whole listener component, and with it every registered listener at once,
        // unlike the single-listener overload further down.
        RemoveComponent(WorldComponentsLookup.WorldMainDungeonAnyZoneListener);
    }

    /// <summary>
    /// Registers one listener. It reuses the list already stored on the entity when the component
    /// exists, or starts a new empty list. It then appends the listener and writes the list back
    /// through ReplaceWorldMainDungeonAnyZoneListener.
    /// </summary>
    public void AddWorldMainDungeonAnyZoneListener(IWorldMainDungeonAnyZoneListener value) {
        var listeners = hasWorldMainDungeonAnyZoneListener
            ? worldMainDungeonAnyZoneListener.value
            : new System.Collections.Generic.List<IWorldMainDungeonAnyZoneListener>();
        // No duplicate check is made. Adding the same listener twice turns [a] into [a, a], and
        // one later single removal leaves [a].
        listeners.Add(value);
        // Replace serves both branches, so the first registration (no component yet) and later
        // ones take the same path. When a list already existed, that same List instance ends up
        // inside a newly created component.
        ReplaceWorldMainDungeonAnyZoneListener(listeners);
    }

    /// <summary>
    /// Unregisters one listener, then either drops the component or writes the shortened list back,
    /// depending on removeComponentWhenEmpty.
    /// </summary>
    public void RemoveWorldMainDungeonAnyZoneListener(IWorldMainDungeonAnyZoneListener value, bool removeComponentWhenEmpty = true) {
        // The stored list is read without testing hasWorldMainDungeonAnyZoneListener, so this
        // should only be called while the listener component is attached.
        var listeners = worldMainDungeonAnyZoneListener.value;
        // List.Remove deletes only the first matching entry and changes nothing if the listener is
        // absent. The component is still removed or rewritten below in either case.
        listeners.Remove(value);
        // Example: with [a] and the default flag, removing a leaves a count of 0, so the component
        // is removed. With removeComponentWhenEmpty set to false, the empty list is written back
        // and the component stays attached with no listeners.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldMainDungeonAnyZoneListener();
        } else {
            ReplaceWorldMainDungeonAnyZoneListener(listeners);
        }
    }
}

public sealed partial class WorldEntity : World.MainDungeon.IZoneEntity {

    /// <summary>
    /// Returns whatever sits at the WorldMainDungeonZone slot, cast to the zone component type. The
    /// getter does no presence test of its own, so check hasWorldMainDungeonZone first.
    /// </summary>
    public World.MainDungeon.ZoneComponent worldMainDungeonZone { get { return (World.MainDungeon.ZoneComponent)GetComponent(WorldComponentsLookup.WorldMainDungeonZone); } }
    /// <summary>
    /// Reports only whether a zone component is attached, not which zone number it carries.
    /// </summary>
    public bool hasWorldMainDungeonZone { get { return HasComponent(WorldComponentsLookup.WorldMainDungeonZone); } }

    /// <summary>
    /// Attaches a zone component whose Zone field is newZone. No range check is made, so zero and
    /// negative numbers are stored as given.
    /// </summary>
    public void AddWorldMainDungeonZone(int newZone) {
        var index = WorldComponentsLookup.WorldMainDungeonZone;
        var component = (World.MainDungeon.ZoneComponent)CreateComponent(index, typeof(World.MainDungeon.ZoneComponent));
        component.Zone = newZone;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a fresh component for the new zone number instead of editing the attached one in
    /// place, then passes it to ReplaceComponent.
    /// </summary>
    public void ReplaceWorldMainDungeonZone(int newZone) {
        var index = WorldComponentsLookup.WorldMainDungeonZone;
        var component = (World.MainDungeon.ZoneComponent)CreateComponent(index, typeof(World.MainDungeon.ZoneComponent));
        component.Zone = newZone;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMainDungeonZone() {
        RemoveComponent(WorldComponentsLookup.WorldMainDungeonZone);
    }
}

public sealed partial class WorldEntity : World.Market.IPrdGuidEntity {

    /// <summary>
    /// Typed access to the market product GUID component stored at the WorldMarketPrdGuid slot.
    /// </summary>
    public World.Market.PrdGuidComponent worldMarketPrdGuid { get { return (World.Market.PrdGuidComponent)GetComponent(WorldComponentsLookup.WorldMarketPrdGuid); } }
    public bool hasWorldMarketPrdGuid { get { return HasComponent(WorldComponentsLookup.WorldMarketPrdGuid); } }

    /// <summary>
    /// Stores the identifier string unchanged. Neither null nor empty strings are rejected here.
    /// </summary>
    public void AddWorldMarketPrdGuid(string newValue) {
        var index = WorldComponentsLookup.WorldMarketPrdGuid;
        var component = (World.Market.PrdGuidComponent)CreateComponent(index, typeof(World.Market.PrdGuidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing installs a new component carrying newValue; the previously attached instance is
    /// not modified by this method.
    /// </summary>
    public void ReplaceWorldMarketPrdGuid(string newValue) {
        var index = WorldComponentsLookup.WorldMarketPrdGuid;
        var component = (World.Market.PrdGuidComponent)CreateComponent(index, typeof(World.Market.PrdGuidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMarketPrdGuid() {
        RemoveComponent(WorldComponentsLookup.WorldMarketPrdGuid);
    }
}

public sealed partial class WorldEntity : World.Market.IPrdInstEntity {

    /// <summary>
    /// Typed access to the product component, which carries both a resource instance and an order
    /// number.
    /// </summary>
    public World.Market.PrdInstComponent worldMarketPrdInst { get { return (World.Market.PrdInstComponent)GetComponent(WorldComponentsLookup.WorldMarketPrdInst); } }
    public bool hasWorldMarketPrdInst { get { return HasComponent(WorldComponentsLookup.WorldMarketPrdInst); } }

    /// <summary>
    /// Inst and Order are always written together. Every add supplies both values, even when only
    /// one of them matters to the caller.
    /// </summary>
    public void AddWorldMarketPrdInst(FF.Res.Market.MarketPrd newInst, int newOrder) {
        var index = WorldComponentsLookup.WorldMarketPrdInst;
        var component = (World.Market.PrdInstComponent)CreateComponent(index, typeof(World.Market.PrdInstComponent));
        component.Inst = newInst;
        component.Order = newOrder;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: to change only Order from 1 to 2, pass the current worldMarketPrdInst.Inst along
    /// with 2. The new component gets only what is passed here, so leaving out Inst is not
    /// possible.
    /// </summary>
    public void ReplaceWorldMarketPrdInst(FF.Res.Market.MarketPrd newInst, int newOrder) {
        var index = WorldComponentsLookup.WorldMarketPrdInst;
        var component = (World.Market.PrdInstComponent)CreateComponent(index, typeof(World.Market.PrdInstComponent));
        component.Inst = newInst;
        component.Order = newOrder;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMarketPrdInst() {
        RemoveComponent(WorldComponentsLookup.WorldMarketPrdInst);
    }
}

public sealed partial class WorldEntity : IWorldMarketPrdInstListenerEntity {

    /// <summary>
    /// Typed access to the list of product listeners. Like the other listener getters, it does no
    /// presence test.
    /// </summary>
    public WorldMarketPrdInstListenerComponent worldMarketPrdInstListener { get { return (WorldMarketPrdInstListenerComponent)GetComponent(WorldComponentsLookup.WorldMarketPrdInstListener); } }
    public bool hasWorldMarketPrdInstListener { get { return HasComponent(WorldComponentsLookup.WorldMarketPrdInstListener); } }

    /// <summary>
    /// Stores the given listener list by reference at the WorldMarketPrdInstListener slot. A later
    /// change to that list by the caller also changes what this component holds.
    /// </summary>
    public void AddWorldMarketPrdInstListener(System.Collections.Generic.List<IWorldMarketPrdInstListener> newValue) {
        var index = WorldComponentsLookup.WorldMarketPrdInstListener;
        var component = (WorldMarketPrdInstListenerComponent)CreateComponent(index, typeof(WorldMarketPrdInstListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldMarketPrdInstListener(System.Collections.Generic.List<IWorldMarketPrdInstListener> newValue) {
        var index = WorldComponentsLookup.WorldMarketPrdInstListener;
        var component = (WorldMarketPrdInstListenerComponent)CreateComponent(index, typeof(WorldMarketPrdInstListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMarketPrdInstListener() {
        RemoveComponent(WorldComponentsLookup.WorldMarketPrdInstListener);
    }

    /// <summary>
    /// Register-by-rewrite pattern: the existing list, or a new one when the component is absent,
    /// gets the listener appended and is written back with ReplaceWorldMarketPrdInstListener.
    /// </summary>
    public void AddWorldMarketPrdInstListener(IWorldMarketPrdInstListener value) {
        var listeners = hasWorldMarketPrdInstListener
            ? worldMarketPrdInstListener.value
            : new System.Collections.Generic.List<IWorldMarketPrdInstListener>();
        listeners.Add(value);
        ReplaceWorldMarketPrdInstListener(listeners);
    }

    /// <summary>
    /// With removeComponentWhenEmpty left true, removing the last listener removes the component.
    /// hasWorldMarketPrdInstListener then turns false, and the next single-listener add starts a
    /// new list.
    /// </summary>
    public void RemoveWorldMarketPrdInstListener(IWorldMarketPrdInstListener value, bool removeComponentWhenEmpty = true) {
        // No has check precedes this read, so the component must already be attached when this is
        // called.
        var listeners = worldMarketPrdInstListener.value;
        listeners.Remove(value);
        // Both conditions are needed. With the flag false, an empty list never triggers removal.
        // With the flag true, a list that still has entries is written back instead.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldMarketPrdInstListener();
        } else {
            ReplaceWorldMarketPrdInstListener(listeners);
        }
    }
}

public sealed partial class WorldEntity : World.Market.ISetIDEntity {

    /// <summary>
    /// Typed access to the market set ID string component.
    /// </summary>
    public World.Market.SetIDComponent worldMarketSetID { get { return (World.Market.SetIDComponent)GetComponent(WorldComponentsLookup.WorldMarketSetID); } }
    public bool hasWorldMarketSetID { get { return HasComponent(WorldComponentsLookup.WorldMarketSetID); } }

    /// <summary>
    /// Stores the set ID string as given, with no validation of its content.
    /// </summary>
    public void AddWorldMarketSetID(string newValue) {
        var index = WorldComponentsLookup.WorldMarketSetID;
        var component = (World.Market.SetIDComponent)CreateComponent(index, typeof(World.Market.SetIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes a new component with newValue through ReplaceComponent rather than assigning into the
    /// attached component.
    /// </summary>
    public void ReplaceWorldMarketSetID(string newValue) {
        var index = WorldComponentsLookup.WorldMarketSetID;
        var component = (World.Market.SetIDComponent)CreateComponent(index, typeof(World.Market.SetIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMarketSetID() {
        RemoveComponent(WorldComponentsLookup.WorldMarketSetID);
    }
}

public sealed partial class WorldEntity : World.Market.ISetOpenIDEntity {

    /// <summary>
    /// Uses its own slot, WorldMarketSetOpenID, separate from WorldMarketSetID. An entity can
    /// therefore hold both strings independently, and removing one leaves the other.
    /// </summary>
    public World.Market.SetOpenIDComponent worldMarketSetOpenID { get { return (World.Market.SetOpenIDComponent)GetComponent(WorldComponentsLookup.WorldMarketSetOpenID); } }
    public bool hasWorldMarketSetOpenID { get { return HasComponent(WorldComponentsLookup.WorldMarketSetOpenID); } }

    /// <summary>
    /// Stores the string as given; nothing here compares it with the set ID held on the same
    /// entity.
    /// </summary>
    public void AddWorldMarketSetOpenID(string newValue) {
        var index = WorldComponentsLookup.WorldMarketSetOpenID;
        var component = (World.Market.SetOpenIDComponent)CreateComponent(index, typeof(World.Market.SetOpenIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldMarketSetOpenID(string newValue) {
        var index = WorldComponentsLookup.WorldMarketSetOpenID;
        var component = (World.Market.SetOpenIDComponent)CreateComponent(index, typeof(World.Market.SetOpenIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMarketSetOpenID() {
        RemoveComponent(WorldComponentsLookup.WorldMarketSetOpenID);
    }
}

public sealed partial class WorldEntity : World.Message.IGUIDEntity {

    /// <summary>
    /// Typed access to the message GUID component, read from the WorldMessageGUID slot.
    /// </summary>
    public World.Message.GUIDComponent worldMessageGUID { get { return (World.Message.GUIDComponent)GetComponent(WorldComponentsLookup.WorldMessageGUID); } }
    public bool hasWorldMessageGUID { get { return HasComponent(WorldComponentsLookup.WorldMessageGUID); } }

    /// <summary>
    /// Attaches the GUID string unchanged. Uniqueness across entities is not checked by this
    /// method.
    /// </summary>
    public void AddWorldMessageGUID(string newValue) {
        var index = WorldComponentsLookup.WorldMessageGUID;
        var component = (World.Message.GUIDComponent)CreateComponent(index, typeof(World.Message.GUIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldMessageGUID(string newValue) {
        var index = WorldComponentsLookup.WorldMessageGUID;
        var component = (World.Message.GUIDComponent)CreateComponent(index, typeof(World.Message.GUIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMessageGUID() {
        RemoveComponent(WorldComponentsLookup.WorldMessageGUID);
    }
}

public sealed partial class WorldEntity : World.Message.IValueEntity {

    /// <summary>
    /// Typed access to the message component that carries type, sender, recipient, content and
    /// timing fields together.
    /// </summary>
    public World.Message.ValueComponent worldMessageValue { get { return (World.Message.ValueComponent)GetComponent(WorldComponentsLookup.WorldMessageValue); } }
    public bool hasWorldMessageValue { get { return HasComponent(WorldComponentsLookup.WorldMessageValue); } }

    /// <summary>
    /// All eleven fields are written on every add. A message is attached complete in one call
    /// rather than field by field.
    /// </summary>
    public void AddWorldMessageValue(World.Message.MsgType newType, string newFromIcon, string newFromType, string newFromID, string newToRcvGameUserID, System.Collections.Generic.List<FF.Types.Valu.ValuObj> newContValuables, string newContTitle, string newContBody, double newStartT, double newExpireT, bool newNoRcvAll) {
        var index = WorldComponentsLookup.WorldMessageValue;
        var component = (World.Message.ValueComponent)CreateComponent(index, typeof(World.Message.ValueComponent));
        component.Type = newType;
        component.FromIcon = newFromIcon;
        component.FromType = newFromType;
        component.FromID = newFromID;
        component.ToRcvGameUserID = newToRcvGameUserID;
        // The valuables list is assigned as the same List object the caller passed. Edits the
        // caller makes to it afterwards show through this component.
        component.ContValuables = newContValuables;
        component.ContTitle = newContTitle;
        component.ContBody = newContBody;
        // StartT and ExpireT are stored as given. Nothing here checks that ExpireT is later than
        // StartT.
        component.StartT = newStartT;
        component.ExpireT = newExpireT;
        component.NoRcvAll = newNoRcvAll;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace also takes the full field set, so there is no single-field update. To change only
    /// ContTitle, pass every other current value from worldMessageValue back in.
    /// </summary>
    public void ReplaceWorldMessageValue(World.Message.MsgType newType, string newFromIcon, string newFromType, string newFromID, string newToRcvGameUserID, System.Collections.Generic.List<FF.Types.Valu.ValuObj> newContValuables, string newContTitle, string newContBody, double newStartT, double newExpireT, bool newNoRcvAll) {
        var index = WorldComponentsLookup.WorldMessageValue;
        var component = (World.Message.ValueComponent)CreateComponent(index, typeof(World.Message.ValueComponent));
        component.Type = newType;
        component.FromIcon = newFromIcon;
        component.FromType = newFromType;
        component.FromID = newFromID;
        component.ToRcvGameUserID = newToRcvGameUserID;
        component.ContValuables = newContValuables;
        component.ContTitle = newContTitle;
        component.ContBody = newContBody;
        component.StartT = newStartT;
        component.ExpireT = newExpireT;
        component.NoRcvAll = newNoRcvAll;
        // The new component, with all eleven fields filled, goes to ReplaceComponent in one step,
        // so nothing observing the replacement sees a half-updated message.
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMessageValue() {
        RemoveComponent(WorldComponentsLookup.WorldMessageValue);
    }
}

public sealed partial class WorldEntity : World.MsgMgr.IMsgIDEntity {

    /// <summary>
    /// Typed access to the message-manager ID string, kept in a slot separate from
    /// WorldMessageGUID.
    /// </summary>
    public World.MsgMgr.MsgIDComponent worldMsgMgrMsgID { get { return (World.MsgMgr.MsgIDComponent)GetComponent(WorldComponentsLookup.WorldMsgMgrMsgID); } }
    public bool hasWorldMsgMgrMsgID { get { return HasComponent(WorldComponentsLookup.WorldMsgMgrMsgID); } }

    /// <summary>
    /// Stores the string as given; nothing here relates it to the GUID component on the same
    /// entity.
    /// </summary>
    public void AddWorldMsgMgrMsgID(string newValue) {
        var index = WorldComponentsLookup.WorldMsgMgrMsgID;
        var component = (World.MsgMgr.MsgIDComponent)CreateComponent(index, typeof(World.MsgMgr.MsgIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldMsgMgrMsgID(string newValue) {
        var index = WorldComponentsLookup.WorldMsgMgrMsgID;
        var component = (World.MsgMgr.MsgIDComponent)CreateComponent(index, typeof(World.MsgMgr.MsgIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMsgMgrMsgID() {
        RemoveComponent(WorldComponentsLookup.WorldMsgMgrMsgID);
    }
}

public sealed partial class WorldEntity : World.MsgMgr.IMsgStateEntity {

    /// <summary>
    /// Typed access to the component holding three time values for one message.
    /// </summary>
    public World.MsgMgr.MsgStateComponent worldMsgMgrMsgState { get { return (World.MsgMgr.MsgStateComponent)GetComponent(WorldComponentsLookup.WorldMsgMgrMsgState); } }
    public bool hasWorldMsgMgrMsgState { get { return HasComponent(WorldComponentsLookup.WorldMsgMgrMsgState); } }

    /// <summary>
    /// ReadTime, RcvTime and DelTime are stored together as doubles. No ordering between the three
    /// values is enforced.
    /// </summary>
    public void AddWorldMsgMgrMsgState(double newReadTime, double newRcvTime, double newDelTime) {
        var index = WorldComponentsLookup.WorldMsgMgrMsgState;
        var component = (World.MsgMgr.MsgStateComponent)CreateComponent(index, typeof(World.MsgMgr.MsgStateComponent));
        component.ReadTime = newReadTime;
        component.RcvTime = newRcvTime;
        component.DelTime = newDelTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing overwrites all three times. To record just one of them, pass the other two current
    /// values from worldMsgMgrMsgState.
    /// </summary>
    public void ReplaceWorldMsgMgrMsgState(double newReadTime, double newRcvTime, double newDelTime) {
        var index = WorldComponentsLookup.WorldMsgMgrMsgState;
        var component = (World.MsgMgr.MsgStateComponent)CreateComponent(index, typeof(World.MsgMgr.MsgStateComponent));
        component.ReadTime = newReadTime;
        component.RcvTime = newRcvTime;
        component.DelTime = newDelTime;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldMsgMgrMsgState() {
        RemoveComponent(WorldComponentsLookup.WorldMsgMgrMsgState);
    }
}

public sealed partial class WorldEntity : World.Nightmare.INightmareEntity {

    /// <summary>
    /// Typed access to the Nightmare resource object held on the entity.
    /// </summary>
    public World.Nightmare.NightmareComponent worldNightmareNightmare { get { return (World.Nightmare.NightmareComponent)GetComponent(WorldComponentsLookup.WorldNightmareNightmare); } }
    public bool hasWorldNightmareNightmare { get { return HasComponent(WorldComponentsLookup.WorldNightmareNightmare); } }

    /// <summary>
    /// Stores the reference to the resource object passed in. Later changes to that object show
    /// through the component.
    /// </summary>
    public void AddWorldNightmareNightmare(FF.Res.RoomMgr.Nightmare newValue) {
        var index = WorldComponentsLookup.WorldNightmareNightmare;
        var component = (World.Nightmare.NightmareComponent)CreateComponent(index, typeof(World.Nightmare.NightmareComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldNightmareNightmare(FF.Res.RoomMgr.Nightmare newValue) {
        var index = WorldComponentsLookup.WorldNightmareNightmare;
        var component = (World.Nightmare.NightmareComponent)CreateComponent(index, typeof(World.Nightmare.NightmareComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldNightmareNightmare() {
        RemoveComponent(WorldComponentsLookup.WorldNightmareNightmare);
    }
}

public sealed partial class WorldEntity : World.Office.Search.IMainIDEntity {

    /// <summary>
    /// Typed access to the search main ID string component.
    /// </summary>
    public World.Office.Search.MainIDComponent worldOfficeSearchMainID { get { return (World.Office.Search.MainIDComponent)GetComponent(WorldComponentsLookup.WorldOfficeSearchMainID); } }
    public bool hasWorldOfficeSearchMainID { get { return HasComponent(WorldComponentsLookup.WorldOfficeSearchMainID); } }

    /// <summary>
    /// Attaches the string unchanged; null is not rejected here.
    /// </summary>
    public void AddWorldOfficeSearchMainID(string newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchMainID;
        var component = (World.Office.Search.MainIDComponent)CreateComponent(index, typeof(World.Office.Search.MainIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldOfficeSearchMainID(string newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchMainID;
        var component = (World.Office.Search.MainIDComponent)CreateComponent(index, typeof(World.Office.Search.MainIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldOfficeSearchMainID() {
        RemoveComponent(WorldComponentsLookup.WorldOfficeSearchMainID);
    }
}

public sealed partial class WorldEntity : World.Office.Search.ISlotEntity {

    /// <summary>
    /// Typed access to the search slot resource object component.
    /// </summary>
    public World.Office.Search.SlotComponent worldOfficeSearchSlot { get { return (World.Office.Search.SlotComponent)GetComponent(WorldComponentsLookup.WorldOfficeSearchSlot); } }
    public bool hasWorldOfficeSearchSlot { get { return HasComponent(WorldComponentsLookup.WorldOfficeSearchSlot); } }

    /// <summary>
    /// Stores the slot resource reference as given at the WorldOfficeSearchSlot slot.
    /// </summary>
    public void AddWorldOfficeSearchSlot(FF.Res.Office.Search.Slot newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchSlot;
        var component = (World.Office.Search.SlotComponent)CreateComponent(index, typeof(World.Office.Search.SlotComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldOfficeSearchSlot(FF.Res.Office.Search.Slot newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchSlot;
        var component = (World.Office.Search.SlotComponent)CreateComponent(index, typeof(World.Office.Search.SlotComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldOfficeSearchSlot() {
        RemoveComponent(WorldComponentsLookup.WorldOfficeSearchSlot);
    }
}

public sealed partial class WorldEntity : IWorldOfficeSearchSlotListenerEntity {

    /// <summary>
    /// Typed access to the list of slot listeners stored beside the slot component.
    /// </summary>
    public WorldOfficeSearchSlotListenerComponent worldOfficeSearchSlotListener { get { return (WorldOfficeSearchSlotListenerComponent)GetComponent(WorldComponentsLookup.WorldOfficeSearchSlotListener); } }
    public bool hasWorldOfficeSearchSlotListener { get { return HasComponent(WorldComponentsLookup.WorldOfficeSearchSlotListener); } }

    public void AddWorldOfficeSearchSlotListener(System.Collections.Generic.List<IWorldOfficeSearchSlotListener> newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchSlotListener;
        var component = (WorldOfficeSearchSlotListenerComponent)CreateComponent(index, typeof(WorldOfficeSearchSlotListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldOfficeSearchSlotListener(System.Collections.Generic.List<IWorldOfficeSearchSlotListener> newValue) {
        var index = WorldComponentsLookup.WorldOfficeSearchSlotListener;
        var component = (WorldOfficeSearchSlotListenerComponent)CreateComponent(index, typeof(WorldOfficeSearchSlotListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldOfficeSearchSlotListener() {
        RemoveComponent(WorldComponentsLookup.WorldOfficeSearchSlotListener);
    }

    /// <summary>
    /// Appends to the stored list, or to a new list when none is attached, then writes it back.
    /// Duplicates are kept, so the same listener may receive each notification more than once if it
    /// was added twice.
    /// </summary>
    public void AddWorldOfficeSearchSlotListener(IWorldOfficeSearchSlotListener value) {
        var listeners = hasWorldOfficeSearchSlotListener
            ? worldOfficeSearchSlotListener.value
            : new System.Collections.Generic.List<IWorldOfficeSearchSlotListener>();
        listeners.Add(value);
        ReplaceWorldOfficeSearchSlotListener(listeners);
    }

    /// <summary>
    /// Removes the first matching entry. Example: [a, b] with b removed becomes [b] replaced by [a]
    /// and is written back, since the count is 1.
    /// </summary>
    public void RemoveWorldOfficeSearchSlotListener(IWorldOfficeSearchSlotListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldOfficeSearchSlotListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldOfficeSearchSlotListener();
        } else {
            ReplaceWorldOfficeSearchSlotListener(listeners);
        }
    }
}

public sealed partial class WorldEntity : IWorldPartyAnyInitStateListenerEntity {

    /// <summary>
    /// Typed access to the party init-state listener list component.
    /// </summary>
    public WorldPartyAnyInitStateListenerComponent worldPartyAnyInitStateListener { get { return (WorldPartyAnyInitStateListenerComponent)GetComponent(WorldComponentsLookup.WorldPartyAnyInitStateListener); } }
    public bool hasWorldPartyAnyInitStateListener { get { return HasComponent(WorldComponentsLookup.WorldPartyAnyInitStateListener); } }

    /// <summary>
    /// Stores the given list by reference as the full set of init-state listeners, replacing
    /// nothing that was there before, since this is an add.
    /// </summary>
    public void AddWorldPartyAnyInitStateListener(System.Collections.Generic.List<IWorldPartyAnyInitStateListener> newValue) {
        var index = WorldComponentsLookup.WorldPartyAnyInitStateListener;
        var component = (WorldPartyAnyInitStateListenerComponent)CreateComponent(index, typeof(WorldPartyAnyInitStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldPartyAnyInitStateListener(System.Collections.Generic.List<IWorldPartyAnyInitStateListener> newValue) {
        var index = WorldComponentsLookup.WorldPartyAnyInitStateListener;
        var component = (WorldPartyAnyInitStateListenerComponent)CreateComponent(index, typeof(WorldPartyAnyInitStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyAnyInitStateListener() {
        RemoveComponent(WorldComponentsLookup.WorldPartyAnyInitStateListener);
    }

    /// <summary>
    /// Creates the listener component on first use through ReplaceWorldPartyInitStateListener and
    /// extends the same list on later calls.
    /// </summary>
    public void AddWorldPartyAnyInitStateListener(IWorldPartyAnyInitStateListener value) {
        var listeners = hasWorldPartyAnyInitStateListener
            ? worldPartyAnyInitStateListener.value
            : new System.Collections.Generic.List<IWorldPartyAnyInitStateListener>();
        listeners.Add(value);
        ReplaceWorldPartyAnyInitStateListener(listeners);
    }

    /// <summary>
    /// When the listener is not in the list, Remove finds nothing. The unchanged list is still
    /// written back, or the component is removed if the list was already empty and the flag is
    /// true.
    /// </summary>
    public void RemoveWorldPartyAnyInitStateListener(IWorldPartyAnyInitStateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldPartyAnyInitStateListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldPartyAnyInitStateListener();
        } else {
            ReplaceWorldPartyAnyInitStateListener(listeners);
        }
    }
}

public sealed partial class WorldEntity {

    /// <summary>
    /// Data-less marker: the getter reports only whether any component sits at the
    /// WorldPartyDefaultModified slot.
    /// </summary>
    public bool isWorldPartyDefaultModified {
        get { return HasComponent(WorldComponentsLookup.WorldPartyDefaultModified); }
        set {
            // Comparing with the current state makes repeated assignments no-ops. Setting true
            // twice adds once, and setting false when the marker is absent calls nothing, so Add
            // and Remove run only on an actual change.
            if(value != isWorldPartyDefaultModified) {
                var index = WorldComponentsLookup.WorldPartyDefaultModified;
                if(value) {
                    // When turning the marker on, an instance from this index's pool is reused if
                    // the pool holds any. Otherwise the shared worldPartyDefaultModifiedComponent
                    // instance is attached.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : worldPartyDefaultModifiedComponent;

                    // No fields are set on the chosen instance, so a pooled instance and the
                    // shared one serve equally here.
                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class WorldEntity {

    /// <summary>
    /// Separate marker from WorldPartyDefaultModified. Each has its own slot, so setting one never
    /// changes the other.
    /// </summary>
    public bool isWorldPartyEnemy {
        get { return HasComponent(WorldComponentsLookup.WorldPartyEnemy); }
        set {
            // Same change-only guard: assigning the current value leaves the entity untouched.
            if(value != isWorldPartyEnemy) {
                var index = WorldComponentsLookup.WorldPartyEnemy;
                if(value) {
                    // Pooled instance first, shared worldPartyEnemyComponent otherwise, because
                    // the marker carries no values.
                    var componentPool = GetComponentPool(index);
                    var component = (componentPool.Count > 0)
                        ? componentPool.Pop()
                        : worldPartyEnemyComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class WorldEntity : World.Party.IIDEntity {

    /// <summary>
    /// Typed access to the party ID string component.
    /// </summary>
    public World.Party.IDComponent worldPartyID { get { return (World.Party.IDComponent)GetComponent(WorldComponentsLookup.WorldPartyID); } }
    public bool hasWorldPartyID { get { return HasComponent(WorldComponentsLookup.WorldPartyID); } }

    /// <summary>
    /// Stores the party ID string as given, without checking it against other entities.
    /// </summary>
    public void AddWorldPartyID(string newValue) {
        var index = WorldComponentsLookup.WorldPartyID;
        var component = (World.Party.IDComponent)CreateComponent(index, typeof(World.Party.IDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldPartyID(string newValue) {
        var index = WorldComponentsLookup.WorldPartyID;
        var component = (World.Party.IDComponent)CreateComponent(index, typeof(World.Party.IDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyID() {
        RemoveComponent(WorldComponentsLookup.WorldPartyID);
    }
}

public sealed partial class WorldEntity : World.Party.IInitStateEntity {

    /// <summary>
    /// Typed access to the init-state component. Having it with Value false differs from not having
    /// it, so hasWorldPartyInitState and worldPartyInitState.Value answer different questions.
    /// </summary>
    public World.Party.InitStateComponent worldPartyInitState { get { return (World.Party.InitStateComponent)GetComponent(WorldComponentsLookup.WorldPartyInitState); } }
    public bool hasWorldPartyInitState { get { return HasComponent(WorldComponentsLookup.WorldPartyInitState); } }

    /// <summary>
    /// Attaches the bool state. Passing false still adds the component, which makes
    /// hasWorldPartyInitState true.
    /// </summary>
    public void AddWorldPartyInitState(bool newValue) {
        var index = WorldComponentsLookup.WorldPartyInitState;
        var component = (World.Party.InitStateComponent)CreateComponent(index, typeof(World.Party.InitStateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldPartyInitState(bool newValue) {
        var index = WorldComponentsLookup.WorldPartyInitState;
        var component = (World.Party.InitStateComponent)CreateComponent(index, typeof(World.Party.InitStateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyInitState() {
        RemoveComponent(WorldComponentsLookup.WorldPartyInitState);
    }
}

public sealed partial class WorldEntity : World.Party.IRelicRegionSetAvailHashEntity {

    /// <summary>
    /// Typed access to the set of available regions held by the party entity.
    /// </summary>
    public World.Party.RelicRegionSetAvailHashComponent worldPartyRelicRegionSetAvailHash { get { return (World.Party.RelicRegionSetAvailHashComponent)GetComponent(WorldComponentsLookup.WorldPartyRelicRegionSetAvailHash); } }
    public bool hasWorldPartyRelicRegionSetAvailHash { get { return HasComponent(WorldComponentsLookup.WorldPartyRelicRegionSetAvailHash); } }

    /// <summary>
    /// The HashSet is stored by reference, so repeated regions collapse to one entry, and later
    /// edits to the set by the caller show through.
    /// </summary>
    public void AddWorldPartyRelicRegionSetAvailHash(System.Collections.Generic.HashSet<GameEnums.Region> newRegions) {
        var index = WorldComponentsLookup.WorldPartyRelicRegionSetAvailHash;
        var component = (World.Party.RelicRegionSetAvailHashComponent)CreateComponent(index, typeof(World.Party.RelicRegionSetAvailHashComponent));
        component.Regions = newRegions;
        AddComponent(index, component);
    }

    public void ReplaceWorldPartyRelicRegionSetAvailHash(System.Collections.Generic.HashSet<GameEnums.Region> newRegions) {
        var index = WorldComponentsLookup.WorldPartyRelicRegionSetAvailHash;
        var component = (World.Party.RelicRegionSetAvailHashComponent)CreateComponent(index, typeof(World.Party.RelicRegionSetAvailHashComponent));
        component.Regions = newRegions;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyRelicRegionSetAvailHash() {
        RemoveComponent(WorldComponentsLookup.WorldPartyRelicRegionSetAvailHash);
    }
}

public sealed partial class WorldEntity : World.Party.IUnitEidsEntity {

    /// <summary>
    /// Typed access to the list of unit entity numbers for the party.
    /// </summary>
    public World.Party.UnitEidsComponent worldPartyUnitEids { get { return (World.Party.UnitEidsComponent)GetComponent(WorldComponentsLookup.WorldPartyUnitEids); } }
    public bool hasWorldPartyUnitEids { get { return HasComponent(WorldComponentsLookup.WorldPartyUnitEids); } }

    /// <summary>
    /// Stores the int list by reference. Its order and any repeated numbers are kept exactly as
    /// given.
    /// </summary>
    public void AddWorldPartyUnitEids(System.Collections.Generic.List<int> newValue) {
        var index = WorldComponentsLookup.WorldPartyUnitEids;
        var component = (World.Party.UnitEidsComponent)CreateComponent(index, typeof(World.Party.UnitEidsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with a list that has the same contents still installs a new component. Only the
    /// list reference passed here is kept.
    /// </summary>
    public void ReplaceWorldPartyUnitEids(System.Collections.Generic.List<int> newValue) {
        var index = WorldComponentsLookup.WorldPartyUnitEids;
        var component = (World.Party.UnitEidsComponent)CreateComponent(index, typeof(World.Party.UnitEidsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyUnitEids() {
        RemoveComponent(WorldComponentsLookup.WorldPartyUnitEids);
    }
}

public sealed partial class WorldEntity : IWorldPartyUnitEidsListenerEntity {

    /// <summary>
    /// Typed access to the listeners for unit list changes.
    /// </summary>
    public WorldPartyUnitEidsListenerComponent worldPartyUnitEidsListener { get { return (WorldPartyUnitEidsListenerComponent)GetComponent(WorldComponentsLookup.WorldPartyUnitEidsListener); } }
    public bool hasWorldPartyUnitEidsListener { get { return HasComponent(WorldComponentsLookup.WorldPartyUnitEidsListener); } }

    public void AddWorldPartyUnitEidsListener(System.Collections.Generic.List<IWorldPartyUnitEidsListener> newValue) {
        var index = WorldComponentsLookup.WorldPartyUnitEidsListener;
        var component = (WorldPartyUnitEidsListenerComponent)CreateComponent(index, typeof(WorldPartyUnitEidsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldPartyUnitEidsListener(System.Collections.Generic.List<IWorldPartyUnitEidsListener> newValue) {
        var index = WorldComponentsLookup.WorldPartyUnitEidsListener;
        var component = (WorldPartyUnitEidsListenerComponent)CreateComponent(index, typeof(WorldPartyUnitEidsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldPartyUnitEidsListener() {
        RemoveComponent(WorldComponentsLookup.WorldPartyUnitEidsListener);
    }

    /// <summary>
    /// Appends one listener to the existing or new list and writes it back. Registering the same
    /// listener twice leaves two entries.
    /// </summary>
    public void AddWorldPartyUnitEidsListener(IWorldPartyUnitEidsListener value) {
        var listeners = hasWorldPartyUnitEidsListener
            ? worldPartyUnitEidsListener.value
            : new System.Collections.Generic.List<IWorldPartyUnitEidsListener>();
        listeners.Add(value);
        ReplaceWorldPartyUnitEidsListener(listeners);
    }

    /// <summary>
    /// Removes one listener. By default the component is dropped once the list is empty; otherwise
    /// the list is written back.
    /// </summary>
    public void RemoveWorldPartyUnitEidsListener(IWorldPartyUnitEidsListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldPartyUnitEidsListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldPartyUnitEidsListener();
        } else {
            ReplaceWorldPartyUnitEidsListener(listeners);
        }
    }
}

public sealed partial class WorldEntity : IWorldPassiveEffectAnyInstListenerEntity {

    /// <summary>
    /// Typed access to the listener list stored at the WorldPassiveEffectAnyInstListener slot.
    /// There is no presence test, so check hasWorldPassiveEffectAnyInstListener first.
    /// </summary>
    public WorldPassiveEffectAnyInstListenerComponent worldPassiveEffectAnyInstListener { get { return (WorldPassiveEffectAnyInstListenerComponent)GetComponent(WorldComponentsLookup.WorldPassiveEffectAnyInstListener); } }
    public bool hasWorldPassiveEffectAnyInstListener { get { return HasComponent(WorldComponentsLookup.WorldPassiveEffectAnyInstListener); } }

    /// <summary>
    /// Attaches the given list, by reference, as the full set of listeners for this slot. The
    /// component is created and filled before AddComponent is called.
    /// </summary>
    public void AddWorldPassiveEffectAnyInstListener(System.Collections.Generic.List<IWorldPassiveEffectAnyInstListener> newValue) {
        var index = WorldComponentsLookup.WorldPassiveEffectAnyInstListener;
        var component = (WorldPassiveEffectAnyInstListenerComponent)CreateComponent(index, typeof(WorldPassiveEffectAnyInstListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }
}
