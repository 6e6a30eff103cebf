public sealed partial class WorldEntity : Entitas.Entity, IIdEntity
{
    /// <summary>
    /// Stores a DailyEvent in component slot 55. CreateComponent returns an instance for that slot,
    /// and Entitas may take it from its per-index pool, so the instance can still hold a Value from
    /// earlier use. Assigning Value before AddComponent keeps stale data out. AddComponent expects
    /// the slot to be empty and raises an error if the entity already has this component, so use
    /// the Replace variant when it may already be present.
    /// </summary>
    public void AddWorldEventMgrDailyEvent(FF.Res.EventMgr.DailyEvent newValue) {
        // The index passed here must be the same number used by the matching Replace, Remove,
        // getter and has-flag for this component type. A different number would put the component
        // in another slot, and casts that read that slot would fail.
        var index = 55;
        var component = (World.EventMgr.DailyEventComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 55 is filled. Entitas adds the component when it is missing.
    /// Otherwise it swaps in the new instance, sends the previous one back to the pool and raises a
    /// replaced notification. The fresh instance is a different object from the current one, so the
    /// notification fires even when the new Value equals the old.
    /// </summary>
    public void ReplaceWorldEventMgrDailyEvent(FF.Res.EventMgr.DailyEvent newValue) {
        var index = 55;
        var component = (World.EventMgr.DailyEventComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Entitas raises an error if slot 55 is empty, so callers should check the matching has-flag
    /// first. The removed instance goes back to the pool, and a later CreateComponent for slot 55
    /// may hand it out again.
    /// </summary>
    public void RemoveWorldEventMgrDailyEvent() {
        RemoveComponent(55);
    }

    /// <summary>
    /// Casts whatever sits in slot 56. Entitas GetComponent fails when the slot is empty, so read
    /// hasWorldEventMgrDailyEventEventID before this getter.
    /// </summary>
    public World.EventMgr.DailyEventEventIDComponent worldEventMgrDailyEventEventID { get { return (World.EventMgr.DailyEventEventIDComponent)GetComponent(56); } }
    public bool hasWorldEventMgrDailyEventEventID { get { return HasComponent(56); } }

    public void AddWorldEventMgrDailyEventEventID(string newValue) {
        var index = 56;
        var component = (World.EventMgr.DailyEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventEventIDComponent));
        // The string is stored as given, with no null or empty check, so a null Value still makes
        // the component present.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same add-or-swap behaviour as the other Replace methods, here for slot 56. Replacing with an
    /// identical string still raises a change notification because a new component instance is
    /// installed.
    /// </summary>
    public void ReplaceWorldEventMgrDailyEventEventID(string newValue) {
        var index = 56;
        var component = (World.EventMgr.DailyEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventEventIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrDailyEventEventID() {
        RemoveComponent(56);
    }

    /// <summary>
    /// Slot 57 holds a plain int. The getter fails if the slot is empty, while the has-flag below
    /// only reports presence.
    /// </summary>
    public World.EventMgr.DailyEventTodayComponent worldEventMgrDailyEventToday { get { return (World.EventMgr.DailyEventTodayComponent)GetComponent(57); } }
    public bool hasWorldEventMgrDailyEventToday { get { return HasComponent(57); } }

    /// <summary>
    /// No range check happens here: zero, negative or very large ints are stored unchanged, so any
    /// limit on this day value has to be enforced by the caller.
    /// </summary>
    public void AddWorldEventMgrDailyEventToday(int newValue) {
        var index = 57;
        var component = (World.EventMgr.DailyEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventTodayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this rather than Add when updating the count from one call to the next, since Add raises
    /// an error once slot 57 is filled.
    /// </summary>
    public void ReplaceWorldEventMgrDailyEventToday(int newValue) {
        var index = 57;
        var component = (World.EventMgr.DailyEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.DailyEventTodayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrDailyEventToday() {
        RemoveComponent(57);
    }

    /// <summary>
    /// A component whose Value is false is still present. hasWorldEventMgrEventAchieveAsmtFinished
    /// reports whether slot 58 exists, not whether the flag is true, so a finished check needs both
    /// the has-flag and Value.
    /// </summary>
    public World.EventMgr.EventAchieveAsmtFinishedComponent worldEventMgrEventAchieveAsmtFinished { get { return (World.EventMgr.EventAchieveAsmtFinishedComponent)GetComponent(58); } }
    public bool hasWorldEventMgrEventAchieveAsmtFinished { get { return HasComponent(58); } }

    /// <summary>
    /// Raises an error if slot 58 is already filled, even when the new bool matches the stored one.
    /// </summary>
    public void AddWorldEventMgrEventAchieveAsmtFinished(bool newValue) {
        var index = 58;
        var component = (World.EventMgr.EventAchieveAsmtFinishedComponent)CreateComponent(index, typeof(World.EventMgr.EventAchieveAsmtFinishedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrEventAchieveAsmtFinished(bool newValue) {
        var index = 58;
        var component = (World.EventMgr.EventAchieveAsmtFinishedComponent)CreateComponent(index, typeof(World.EventMgr.EventAchieveAsmtFinishedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After removal the has-flag reads false, which is different from keeping the component with
    /// Value false.
    /// </summary>
    public void RemoveWorldEventMgrEventAchieveAsmtFinished() {
        RemoveComponent(58);
    }

    public World.EventMgr.EventAchieveAsmtIDComponent worldEventMgrEventAchieveAsmtID { get { return (World.EventMgr.EventAchieveAsmtIDComponent)GetComponent(59); } }
    public bool hasWorldEventMgrEventAchieveAsmtID { get { return HasComponent(59); } }

    /// <summary>
    /// Slot 59 stores the string reference as given. Null is accepted and counts as present.
    /// </summary>
    public void AddWorldEventMgrEventAchieveAsmtID(string newValue) {
        var index = 59;
        var component = (World.EventMgr.EventAchieveAsmtIDComponent)CreateComponent(index, typeof(World.EventMgr.EventAchieveAsmtIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrEventAchieveAsmtID(string newValue) {
        var index = 59;
        var component = (World.EventMgr.EventAchieveAsmtIDComponent)CreateComponent(index, typeof(World.EventMgr.EventAchieveAsmtIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrEventAchieveAsmtID() {
        RemoveComponent(59);
    }

    /// <summary>
    /// Slot 60 holds an EventBoard object by reference. Changing fields on that object after adding
    /// it alters what the component holds without any Replace call, so no change notification fires
    /// for those edits.
    /// </summary>
    public World.EventMgr.EventBoardComponent worldEventMgrEventBoard { get { return (World.EventMgr.EventBoardComponent)GetComponent(60); } }
    public bool hasWorldEventMgrEventBoard { get { return HasComponent(60); } }

    /// <summary>
    /// Sets Value before AddComponent so a pooled instance never carries over an earlier board.
    /// </summary>
    public void AddWorldEventMgrEventBoard(FF.Res.EventMgr.EventBoard newValue) {
        var index = 60;
        var component = (World.EventMgr.EventBoardComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrEventBoard(FF.Res.EventMgr.EventBoard newValue) {
        var index = 60;
        var component = (World.EventMgr.EventBoardComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrEventBoard() {
        RemoveComponent(60);
    }

    public World.EventMgr.EventBoardEventIDComponent worldEventMgrEventBoardEventID { get { return (World.EventMgr.EventBoardEventIDComponent)GetComponent(61); } }
    public bool hasWorldEventMgrEventBoardEventID { get { return HasComponent(61); } }

    /// <summary>
    /// Slot 61 follows the same string pattern as 56, 59, 64 and 67: stored by reference, null
    /// allowed, Add fails when already present.
    /// </summary>
    public void AddWorldEventMgrEventBoardEventID(string newValue) {
        var index = 61;
        var component = (World.EventMgr.EventBoardEventIDComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardEventIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrEventBoardEventID(string newValue) {
        var index = 61;
        var component = (World.EventMgr.EventBoardEventIDComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardEventIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrEventBoardEventID() {
        RemoveComponent(61);
    }

    public World.EventMgr.EventBoardTodayComponent worldEventMgrEventBoardToday { get { return (World.EventMgr.EventBoardTodayComponent)GetComponent(62); } }
    public bool hasWorldEventMgrEventBoardToday { get { return HasComponent(62); } }

    /// <summary>
    /// Slot 62 stores an int with no range check. Example: AddWorldEventMgrEventBoardToday(0) makes
    /// hasWorldEventMgrEventBoardToday true with Value 0.
    /// </summary>
    public void AddWorldEventMgrEventBoardToday(int newValue) {
        var index = 62;
        var component = (World.EventMgr.EventBoardTodayComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardTodayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrEventBoardToday(int newValue) {
        var index = 62;
        var component = (World.EventMgr.EventBoardTodayComponent)CreateComponent(index, typeof(World.EventMgr.EventBoardTodayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrEventBoardToday() {
        RemoveComponent(62);
    }

    /// <summary>
    /// Slot 63 holds an IAREvent object by reference. Its getter fails when the slot is empty, so
    /// check the has-flag first.
    /// </summary>
    public World.EventMgr.IAREventComponent worldEventMgrIAREvent { get { return (World.EventMgr.IAREventComponent)GetComponent(63); } }
    public bool hasWorldEventMgrIAREvent { get { return HasComponent(63); } }

    public void AddWorldEventMgrIAREvent(FF.Res.EventMgr.IAREvent newValue) {
        var index = 63;
        var component = (World.EventMgr.IAREventComponent)CreateComponent(index, typeof(World.EventMgr.IAREventComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Installs a new wrapper around the given object. If the same object is passed again, the
    /// stored reference is unchanged but observers are still notified.
    /// </summary>
    public void ReplaceWorldEventMgrIAREvent(FF.Res.EventMgr.IAREvent newValue) {
        var index = 63;
        var component = (World.EventMgr.IAREventComponent)CreateComponent(index, typeof(World.EventMgr.IAREventComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrIAREvent() {
        RemoveComponent(63);
    }

    public World.EventMgr.IAREventEventIDComponent worldEventMgrIAREventEventID { get { return (World.EventMgr.IAREventEventIDComponent)GetComponent(64); } }
    public bool hasWorldEventMgrIAREventEventID { get { return HasComponent(64); } }

    public void AddWorldEventMgrIAREventEventID(string newValue) {
        var index = 64;
        var component = (World.EventMgr.IAREventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.IAREventEventIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrIAREventEventID(string newValue) {
        var index = 64;
        var component = (World.EventMgr.IAREventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.IAREventEventIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrIAREventEventID() {
        RemoveComponent(64);
    }

    public World.EventMgr.IAREventTodayComponent worldEventMgrIAREventToday { get { return (World.EventMgr.IAREventTodayComponent)GetComponent(65); } }
    public bool hasWorldEventMgrIAREventToday { get { return HasComponent(65); } }

    /// <summary>
    /// Slot 65 int, stored unchecked. Add fails if the slot is already filled, so repeated updates
    /// should go through Replace.
    /// </summary>
    public void AddWorldEventMgrIAREventToday(int newValue) {
        var index = 65;
        var component = (World.EventMgr.IAREventTodayComponent)CreateComponent(index, typeof(World.EventMgr.IAREventTodayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrIAREventToday(int newValue) {
        var index = 65;
        var component = (World.EventMgr.IAREventTodayComponent)CreateComponent(index, typeof(World.EventMgr.IAREventTodayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrIAREventToday() {
        RemoveComponent(65);
    }

    /// <summary>
    /// Slot 66 holds a LoginEvent object by reference, with the same add, replace and remove rules
    /// as the other event slots.
    /// </summary>
    public World.EventMgr.LoginEventComponent worldEventMgrLoginEvent { get { return (World.EventMgr.LoginEventComponent)GetComponent(66); } }
    public bool hasWorldEventMgrLoginEvent { get { return HasComponent(66); } }

    public void AddWorldEventMgrLoginEvent(FF.Res.EventMgr.LoginEvent newValue) {
        var index = 66;
        var component = (World.EventMgr.LoginEventComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrLoginEvent(FF.Res.EventMgr.LoginEvent newValue) {
        var index = 66;
        var component = (World.EventMgr.LoginEventComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrLoginEvent() {
        RemoveComponent(66);
    }

    public World.EventMgr.LoginEventEventIDComponent worldEventMgrLoginEventEventID { get { return (World.EventMgr.LoginEventEventIDComponent)GetComponent(67); } }
    public bool hasWorldEventMgrLoginEventEventID { get { return HasComponent(67); } }

    /// <summary>
    /// Slot 67 string. A null argument is stored and still counts as present.
    /// </summary>
    public void AddWorldEventMgrLoginEventEventID(string newValue) {
        var index = 67;
        var component = (World.EventMgr.LoginEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventEventIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrLoginEventEventID(string newValue) {
        var index = 67;
        var component = (World.EventMgr.LoginEventEventIDComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventEventIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrLoginEventEventID() {
        RemoveComponent(67);
    }

    public World.EventMgr.LoginEventTodayComponent worldEventMgrLoginEventToday { get { return (World.EventMgr.LoginEventTodayComponent)GetComponent(68); } }
    public bool hasWorldEventMgrLoginEventToday { get { return HasComponent(68); } }

    /// <summary>
    /// Slot 68 int, stored unchecked. Use Replace for later updates because Add raises an error
    /// once the slot exists.
    /// </summary>
    public void AddWorldEventMgrLoginEventToday(int newValue) {
        var index = 68;
        var component = (World.EventMgr.LoginEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventTodayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldEventMgrLoginEventToday(int newValue) {
        var index = 68;
        var component = (World.EventMgr.LoginEventTodayComponent)CreateComponent(index, typeof(World.EventMgr.LoginEventTodayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventMgrLoginEventToday() {
        RemoveComponent(68);
    }

    /// <summary>
    /// This component sits in slot 51, outside the 55 to 78 run used by its neighbours here, so
    /// slot numbers cannot be inferred from where a member appears.
    /// </summary>
    public World.Event.OpenLoadingWindow worldEventOpenLoadingWindow { get { return (World.Event.OpenLoadingWindow)GetComponent(51); } }
    public bool hasWorldEventOpenLoadingWindow { get { return HasComponent(51); } }

    /// <summary>
    /// Both fields are assigned because a pooled instance may still hold OpenerID and FullCover
    /// from earlier use. Setting only one would leave the other stale.
    /// </summary>
    public void AddWorldEventOpenLoadingWindow(string newOpenerID, bool newFullCover) {
        var index = 51;
        var component = (World.Event.OpenLoadingWindow)CreateComponent(index, typeof(World.Event.OpenLoadingWindow));
        component.OpenerID = newOpenerID;
        component.FullCover = newFullCover;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both OpenerID and FullCover are overwritten on every call. There is no way to update one and
    /// keep the other, so pass the current value for the field you do not mean to change.
    /// </summary>
    public void ReplaceWorldEventOpenLoadingWindow(string newOpenerID, bool newFullCover) {
        var index = 51;
        var component = (World.Event.OpenLoadingWindow)CreateComponent(index, typeof(World.Event.OpenLoadingWindow));
        component.OpenerID = newOpenerID;
        component.FullCover = newFullCover;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldEventOpenLoadingWindow() {
        RemoveComponent(51);
    }

    public World.FinishedTutorialIDSetComponent worldFinishedTutorialIDSet { get { return (World.FinishedTutorialIDSetComponent)GetComponent(69); } }
    public bool hasWorldFinishedTutorialIDSet { get { return HasComponent(69); } }

    /// <summary>
    /// The HashSet is stored by reference, not copied. Later Add or Remove calls on the caller's
    /// set change what this component holds without any Replace call, so no change notification
    /// fires for those edits. Call ReplaceWorldFinishedTutorialIDSet after mutating the set if
    /// observers must react.
    /// </summary>
    public void AddWorldFinishedTutorialIDSet(System.Collections.Generic.HashSet<string> newValue) {
        var index = 69;
        var component = (World.FinishedTutorialIDSetComponent)CreateComponent(index, typeof(World.FinishedTutorialIDSetComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing the same set instance again installs a new wrapper around that same set, which is
    /// the way to signal an in-place change.
    /// </summary>
    public void ReplaceWorldFinishedTutorialIDSet(System.Collections.Generic.HashSet<string> newValue) {
        var index = 69;
        var component = (World.FinishedTutorialIDSetComponent)CreateComponent(index, typeof(World.FinishedTutorialIDSetComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFinishedTutorialIDSet() {
        RemoveComponent(69);
    }

    /// <summary>
    /// Slot 71. Friend uses 70 and FrReco uses 72, so the numbers are tied to component types
    /// rather than to the order of these members.
    /// </summary>
    public World.Friend.FrPointComponent worldFriendFrPoint { get { return (World.Friend.FrPointComponent)GetComponent(71); } }
    public bool hasWorldFriendFrPoint { get { return HasComponent(71); } }

    public void AddWorldFriendFrPoint(FF.Res.Social.FrPoint newValue) {
        var index = 71;
        var component = (World.Friend.FrPointComponent)CreateComponent(index, typeof(World.Friend.FrPointComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldFriendFrPoint(FF.Res.Social.FrPoint newValue) {
        var index = 71;
        var component = (World.Friend.FrPointComponent)CreateComponent(index, typeof(World.Friend.FrPointComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFriendFrPoint() {
        RemoveComponent(71);
    }

    public World.Friend.FrRecoComponent worldFriendFrReco { get { return (World.Friend.FrRecoComponent)GetComponent(72); } }
    public bool hasWorldFriendFrReco { get { return HasComponent(72); } }

    /// <summary>
    /// Slot 72 stores the FrReco reference as given. The object is shared with the caller, not
    /// copied.
    /// </summary>
    public void AddWorldFriendFrReco(FF.Res.FrReco newValue) {
        var index = 72;
        var component = (World.Friend.FrRecoComponent)CreateComponent(index, typeof(World.Friend.FrRecoComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldFriendFrReco(FF.Res.FrReco newValue) {
        var index = 72;
        var component = (World.Friend.FrRecoComponent)CreateComponent(index, typeof(World.Friend.FrRecoComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFriendFrReco() {
        RemoveComponent(72);
    }

    public World.Friend.FriendComponent worldFriendFriend { get { return (World.Friend.FriendComponent)GetComponent(70); } }
    public bool hasWorldFriendFriend { get { return HasComponent(70); } }

    /// <summary>
    /// Slot 70 holds the Friend object by reference. Add raises an error if the slot is already
    /// filled.
    /// </summary>
    public void AddWorldFriendFriend(FF.Res.Friend newValue) {
        var index = 70;
        var component = (World.Friend.FriendComponent)CreateComponent(index, typeof(World.Friend.FriendComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldFriendFriend(FF.Res.Friend newValue) {
        var index = 70;
        var component = (World.Friend.FriendComponent)CreateComponent(index, typeof(World.Friend.FriendComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFriendFriend() {
        RemoveComponent(70);
    }

    /// <summary>
    /// Slot 387 holds the list of friend listeners. The getter fails if no listener component
    /// exists yet, which is why the single-listener Add checks the has-flag first.
    /// </summary>
    public WorldFriendFriendListenerComponent worldFriendFriendListener { get { return (WorldFriendFriendListenerComponent)GetComponent(387); } }
    public bool hasWorldFriendFriendListener { get { return HasComponent(387); } }

    /// <summary>
    /// Takes a whole list and keeps it by reference. A caller who goes on editing that list changes
    /// the registered listeners directly.
    /// </summary>
    public void AddWorldFriendFriendListener(System.Collections.Generic.List<IWorldFriendFriendListener> newValue) {
        var index = 387;
        var component = (WorldFriendFriendListenerComponent)CreateComponent(index, typeof(WorldFriendFriendListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldFriendFriendListener(System.Collections.Generic.List<IWorldFriendFriendListener> newValue) {
        var index = 387;
        var component = (WorldFriendFriendListenerComponent)CreateComponent(index, typeof(WorldFriendFriendListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFriendFriendListener() {
        RemoveComponent(387);
    }

    /// <summary>
    /// Registers one listener. It reuses the current list when the component is present, so
    /// listeners already registered stay in place. When the component is absent it starts a new
    /// list, which then becomes the one the component holds.
    /// </summary>
    public void AddWorldFriendFriendListener(IWorldFriendFriendListener value) {
        var list = hasWorldFriendFriendListener
            ? worldFriendFriendListener.value
            : new System.Collections.Generic.List<IWorldFriendFriendListener>();
        // List.Add keeps duplicates, so registering the same listener twice stores it twice and it
        // will appear twice in the list.
        list.Add(value);
        // Uses Replace rather than Add because the component may already exist, and Add would
        // raise an error then. Replace also covers the first-listener case. The new component
        // wraps the same list object.
        ReplaceWorldFriendFriendListener(list);
    }

    /// <summary>
    /// Requires the listener component to be present, because the first line reads it through a
    /// getter that fails when slot 387 is empty. Calling this before any listener was added raises
    /// an error rather than doing nothing.
    /// </summary>
    public void RemoveWorldFriendFriendListener(IWorldFriendFriendListener value, bool removeComponentWhenEmpty = true) {
        var list = worldFriendFriendListener.value;
        // List.Remove drops only the first matching entry and returns false when the listener is
        // absent. Either way the code goes on to replace or remove the component, so a missing
        // listener still triggers a notification.
        list.Remove(value);
        // Example: with listeners A and B, removing A leaves Count 1 and the component is
        // replaced. Removing B then leaves Count 0, and with the default true flag slot 387 is
        // removed, so the next single-listener Add starts a fresh list.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldFriendFriendListener();
        } else {
            // Reached when entries remain or when the caller passed false. In the false case an
            // empty list stays in the component, so hasWorldFriendFriendListener remains true with
            // no listeners in it.
            ReplaceWorldFriendFriendListener(list);
        }
    }

    public World.Friend.UIDKeyComponent worldFriendUIDKey { get { return (World.Friend.UIDKeyComponent)GetComponent(73); } }
    public bool hasWorldFriendUIDKey { get { return HasComponent(73); } }

    public void AddWorldFriendUIDKey(string newValue) {
        var index = 73;
        var component = (World.Friend.UIDKeyComponent)CreateComponent(index, typeof(World.Friend.UIDKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldFriendUIDKey(string newValue) {
        var index = 73;
        var component = (World.Friend.UIDKeyComponent)CreateComponent(index, typeof(World.Friend.UIDKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldFriendUIDKey() {
        RemoveComponent(73);
    }

    /// <summary>
    /// Slot 76. Unlike most members here, the data field is named GDGear rather than Value.
    /// </summary>
    public World.GDGearComponent worldGDGear { get { return (World.GDGearComponent)GetComponent(76); } }
    public bool hasWorldGDGear { get { return HasComponent(76); } }

    /// <summary>
    /// The Gear object is stored by reference. Edits made to it after this call change the
    /// component without any notification.
    /// </summary>
    public void AddWorldGDGear(GameData.JsonObject.Gear newGDGear) {
        var index = 76;
        var component = (World.GDGearComponent)CreateComponent(index, typeof(World.GDGearComponent));
        component.GDGear = newGDGear;
        AddComponent(index, component);
    }

    public void ReplaceWorldGDGear(GameData.JsonObject.Gear newGDGear) {
        var index = 76;
        var component = (World.GDGearComponent)CreateComponent(index, typeof(World.GDGearComponent));
        component.GDGear = newGDGear;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGDGear() {
        RemoveComponent(76);
    }

    public World.GDRelicComponent worldGDRelic { get { return (World.GDRelicComponent)GetComponent(77); } }
    public bool hasWorldGDRelic { get { return HasComponent(77); } }

    /// <summary>
    /// Slot 77 uses a Value field, while the neighbouring gear and unit components use GDGear and
    /// GDUnit.
    /// </summary>
    public void AddWorldGDRelic(GameData.JsonObject.Relic newValue) {
        var index = 77;
        var component = (World.GDRelicComponent)CreateComponent(index, typeof(World.GDRelicComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldGDRelic(GameData.JsonObject.Relic newValue) {
        var index = 77;
        var component = (World.GDRelicComponent)CreateComponent(index, typeof(World.GDRelicComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGDRelic() {
        RemoveComponent(77);
    }

    public World.GDUnitComponent worldGDUnit { get { return (World.GDUnitComponent)GetComponent(78); } }
    public bool hasWorldGDUnit { get { return HasComponent(78); } }

    /// <summary>
    /// Slot 78 stores the Unit reference in the GDUnit field. Add raises an error if the slot is
    /// already filled.
    /// </summary>
    public void AddWorldGDUnit(GameData.JsonObject.Unit newGDUnit) {
        var index = 78;
        var component = (World.GDUnitComponent)CreateComponent(index, typeof(World.GDUnitComponent));
        component.GDUnit = newGDUnit;
        AddComponent(index, component);
    }

    public void ReplaceWorldGDUnit(GameData.JsonObject.Unit newGDUnit) {
        var index = 78;
        var component = (World.GDUnitComponent)CreateComponent(index, typeof(World.GDUnitComponent));
        component.GDUnit = newGDUnit;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGDUnit() {
        RemoveComponent(78);
    }

    /// <summary>
    /// Slot 390 holds the list of unit listeners and follows the same rules as the friend listener
    /// list in slot 387.
    /// </summary>
    public WorldGDUnitListenerComponent worldGDUnitListener { get { return (WorldGDUnitListenerComponent)GetComponent(390); } }
    public bool hasWorldGDUnitListener { get { return HasComponent(390); } }

    public void AddWorldGDUnitListener(System.Collections.Generic.List<IWorldGDUnitListener> newValue) {
        var index = 390;
        var component = (WorldGDUnitListenerComponent)CreateComponent(index, typeof(WorldGDUnitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldGDUnitListener(System.Collections.Generic.List<IWorldGDUnitListener> newValue) {
        var index = 390;
        var component = (WorldGDUnitListenerComponent)CreateComponent(index, typeof(WorldGDUnitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGDUnitListener() {
        RemoveComponent(390);
    }

    /// <summary>
    /// Reuses the existing list or creates one, then installs it through Replace so that both the
    /// first and later registrations work. Duplicate registrations are kept.
    /// </summary>
    public void AddWorldGDUnitListener(IWorldGDUnitListener value) {
        var list = hasWorldGDUnitListener
            ? worldGDUnitListener.value
            : new System.Collections.Generic.List<IWorldGDUnitListener>();
        list.Add(value);
        ReplaceWorldGDUnitListener(list);
    }

    /// <summary>
    /// Fails if slot 390 is empty. Removing an absent listener changes nothing in the list but
    /// still replaces the component. With the default flag, the component is removed once the last
    /// entry is gone.
    /// </summary>
    public void RemoveWorldGDUnitListener(IWorldGDUnitListener value, bool removeComponentWhenEmpty = true) {
        var list = worldGDUnitListener.value;
        list.Remove(value);
        // Passing false for the flag keeps an empty list under slot 390, so the has-flag stays
        // true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldGDUnitListener();
        } else {
            ReplaceWorldGDUnitListener(list);
        }
    }

    /// <summary>
    /// Slot 388 holds the pickup listener list. Its getter fails when no listener has been
    /// registered.
    /// </summary>
    public WorldGachaAnyPickupListenerComponent worldGachaAnyPickupListener { get { return (WorldGachaAnyPickupListenerComponent)GetComponent(388); } }
    public bool hasWorldGachaAnyPickupListener { get { return HasComponent(388); } }

    /// <summary>
    /// The list is kept by reference, and Add raises an error if slot 388 already holds a list.
    /// </summary>
    public void AddWorldGachaAnyPickupListener(System.Collections.Generic.List<IWorldGachaAnyPickupListener> newValue) {
        var index = 388;
        var component = (WorldGachaAnyPickupListenerComponent)CreateComponent(index, typeof(WorldGachaAnyPickupListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldGachaAnyPickupListener(System.Collections.Generic.List<IWorldGachaAnyPickupListener> newValue) {
        var index = 388;
        var component = (WorldGachaAnyPickupListenerComponent)CreateComponent(index, typeof(WorldGachaAnyPickupListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldGachaAnyPickupListener() {
        RemoveComponent(388);
    }

    /// <summary>
    /// Adds one pickup listener to the current list, or to a new list when slot 388 is empty. The
    /// same listener can be added more than once.
    /// </summary>
    public void AddWorldGachaAnyPickupListener(IWorldGachaAnyPickupListener value) {
        var list = hasWorldGachaAnyPickupListener
            ? worldGachaAnyPickupListener.value
            : new System.Collections.Generic.List<IWorldGachaAnyPickupListener>();
        list.Add(value);
        // Replace is used so that the call works whether or not the component exists. The new
        // wrapper keeps the same list object, which carries over earlier listeners.
        ReplaceWorldGachaAnyPickupListener(list);
    }
}
