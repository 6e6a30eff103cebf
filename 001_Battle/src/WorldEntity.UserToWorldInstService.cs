public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reports whether slot 312 is filled; check it before removing, since Entitas refuses to
    /// remove a component the entity does not hold.
    /// </summary>
    public bool hasWorldUserChatChannerNo { get { return HasComponent(312); } }

    /// <summary>
    /// Attaches a new ChatChannerNo value; Entitas rejects Add when slot 312 is already held, so
    /// later changes must go through Replace.
    /// </summary>
    public void AddWorldUserChatChannerNo(int newValue) {
        var index = 312;
        // CreateComponent reuses a free instance from the slot's pool when one exists, so the
        // field has to be written before attaching or a stale pooled value would show.
        var component = (World.User.ChatChannerNoComponent)CreateComponent(index, typeof(World.User.ChatChannerNoComponent));
        component.value = newValue;
        // AddComponent fires the entity's added event, which is how groups and reactive systems
        // watching slot 312 come to see this entity.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not slot 312 is filled: Entitas attaches the component if absent and swaps
    /// it in if present.
    /// </summary>
    public void ReplaceWorldUserChatChannerNo(int newValue) {
        var index = 312;
        var component = (World.User.ChatChannerNoComponent)CreateComponent(index, typeof(World.User.ChatChannerNoComponent));
        component.value = newValue;
        // The previous instance goes back to the slot pool, and a replace event fires even when
        // the new number equals the old one, because the instance itself is new.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing fires a removed event and returns the instance to the pool; the slot must be filled
    /// beforehand.
    /// </summary>
    public void RemoveWorldUserChatChannerNo() {
        RemoveComponent(312);
    }

    /// <summary>
    /// Typed read of slot 313; the cast relies on the slot holding a ConfigBoolValueComponent, as
    /// the Add and Replace below ensure. Guard reads with hasWorldUserConfigBoolValue.
    /// </summary>
    public World.User.ConfigBoolValueComponent worldUserConfigBoolValue { get { return (World.User.ConfigBoolValueComponent)GetComponent(313); } }
    public bool hasWorldUserConfigBoolValue { get { return HasComponent(313); } }

    /// <summary>
    /// Same create, fill, attach order as above: Value is set before AddComponent so listeners
    /// never observe a reused instance's old bool.
    /// </summary>
    public void AddWorldUserConfigBoolValue(bool newValue) {
        var index = 313;
        var component = (World.User.ConfigBoolValueComponent)CreateComponent(index, typeof(World.User.ConfigBoolValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same bool still reaches reactive systems as a change, since a fresh
    /// component instance is handed over.
    /// </summary>
    public void ReplaceWorldUserConfigBoolValue(bool newValue) {
        var index = 313;
        var component = (World.User.ConfigBoolValueComponent)CreateComponent(index, typeof(World.User.ConfigBoolValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserConfigBoolValue() {
        RemoveComponent(313);
    }

    /// <summary>
    /// ConfigForDay keeps an int in slot 314; nothing here checks its range, so zero or negative
    /// numbers are stored as given.
    /// </summary>
    public World.User.ConfigForDayComponent worldUserConfigForDay { get { return (World.User.ConfigForDayComponent)GetComponent(314); } }
    public bool hasWorldUserConfigForDay { get { return HasComponent(314); } }

    public void AddWorldUserConfigForDay(int newValue) {
        var index = 314;
        var component = (World.User.ConfigForDayComponent)CreateComponent(index, typeof(World.User.ConfigForDayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserConfigForDay(int newValue) {
        var index = 314;
        var component = (World.User.ConfigForDayComponent)CreateComponent(index, typeof(World.User.ConfigForDayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserConfigForDay() {
        RemoveComponent(314);
    }

    /// <summary>
    /// Slots 313 to 317 are independent of one another, so an entity may hold any subset of these
    /// config values; read each behind its own has-check.
    /// </summary>
    public World.User.ConfigIntValueComponent worldUserConfigIntValue { get { return (World.User.ConfigIntValueComponent)GetComponent(315); } }
    public bool hasWorldUserConfigIntValue { get { return HasComponent(315); } }

    public void AddWorldUserConfigIntValue(int newValue) {
        var index = 315;
        var component = (World.User.ConfigIntValueComponent)CreateComponent(index, typeof(World.User.ConfigIntValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserConfigIntValue(int newValue) {
        var index = 315;
        var component = (World.User.ConfigIntValueComponent)CreateComponent(index, typeof(World.User.ConfigIntValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserConfigIntValue() {
        RemoveComponent(315);
    }

    /// <summary>
    /// The key string is stored as passed; null is not rejected here, so readers of Value must
    /// allow for it.
    /// </summary>
    public World.User.ConfigKeyComponent worldUserConfigKey { get { return (World.User.ConfigKeyComponent)GetComponent(316); } }
    public bool hasWorldUserConfigKey { get { return HasComponent(316); } }

    public void AddWorldUserConfigKey(string newValue) {
        var index = 316;
        var component = (World.User.ConfigKeyComponent)CreateComponent(index, typeof(World.User.ConfigKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserConfigKey(string newValue) {
        var index = 316;
        var component = (World.User.ConfigKeyComponent)CreateComponent(index, typeof(World.User.ConfigKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserConfigKey() {
        RemoveComponent(316);
    }

    /// <summary>
    /// ConfigStringValue in slot 317 follows the same Add-fails-if-present, Replace-always-works
    /// rule as the other value slots.
    /// </summary>
    public World.User.ConfigStringValueComponent worldUserConfigStringValue { get { return (World.User.ConfigStringValueComponent)GetComponent(317); } }
    public bool hasWorldUserConfigStringValue { get { return HasComponent(317); } }

    public void AddWorldUserConfigStringValue(string newValue) {
        var index = 317;
        var component = (World.User.ConfigStringValueComponent)CreateComponent(index, typeof(World.User.ConfigStringValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserConfigStringValue(string newValue) {
        var index = 317;
        var component = (World.User.ConfigStringValueComponent)CreateComponent(index, typeof(World.User.ConfigStringValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserConfigStringValue() {
        RemoveComponent(317);
    }

    /// <summary>
    /// The double for createDateStamp is passed through untouched; this code applies no conversion
    /// or rounding to it.
    /// </summary>
    public World.User.CreatePlayerTime worldUserCreatePlayerTime { get { return (World.User.CreatePlayerTime)GetComponent(318); } }
    public bool hasWorldUserCreatePlayerTime { get { return HasComponent(318); } }

    public void AddWorldUserCreatePlayerTime(double newCreateDateStamp) {
        var index = 318;
        var component = (World.User.CreatePlayerTime)CreateComponent(index, typeof(World.User.CreatePlayerTime));
        component.createDateStamp = newCreateDateStamp;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserCreatePlayerTime(double newCreateDateStamp) {
        var index = 318;
        var component = (World.User.CreatePlayerTime)CreateComponent(index, typeof(World.User.CreatePlayerTime));
        component.createDateStamp = newCreateDateStamp;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserCreatePlayerTime() {
        RemoveComponent(318);
    }

    /// <summary>
    /// Nothing here makes the id unique across entities; two entities can carry the same GameUserID
    /// string.
    /// </summary>
    public World.User.GameUserIDComponent worldUserGameUserID { get { return (World.User.GameUserIDComponent)GetComponent(319); } }
    public bool hasWorldUserGameUserID { get { return HasComponent(319); } }

    public void AddWorldUserGameUserID(string newValue) {
        var index = 319;
        var component = (World.User.GameUserIDComponent)CreateComponent(index, typeof(World.User.GameUserIDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserGameUserID(string newValue) {
        var index = 319;
        var component = (World.User.GameUserIDComponent)CreateComponent(index, typeof(World.User.GameUserIDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserGameUserID() {
        RemoveComponent(319);
    }

    /// <summary>
    /// Greeting in slot 320 is a plain string value; changing it means calling Replace, which fires
    /// the replace event.
    /// </summary>
    public World.User.GreetingComponent worldUserGreeting { get { return (World.User.GreetingComponent)GetComponent(320); } }
    public bool hasWorldUserGreeting { get { return HasComponent(320); } }

    public void AddWorldUserGreeting(string newValue) {
        var index = 320;
        var component = (World.User.GreetingComponent)CreateComponent(index, typeof(World.User.GreetingComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserGreeting(string newValue) {
        var index = 320;
        var component = (World.User.GreetingComponent)CreateComponent(index, typeof(World.User.GreetingComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserGreeting() {
        RemoveComponent(320);
    }

    /// <summary>
    /// The count is replaced wholesale: to increment, read worldUserNickChangeCount.Value and pass
    /// the new total to Replace, so a stored 2 becomes 3.
    /// </summary>
    public World.User.NickChangeCountComponent worldUserNickChangeCount { get { return (World.User.NickChangeCountComponent)GetComponent(321); } }
    public bool hasWorldUserNickChangeCount { get { return HasComponent(321); } }

    public void AddWorldUserNickChangeCount(int newValue) {
        var index = 321;
        var component = (World.User.NickChangeCountComponent)CreateComponent(index, typeof(World.User.NickChangeCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserNickChangeCount(int newValue) {
        var index = 321;
        var component = (World.User.NickChangeCountComponent)CreateComponent(index, typeof(World.User.NickChangeCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserNickChangeCount() {
        RemoveComponent(321);
    }

    /// <summary>
    /// NickName in slot 322 is independent of NickChangeCount in 321; updating one leaves the other
    /// untouched.
    /// </summary>
    public World.User.NickNameComponent worldUserNickName { get { return (World.User.NickNameComponent)GetComponent(322); } }
    public bool hasWorldUserNickName { get { return HasComponent(322); } }

    public void AddWorldUserNickName(string newValue) {
        var index = 322;
        var component = (World.User.NickNameComponent)CreateComponent(index, typeof(World.User.NickNameComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserNickName(string newValue) {
        var index = 322;
        var component = (World.User.NickNameComponent)CreateComponent(index, typeof(World.User.NickNameComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserNickName() {
        RemoveComponent(322);
    }

    /// <summary>
    /// Flag property for the data-less UserOwned marker at slot 325: true attaches it, false
    /// detaches it.
    /// </summary>
    public bool isWorldUserOwned {
        get { return HasComponent(325); }
        set {
            // Only acts on a real change; without this, setting true twice would call AddComponent
            // on a filled slot, and false twice would remove from an empty one.
            if (value != isWorldUserOwned) {
                var index = 325;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is reused when available; otherwise the shared static
                    // instance is attached, which works because the marker has no fields that
                    // could differ per entity.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldUserOwnedComponent;

                    AddComponent(index, component);
                } else {
                    // Detaching pushes the instance into the slot pool, so the next true on any
                    // entity reuses it instead of the static one.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Portrait in slot 323 holds a string; as with the other value slots, the entity stores it
    /// without any checks.
    /// </summary>
    public World.User.PortraitComponent worldUserPortrait { get { return (World.User.PortraitComponent)GetComponent(323); } }
    public bool hasWorldUserPortrait { get { return HasComponent(323); } }

    public void AddWorldUserPortrait(string newValue) {
        var index = 323;
        var component = (World.User.PortraitComponent)CreateComponent(index, typeof(World.User.PortraitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUserPortrait(string newValue) {
        var index = 323;
        var component = (World.User.PortraitComponent)CreateComponent(index, typeof(World.User.PortraitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUserPortrait() {
        RemoveComponent(323);
    }

    /// <summary>
    /// One shared SelfComponent object; every entity flagged Self while the slot pool is empty
    /// points at this same instance.
    /// </summary>
    static readonly World.User.SelfComponent worldUserSelfComponent = new World.User.SelfComponent();

    /// <summary>
    /// SelfComponent is tagged Unique in the World context, but this setter does not itself stop
    /// several entities from being flagged.
    /// </summary>
    public bool isWorldUserSelf {
        get { return HasComponent(324); }
        set {
            // Same change-only guard as isWorldUserOwned, so repeated assignments of the same
            // value are no-ops and fire no events.
            if (value != isWorldUserSelf) {
                var index = 324;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldUserSelfComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// VaultCrnType in slot 326 holds a CrnType enum value; which members are allowed is not
    /// checked here.
    /// </summary>
    public World.VaultCrnTypeComponent worldVaultCrnType { get { return (World.VaultCrnTypeComponent)GetComponent(326); } }
    public bool hasWorldVaultCrnType { get { return HasComponent(326); } }

    public void AddWorldVaultCrnType(CrnType newValue) {
        var index = 326;
        var component = (World.VaultCrnTypeComponent)CreateComponent(index, typeof(World.VaultCrnTypeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldVaultCrnType(CrnType newValue) {
        var index = 326;
        var component = (World.VaultCrnTypeComponent)CreateComponent(index, typeof(World.VaultCrnTypeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldVaultCrnType() {
        RemoveComponent(326);
    }

    /// <summary>
    /// Holds a List&lt;string&gt; in slot 327; changing that list in place fires no entity event,
    /// so call Replace afterwards if watchers must react.
    /// </summary>
    public World.VaultUnitForERPsComponent worldVaultUnitForERPs { get { return (World.VaultUnitForERPsComponent)GetComponent(327); } }
    public bool hasWorldVaultUnitForERPs { get { return HasComponent(327); } }

    public void AddWorldVaultUnitForERPs(System.Collections.Generic.List<string> newValue) {
        var index = 327;
        var component = (World.VaultUnitForERPsComponent)CreateComponent(index, typeof(World.VaultUnitForERPsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldVaultUnitForERPs(System.Collections.Generic.List<string> newValue) {
        var index = 327;
        var component = (World.VaultUnitForERPsComponent)CreateComponent(index, typeof(World.VaultUnitForERPsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldVaultUnitForERPs() {
        RemoveComponent(327);
    }

    /// <summary>
    /// VaultValue in slot 328 carries an FF.Res.VaultCrn; as with every value slot, Add fails when
    /// already filled and Replace covers both cases.
    /// </summary>
    public World.VaultValueComponent worldVaultValue { get { return (World.VaultValueComponent)GetComponent(328); } }
    public bool hasWorldVaultValue { get { return HasComponent(328); } }

    public void AddWorldVaultValue(FF.Res.VaultCrn newValue) {
        var index = 328;
        var component = (World.VaultValueComponent)CreateComponent(index, typeof(World.VaultValueComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldVaultValue(FF.Res.VaultCrn newValue) {
        var index = 328;
        var component = (World.VaultValueComponent)CreateComponent(index, typeof(World.VaultValueComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldVaultValue() {
        RemoveComponent(328);
    }

    /// <summary>
    /// Slot 521 holds the subscriber list of IWorldWSAnyPlayCountListener; the single-listener
    /// overloads below edit that list and store it again.
    /// </summary>
    public WorldWSAnyPlayCountListenerComponent worldWSAnyPlayCountListener { get { return (WorldWSAnyPlayCountListenerComponent)GetComponent(521); } }
    public bool hasWorldWSAnyPlayCountListener { get { return HasComponent(521); } }

    public void AddWorldWSAnyPlayCountListener(System.Collections.Generic.List<IWorldWSAnyPlayCountListener> newValue) {
        var index = 521;
        var component = (WorldWSAnyPlayCountListenerComponent)CreateComponent(index, typeof(WorldWSAnyPlayCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldWSAnyPlayCountListener(System.Collections.Generic.List<IWorldWSAnyPlayCountListener> newValue) {
        var index = 521;
        var component = (WorldWSAnyPlayCountListenerComponent)CreateComponent(index, typeof(WorldWSAnyPlayCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldWSAnyPlayCountListener() {
        RemoveComponent(521);
    }

    /// <summary>
    /// Subscribes one listener by reusing the existing list or starting a new one. Example: with no
    /// component, listener a gives a new list [a] and fills slot 521; a later b gives [a, b].
    /// </summary>
    public void AddWorldWSAnyPlayCountListener(IWorldWSAnyPlayCountListener value) {
        var list = hasWorldWSAnyPlayCountListener
            ? worldWSAnyPlayCountListener.value
            : new System.Collections.Generic.List<IWorldWSAnyPlayCountListener>();
        // Duplicates are not filtered; adding the same listener twice puts it in the list twice.
        list.Add(value);
        // Replace instead of Add because the slot may already be filled, where Add would be
        // refused; Replace also fires the event for the edited list.
        ReplaceWorldWSAnyPlayCountListener(list);
    }

    /// <summary>
    /// Unsubscribes one listener. The component must already exist, because its list is read
    /// without a has-check.
    /// </summary>
    public void RemoveWorldWSAnyPlayCountListener(IWorldWSAnyPlayCountListener value, bool removeComponentWhenEmpty = true) {
        var list = worldWSAnyPlayCountListener.value;
        // List.Remove drops only the first match and does nothing if the listener is absent, so a
        // listener added twice needs two removals.
        list.Remove(value);
        // Example: [a, b] minus a leaves [b], which is stored again; then minus b leaves an empty
        // list and, with the default true, the whole component is removed. With false, the empty
        // list stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveWorldWSAnyPlayCountListener();
        } else {
            ReplaceWorldWSAnyPlayCountListener(list);
        }
    }

    /// <summary>
    /// PlayCount stores a long in slot 330, so counts beyond the int range fit.
    /// </summary>
    public World.WS.PlayCountComponent worldWSPlayCount { get { return (World.WS.PlayCountComponent)GetComponent(330); } }
    public bool hasWorldWSPlayCount { get { return HasComponent(330); } }

    public void AddWorldWSPlayCount(long newValue) {
        var index = 330;
        var component = (World.WS.PlayCountComponent)CreateComponent(index, typeof(World.WS.PlayCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldWSPlayCount(long newValue) {
        var index = 330;
        var component = (World.WS.PlayCountComponent)CreateComponent(index, typeof(World.WS.PlayCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldWSPlayCount() {
        RemoveComponent(330);
    }

    /// <summary>
    /// PlayKey in slot 331 is a plain string; it is set independently of PlayCount in slot 330.
    /// </summary>
    public World.WS.PlayKeyComponent worldWSPlayKey { get { return (World.WS.PlayKeyComponent)GetComponent(331); } }
    public bool hasWorldWSPlayKey { get { return HasComponent(331); } }

    public void AddWorldWSPlayKey(string newValue) {
        var index = 331;
        var component = (World.WS.PlayKeyComponent)CreateComponent(index, typeof(World.WS.PlayKeyComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldWSPlayKey(string newValue) {
        var index = 331;
        var component = (World.WS.PlayKeyComponent)CreateComponent(index, typeof(World.WS.PlayKeyComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldWSPlayKey() {
        RemoveComponent(331);
    }

    /// <summary>
    /// Slot 329 holds a World.IWorldInstService reference in field instance; this class only stores
    /// it and never calls it.
    /// </summary>
    public World.WorldInstServiceComponent worldWorldInstService { get { return (World.WorldInstServiceComponent)GetComponent(329); } }
    public bool hasWorldWorldInstService { get { return HasComponent(329); } }

    /// <summary>
    /// Nothing here validates the service object; whatever is passed, including null, is attached
    /// as given.
    /// </summary>
    public void AddWorldWorldInstService(World.IWorldInstService newInstance) {
        var index = 329;
        var component = (World.WorldInstServiceComponent)CreateComponent(index, typeof(World.WorldInstServiceComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping the service with Replace fires the replace event, so systems watching slot 329 see
    /// the new instance.
    /// </summary>
    public void ReplaceWorldWorldInstService(World.IWorldInstService newInstance) {
        var index = 329;
        var component = (World.WorldInstServiceComponent)CreateComponent(index, typeof(World.WorldInstServiceComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldWorldInstService() {
        RemoveComponent(329);
    }

    /// <summary>
    /// Shared instances for data-less marker components; flag setters attach these when the slot
    /// pool is empty, so they must not carry per-entity state.
    /// </summary>
    static readonly World.Consumable.UpdateTarget worldConsumableUpdateTargetComponent = new World.Consumable.UpdateTarget();
    static readonly World.DestroyedComponent worldDestroyedComponent = new World.DestroyedComponent();
    static readonly World.Inven.ItemForInvenComponent worldInvenItemForInvenComponent = new World.Inven.ItemForInvenComponent();
    static readonly World.Listener.UI worldListenerUIComponent = new World.Listener.UI();
    static readonly World.Listener.VaultCurrency worldListenerVaultCurrencyComponent = new World.Listener.VaultCurrency();
    static readonly World.Party.DefaultModifiedComponent worldPartyDefaultModifiedComponent = new World.Party.DefaultModifiedComponent();
    static readonly World.Party.EnemyComponent worldPartyEnemyComponent = new World.Party.EnemyComponent();
    static readonly World.Proxy.UpdateAccountPowerComponent worldProxyUpdateAccountPowerComponent = new World.Proxy.UpdateAccountPowerComponent();
    static readonly World.Proxy.UpdateUserNightmareBuffComponent worldProxyUpdateUserNightmareBuffComponent = new World.Proxy.UpdateUserNightmareBuffComponent();
    static readonly World.Test.PowerLimitOffComponent worldTestPowerLimitOffComponent = new World.Test.PowerLimitOffComponent();
    static readonly World.UnitComponent worldUnitComponent = new World.UnitComponent();
    static readonly World.Unit.DefaultPowerUpdateDirtyComponent worldUnitDefaultPowerUpdateDirtyComponent = new World.Unit.DefaultPowerUpdateDirtyComponent();
    static readonly World.Unit.TestBattleActiveSkillForbiddenComponent worldUnitTestBattleActiveSkillForbiddenComponent = new World.Unit.TestBattleActiveSkillForbiddenComponent();
    static readonly World.Unit.TestBattleMoveForbiddenComponent worldUnitTestBattleMoveForbiddenComponent = new World.Unit.TestBattleMoveForbiddenComponent();
    static readonly World.Unit.TestBattleNormalAtkForbiddenComponent worldUnitTestBattleNormalAtkForbiddenComponent = new World.Unit.TestBattleNormalAtkForbiddenComponent();
    static readonly World.UnitWillBeDestroyedComponent worldUnitWillBeDestroyedComponent = new World.UnitWillBeDestroyedComponent();
    /// <summary>
    /// Used by isWorldUserOwned above; static fields are initialised before any instance member
    /// runs, so the earlier reference is valid.
    /// </summary>
    static readonly World.UserOwnedComponent worldUserOwnedComponent = new World.UserOwnedComponent();
}
