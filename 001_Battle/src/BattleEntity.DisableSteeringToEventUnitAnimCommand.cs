public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Installs newValue as the destroyed-listener list through ReplaceComponent. In Entitas that
    /// call adds the component when the entity lacks it, and otherwise swaps it in and raises the
    /// entity's replaced event, so reactive groups and observers see the change. A new component
    /// wraps the list on every call, even when the caller passes back the list already stored.
    /// </summary>
    public void ReplaceBattleDestroyedListener(System.Collections.Generic.List<IBattleDestroyedListener> newValue) {
        var index = BattleComponentsLookup.BattleDestroyedListener;
        // CreateComponent hands back a pooled component of this index when one is available and
        // only constructs a new one otherwise. The value field is therefore assigned on every
        // call, so nothing left over from a pooled instance survives into the new state.
        var component = (BattleDestroyedListenerComponent)CreateComponent(index, typeof(BattleDestroyedListenerComponent));
        component.value = newValue;
        // Going through ReplaceComponent instead of editing the stored component's field is what
        // makes the change visible to the entity's change events.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole destroyed-listener list at once rather than a single entry. Entitas throws
    /// from RemoveComponent when the component is absent, so check hasBattleDestroyedListener first
    /// when the state is not known.
    /// </summary>
    public void RemoveBattleDestroyedListener() {
        RemoveComponent(BattleComponentsLookup.BattleDestroyedListener);
    }

    /// <summary>
    /// Appends one destroyed listener. The first call starts a new list, so it also creates the
    /// component. Later calls reuse the stored list, append to it and re-wrap it so the addition is
    /// announced. Nothing here rejects duplicates: adding the same listener twice stores it twice.
    /// </summary>
    public void AddBattleDestroyedListener(IBattleDestroyedListener value) {
        var listeners = hasBattleDestroyedListener
            ? battleDestroyedListener.value
            : new System.Collections.Generic.List<IBattleDestroyedListener>();
        // The list is mutated before the replace call, so the new component and the one it
        // replaces refer to the same list instance when a list already existed.
        listeners.Add(value);
        ReplaceBattleDestroyedListener(listeners);
    }

    /// <summary>
    /// Removes one destroyed listener. List.Remove drops only the first matching entry, so a
    /// listener that was added twice remains once after a single call. By default, removing the
    /// last entry also removes the component, after which hasBattleDestroyedListener reads false.
    /// Passing false keeps an empty list attached.
    /// </summary>
    public void RemoveBattleDestroyedListener(IBattleDestroyedListener value, bool removeComponentWhenEmpty = true) {
        // The stored list is read without a presence check, so the component must already be on
        // the entity when this is called.
        var listeners = battleDestroyedListener.value;
        listeners.Remove(value);
        // Example: with a list holding only listener a, removing a leaves Count 0. With the
        // default flag the component is removed. With removeComponentWhenEmpty set to false the
        // else branch runs and the entity keeps a component with an empty list.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleDestroyedListener();
        } else {
            // This branch also runs when value was not in the list and Remove returned false, so a
            // replace event still fires even though the contents are unchanged.
            ReplaceBattleDestroyedListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// A flag component with no arguments: the state is carried only by whether the component is on
    /// the entity, so the getter is just a HasComponent check.
    /// </summary>
    public bool isBattleDisableSteering {
        get { return HasComponent(BattleComponentsLookup.BattleDisableSteering); }
        set {
            // Setting the value the entity already has does nothing. Without this guard, setting
            // true twice would call AddComponent on a component that is already present, and
            // setting false on an entity without it would call RemoveComponent on an absent one;
            // Entitas throws in both cases.
            if (value != isBattleDisableSteering) {
                var index = BattleComponentsLookup.BattleDisableSteering;
                if (value) {
                    // The setter bypasses CreateComponent. It looks at this index's pool itself,
                    // so a component returned by an earlier removal is reused before the fallback
                    // is touched.
                    var componentPool = GetComponentPool(index);
                    // When the pool is empty, the instance held in battleDisableSteeringComponent
                    // is added instead, so enabling the flag with an empty pool allocates nothing
                    // here.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleDisableSteeringComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component, which in Entitas returns the
                    // instance to this index's pool, where the next true assignment can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the drop-fire-attack data. The cast result is only meaningful while
    /// hasBattleDropFireAttack is true, so check that first.
    /// </summary>
    public Battle.DropFireAttackComponent battleDropFireAttack { get { return (Battle.DropFireAttackComponent)GetComponent(BattleComponentsLookup.BattleDropFireAttack); } }
    public bool hasBattleDropFireAttack { get { return HasComponent(BattleComponentsLookup.BattleDropFireAttack); } }

    /// <summary>
    /// Attaches drop-fire-attack data holding FlyingTime. The value is an ObscuredFloat from the
    /// Anti-Cheat Toolkit, which keeps it in an encoded form in memory and converts it on read and
    /// write. AddComponent throws if the component is already present, so use
    /// ReplaceBattleDropFireAttack to overwrite an existing value.
    /// </summary>
    public void AddBattleDropFireAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleDropFireAttack;
        var component = (Battle.DropFireAttackComponent)CreateComponent(index, typeof(Battle.DropFireAttackComponent));
        component.FlyingTime = newFlyingTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not the component exists: it adds it when absent and otherwise swaps in a
    /// new instance carrying newFlyingTime, raising the replaced event so systems reacting to this
    /// component run again.
    /// </summary>
    public void ReplaceBattleDropFireAttack(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleDropFireAttack;
        var component = (Battle.DropFireAttackComponent)CreateComponent(index, typeof(Battle.DropFireAttackComponent));
        component.FlyingTime = newFlyingTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the drop-fire-attack data. Like every Remove here, it expects the component to be
    /// present.
    /// </summary>
    public void RemoveBattleDropFireAttack() {
        RemoveComponent(BattleComponentsLookup.BattleDropFireAttack);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// The stored component wraps the list of objects to notify about drop-fire attacks on this
    /// entity. Read it only when hasBattleDropFireAttackListener is true.
    /// </summary>
    public BattleDropFireAttackListenerComponent battleDropFireAttackListener { get { return (BattleDropFireAttackListenerComponent)GetComponent(BattleComponentsLookup.BattleDropFireAttackListener); } }
    public bool hasBattleDropFireAttackListener { get { return HasComponent(BattleComponentsLookup.BattleDropFireAttackListener); } }

    /// <summary>
    /// Takes a whole list and adds the component, so it fails when listeners are already attached.
    /// To extend an existing set, use the single-listener overload further down, which merges into
    /// the current list.
    /// </summary>
    public void AddBattleDropFireAttackListener(System.Collections.Generic.List<IBattleDropFireAttackListener> newValue) {
        var index = BattleComponentsLookup.BattleDropFireAttackListener;
        var component = (BattleDropFireAttackListenerComponent)CreateComponent(index, typeof(BattleDropFireAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the full listener list in one step. Entries from the previous list are not carried
    /// over unless they are in newValue.
    /// </summary>
    public void ReplaceBattleDropFireAttackListener(System.Collections.Generic.List<IBattleDropFireAttackListener> newValue) {
        var index = BattleComponentsLookup.BattleDropFireAttackListener;
        var component = (BattleDropFireAttackListenerComponent)CreateComponent(index, typeof(BattleDropFireAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDropFireAttackListener() {
        RemoveComponent(BattleComponentsLookup.BattleDropFireAttackListener);
    }

    /// <summary>
    /// Single-listener add: the listener joins the existing list when there is one and starts a new
    /// list otherwise. The merged list then goes through the replace path, so this works in both
    /// states, unlike the list overload of AddBattleDropFireAttackListener.
    /// </summary>
    public void AddBattleDropFireAttackListener(IBattleDropFireAttackListener value) {
        var listeners = hasBattleDropFireAttackListener
            ? battleDropFireAttackListener.value
            : new System.Collections.Generic.List<IBattleDropFireAttackListener>();
        listeners.Add(value);
        ReplaceBattleDropFireAttackListener(listeners);
    }

    /// <summary>
    /// Single-listener removal, with the same rules as the destroyed-listener version. The
    /// component must exist beforehand. Only the first equal entry is removed. When the list ends
    /// up empty and the flag is left at true, the component is removed too.
    /// </summary>
    public void RemoveBattleDropFireAttackListener(IBattleDropFireAttackListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleDropFireAttackListener.value;
        listeners.Remove(value);
        // Example: listeners [a, b]. Removing a leaves Count 1, so the list is replaced with [b].
        // Removing b next leaves Count 0, so the component is removed.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleDropFireAttackListener();
        } else {
            ReplaceBattleDropFireAttackListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the pending dropped-item data. It is valid only while hasBattleDropItem is
    /// true.
    /// </summary>
    public Battle.DropItemComponent battleDropItem { get { return (Battle.DropItemComponent)GetComponent(BattleComponentsLookup.BattleDropItem); } }
    public bool hasBattleDropItem { get { return HasComponent(BattleComponentsLookup.BattleDropItem); } }

    /// <summary>
    /// Attaches a drop description with five values: its type, a position, a start height, a show
    /// delay and customSOPath. Position is a System.Numerics.Vector2 rather than an engine vector
    /// type. The string is stored as given, with no check here for null or empty.
    /// </summary>
    public void AddBattleDropItem(GameEnums.BattleDrop newType, System.Numerics.Vector2 newPosition, float newStartHeight, float newShowDelay, string newCustomSOPath) {
        var index = BattleComponentsLookup.BattleDropItem;
        // A pooled component may still carry old values, so all five fields are written before the
        // add. None of them keeps a value from an earlier use.
        var component = (Battle.DropItemComponent)CreateComponent(index, typeof(Battle.DropItemComponent));
        component.Type = newType;
        component.Position = newPosition;
        component.StartHeight = newStartHeight;
        component.ShowDelay = newShowDelay;
        component.customSOPath = newCustomSOPath;
        AddComponent(index, component);
    }

    /// <summary>
    /// There is no partial update. A new component is built from all five arguments each time, so
    /// changing only ShowDelay still means passing the current Type, Position, StartHeight and
    /// customSOPath back in.
    /// </summary>
    public void ReplaceBattleDropItem(GameEnums.BattleDrop newType, System.Numerics.Vector2 newPosition, float newStartHeight, float newShowDelay, string newCustomSOPath) {
        var index = BattleComponentsLookup.BattleDropItem;
        var component = (Battle.DropItemComponent)CreateComponent(index, typeof(Battle.DropItemComponent));
        component.Type = newType;
        component.Position = newPosition;
        component.StartHeight = newStartHeight;
        component.ShowDelay = newShowDelay;
        component.customSOPath = newCustomSOPath;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the drop data returns its component to the pool. It still holds the old field
    /// values until the next Add or Replace overwrites them.
    /// </summary>
    public void RemoveBattleDropItem() {
        RemoveComponent(BattleComponentsLookup.BattleDropItem);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Presence-only flag for the dummy attack, using the same pattern as isBattleDisableSteering.
    /// </summary>
    public bool isBattleDummyAttack {
        get { return HasComponent(BattleComponentsLookup.BattleDummyAttack); }
        set {
            // The equality guard keeps repeated assignments from throwing and means a real add or
            // remove, and therefore a change event, happens only when the state actually flips.
            if (value != isBattleDummyAttack) {
                var index = BattleComponentsLookup.BattleDummyAttack;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is preferred. The instance in battleDummyAttackComponent
                    // is used only when nothing has been returned to the pool yet.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleDummyAttackComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the endless-spawner data, whose List holds the spawn entries. Check
    /// hasBattleEndlessSpawner before reading.
    /// </summary>
    public Battle.EndlessSpawnerComponent battleEndlessSpawner { get { return (Battle.EndlessSpawnerComponent)GetComponent(BattleComponentsLookup.BattleEndlessSpawner); } }
    public bool hasBattleEndlessSpawner { get { return HasComponent(BattleComponentsLookup.BattleEndlessSpawner); } }

    /// <summary>
    /// Stores the given spawn list by reference, since List is a reference type. Adding or removing
    /// entries in that list later changes what the component holds without raising any entity
    /// event; call ReplaceBattleEndlessSpawner when systems need to react.
    /// </summary>
    public void AddBattleEndlessSpawner(System.Collections.Generic.List<Battle.UnitSpawnData> newList) {
        var index = BattleComponentsLookup.BattleEndlessSpawner;
        var component = (Battle.EndlessSpawnerComponent)CreateComponent(index, typeof(Battle.EndlessSpawnerComponent));
        component.List = newList;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps newList in a new component and raises the replaced event even when newList is the same
    /// list already stored.
    /// </summary>
    public void ReplaceBattleEndlessSpawner(System.Collections.Generic.List<Battle.UnitSpawnData> newList) {
        var index = BattleComponentsLookup.BattleEndlessSpawner;
        var component = (Battle.EndlessSpawnerComponent)CreateComponent(index, typeof(Battle.EndlessSpawnerComponent));
        component.List = newList;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEndlessSpawner() {
        RemoveComponent(BattleComponentsLookup.BattleEndlessSpawner);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of a list of lists of ObscuredInt values, one inner list per entry of the outer
    /// list. Check hasBattleEnemyGroupSpawnerGroupWorldEids before reading.
    /// </summary>
    public Battle.EnemyGroupSpawnerGroupWorldEidsComponent battleEnemyGroupSpawnerGroupWorldEids { get { return (Battle.EnemyGroupSpawnerGroupWorldEidsComponent)GetComponent(BattleComponentsLookup.BattleEnemyGroupSpawnerGroupWorldEids); } }
    public bool hasBattleEnemyGroupSpawnerGroupWorldEids { get { return HasComponent(BattleComponentsLookup.BattleEnemyGroupSpawnerGroupWorldEids); } }

    /// <summary>
    /// Only the outer list reference is stored. The inner lists and their obscured values stay
    /// shared with the caller, so changes made through either reference are seen by the other
    /// without any event.
    /// </summary>
    public void AddBattleEnemyGroupSpawnerGroupWorldEids(System.Collections.Generic.List<System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newValue) {
        var index = BattleComponentsLookup.BattleEnemyGroupSpawnerGroupWorldEids;
        var component = (Battle.EnemyGroupSpawnerGroupWorldEidsComponent)CreateComponent(index, typeof(Battle.EnemyGroupSpawnerGroupWorldEidsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole nested structure in one step. Reacting systems receive the new outer
    /// list, and no per-entry change is reported.
    /// </summary>
    public void ReplaceBattleEnemyGroupSpawnerGroupWorldEids(System.Collections.Generic.List<System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>> newValue) {
        var index = BattleComponentsLookup.BattleEnemyGroupSpawnerGroupWorldEids;
        var component = (Battle.EnemyGroupSpawnerGroupWorldEidsComponent)CreateComponent(index, typeof(Battle.EnemyGroupSpawnerGroupWorldEidsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEnemyGroupSpawnerGroupWorldEids() {
        RemoveComponent(BattleComponentsLookup.BattleEnemyGroupSpawnerGroupWorldEids);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of a list of ObscuredInt counts. Check hasBattleEnemyGroupUnitLeftCount first.
    /// </summary>
    public Battle.EnemyGroupUnitLeftCountComponent battleEnemyGroupUnitLeftCount { get { return (Battle.EnemyGroupUnitLeftCountComponent)GetComponent(BattleComponentsLookup.BattleEnemyGroupUnitLeftCount); } }
    public bool hasBattleEnemyGroupUnitLeftCount { get { return HasComponent(BattleComponentsLookup.BattleEnemyGroupUnitLeftCount); } }

    /// <summary>
    /// Stores the count list by reference. Changing one element later, for example lowering entry 0
    /// from 3 to 2, changes the component's data but raises no entity event until
    /// ReplaceBattleEnemyGroupUnitLeftCount is called with the list.
    /// </summary>
    public void AddBattleEnemyGroupUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleComponentsLookup.BattleEnemyGroupUnitLeftCount;
        var component = (Battle.EnemyGroupUnitLeftCountComponent)CreateComponent(index, typeof(Battle.EnemyGroupUnitLeftCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Use this after editing the counts so that systems reacting to this component pick up the new
    /// values.
    /// </summary>
    public void ReplaceBattleEnemyGroupUnitLeftCount(System.Collections.Generic.List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> newValue) {
        var index = BattleComponentsLookup.BattleEnemyGroupUnitLeftCount;
        var component = (Battle.EnemyGroupUnitLeftCountComponent)CreateComponent(index, typeof(Battle.EnemyGroupUnitLeftCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEnemyGroupUnitLeftCount() {
        RemoveComponent(BattleComponentsLookup.BattleEnemyGroupUnitLeftCount);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the held EntityManageService. Check hasBattleEntityManageService first.
    /// </summary>
    public Battle.EntityManageServiceComponent battleEntityManageService { get { return (Battle.EntityManageServiceComponent)GetComponent(BattleComponentsLookup.BattleEntityManageService); } }
    public bool hasBattleEntityManageService { get { return HasComponent(BattleComponentsLookup.BattleEntityManageService); } }

    /// <summary>
    /// Puts the service object on the entity. Only the reference is stored, so the service's
    /// lifetime is not tied to the component's.
    /// </summary>
    public void AddBattleEntityManageService(Battle.EntityManageService newInstance) {
        var index = BattleComponentsLookup.BattleEntityManageService;
        var component = (Battle.EntityManageServiceComponent)CreateComponent(index, typeof(Battle.EntityManageServiceComponent));
        component.instance = newInstance;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps the held service for newInstance. The previous instance is no longer referenced by
    /// this entity after the call, and nothing in this method releases it.
    /// </summary>
    public void ReplaceBattleEntityManageService(Battle.EntityManageService newInstance) {
        var index = BattleComponentsLookup.BattleEntityManageService;
        var component = (Battle.EntityManageServiceComponent)CreateComponent(index, typeof(Battle.EntityManageServiceComponent));
        component.instance = newInstance;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEntityManageService() {
        RemoveComponent(BattleComponentsLookup.BattleEntityManageService);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Holds the objects to notify about damage-number events. Check
    /// hasBattleEventAnyDamageNumListener before reading.
    /// </summary>
    public BattleEventAnyDamageNumListenerComponent battleEventAnyDamageNumListener { get { return (BattleEventAnyDamageNumListenerComponent)GetComponent(BattleComponentsLookup.BattleEventAnyDamageNumListener); } }
    public bool hasBattleEventAnyDamageNumListener { get { return HasComponent(BattleComponentsLookup.BattleEventAnyDamageNumListener); } }

    /// <summary>
    /// Adds the component with a whole list and throws if one is already attached. The
    /// single-listener overload further down handles both states.
    /// </summary>
    public void AddBattleEventAnyDamageNumListener(System.Collections.Generic.List<IBattleEventAnyDamageNumListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyDamageNumListener;
        var component = (BattleEventAnyDamageNumListenerComponent)CreateComponent(index, typeof(BattleEventAnyDamageNumListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventAnyDamageNumListener(System.Collections.Generic.List<IBattleEventAnyDamageNumListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyDamageNumListener;
        var component = (BattleEventAnyDamageNumListenerComponent)CreateComponent(index, typeof(BattleEventAnyDamageNumListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventAnyDamageNumListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventAnyDamageNumListener);
    }

    /// <summary>
    /// Merges one damage-number listener into the existing list, or starts a list of one, then
    /// replaces so the change is announced.
    /// </summary>
    public void AddBattleEventAnyDamageNumListener(IBattleEventAnyDamageNumListener value) {
        var listeners = hasBattleEventAnyDamageNumListener
            ? battleEventAnyDamageNumListener.value
            : new System.Collections.Generic.List<IBattleEventAnyDamageNumListener>();
        listeners.Add(value);
        ReplaceBattleEventAnyDamageNumListener(listeners);
    }

    /// <summary>
    /// The component must exist before this is called. Removing a listener that is not registered
    /// still rewraps the list and fires a replace.
    /// </summary>
    public void RemoveBattleEventAnyDamageNumListener(IBattleEventAnyDamageNumListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventAnyDamageNumListener.value;
        listeners.Remove(value);
        // With the default flag, removing the last listener detaches the component entirely, so
        // later reads must check hasBattleEventAnyDamageNumListener again.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventAnyDamageNumListener();
        } else {
            ReplaceBattleEventAnyDamageNumListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Holds the objects to notify when a global skill finishes. Check
    /// hasBattleEventAnyGlobalSkillFinishedListener before reading.
    /// </summary>
    public BattleEventAnyGlobalSkillFinishedListenerComponent battleEventAnyGlobalSkillFinishedListener { get { return (BattleEventAnyGlobalSkillFinishedListenerComponent)GetComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillFinishedListener); } }
    public bool hasBattleEventAnyGlobalSkillFinishedListener { get { return HasComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillFinishedListener); } }

    public void AddBattleEventAnyGlobalSkillFinishedListener(System.Collections.Generic.List<IBattleEventAnyGlobalSkillFinishedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyGlobalSkillFinishedListener;
        var component = (BattleEventAnyGlobalSkillFinishedListenerComponent)CreateComponent(index, typeof(BattleEventAnyGlobalSkillFinishedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventAnyGlobalSkillFinishedListener(System.Collections.Generic.List<IBattleEventAnyGlobalSkillFinishedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyGlobalSkillFinishedListener;
        var component = (BattleEventAnyGlobalSkillFinishedListenerComponent)CreateComponent(index, typeof(BattleEventAnyGlobalSkillFinishedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventAnyGlobalSkillFinishedListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillFinishedListener);
    }

    /// <summary>
    /// The same listener can be registered more than once here, and each copy stays in the list
    /// until removed separately.
    /// </summary>
    public void AddBattleEventAnyGlobalSkillFinishedListener(IBattleEventAnyGlobalSkillFinishedListener value) {
        var listeners = hasBattleEventAnyGlobalSkillFinishedListener
            ? battleEventAnyGlobalSkillFinishedListener.value
            : new System.Collections.Generic.List<IBattleEventAnyGlobalSkillFinishedListener>();
        listeners.Add(value);
        ReplaceBattleEventAnyGlobalSkillFinishedListener(listeners);
    }

    /// <summary>
    /// Pass false for removeComponentWhenEmpty to keep an empty list attached, so
    /// hasBattleEventAnyGlobalSkillFinishedListener stays true after the last listener leaves.
    /// </summary>
    public void RemoveBattleEventAnyGlobalSkillFinishedListener(IBattleEventAnyGlobalSkillFinishedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventAnyGlobalSkillFinishedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventAnyGlobalSkillFinishedListener();
        } else {
            ReplaceBattleEventAnyGlobalSkillFinishedListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Holds the objects to notify when a global skill is triggered. Check
    /// hasBattleEventAnyGlobalSkillTriggeredListener before reading.
    /// </summary>
    public BattleEventAnyGlobalSkillTriggeredListenerComponent battleEventAnyGlobalSkillTriggeredListener { get { return (BattleEventAnyGlobalSkillTriggeredListenerComponent)GetComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillTriggeredListener); } }
    public bool hasBattleEventAnyGlobalSkillTriggeredListener { get { return HasComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillTriggeredListener); } }

    public void AddBattleEventAnyGlobalSkillTriggeredListener(System.Collections.Generic.List<IBattleEventAnyGlobalSkillTriggeredListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyGlobalSkillTriggeredListener;
        var component = (BattleEventAnyGlobalSkillTriggeredListenerComponent)CreateComponent(index, typeof(BattleEventAnyGlobalSkillTriggeredListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventAnyGlobalSkillTriggeredListener(System.Collections.Generic.List<IBattleEventAnyGlobalSkillTriggeredListener> newValue) {
        var index = BattleComponentsLookup.BattleEventAnyGlobalSkillTriggeredListener;
        var component = (BattleEventAnyGlobalSkillTriggeredListenerComponent)CreateComponent(index, typeof(BattleEventAnyGlobalSkillTriggeredListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventAnyGlobalSkillTriggeredListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventAnyGlobalSkillTriggeredListener);
    }

    /// <summary>
    /// Appends a triggered-skill listener. The first call creates the component, and later calls
    /// extend the same list instance and re-announce it.
    /// </summary>
    public void AddBattleEventAnyGlobalSkillTriggeredListener(IBattleEventAnyGlobalSkillTriggeredListener value) {
        var listeners = hasBattleEventAnyGlobalSkillTriggeredListener
            ? battleEventAnyGlobalSkillTriggeredListener.value
            : new System.Collections.Generic.List<IBattleEventAnyGlobalSkillTriggeredListener>();
        listeners.Add(value);
        ReplaceBattleEventAnyGlobalSkillTriggeredListener(listeners);
    }

    /// <summary>
    /// Requires the component to be present. Only the first equal entry is removed, and an emptied
    /// list removes the component unless the flag is false.
    /// </summary>
    public void RemoveBattleEventAnyGlobalSkillTriggeredListener(IBattleEventAnyGlobalSkillTriggeredListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventAnyGlobalSkillTriggeredListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventAnyGlobalSkillTriggeredListener();
        } else {
            ReplaceBattleEventAnyGlobalSkillTriggeredListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of a damage-number event on this entity. Check hasBattleEventDamageNum first.
    /// </summary>
    public Battle.Event.DamageNumComponent battleEventDamageNum { get { return (Battle.Event.DamageNumComponent)GetComponent(BattleComponentsLookup.BattleEventDamageNum); } }
    public bool hasBattleEventDamageNum { get { return HasComponent(BattleComponentsLookup.BattleEventDamageNum); } }

    /// <summary>
    /// Records who the number belongs to through the integer OwnerEid, whether it is a heal, the
    /// value to show as text and whether it was critical. DamageValue is kept as a string, so it is
    /// stored exactly as passed in, with no numeric check here.
    /// </summary>
    public void AddBattleEventDamageNum(int newOwnerEid, bool newIsHeal, string newDamageValue, bool newIsCritical) {
        var index = BattleComponentsLookup.BattleEventDamageNum;
        var component = (Battle.Event.DamageNumComponent)CreateComponent(index, typeof(Battle.Event.DamageNumComponent));
        component.OwnerEid = newOwnerEid;
        component.IsHeal = newIsHeal;
        component.DamageValue = newDamageValue;
        component.IsCritical = newIsCritical;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites all four fields at once. Calling this while a damage number is already present
    /// replaces it rather than queueing a second one, because the entity can hold only one
    /// component of this index.
    /// </summary>
    public void ReplaceBattleEventDamageNum(int newOwnerEid, bool newIsHeal, string newDamageValue, bool newIsCritical) {
        var index = BattleComponentsLookup.BattleEventDamageNum;
        var component = (Battle.Event.DamageNumComponent)CreateComponent(index, typeof(Battle.Event.DamageNumComponent));
        component.OwnerEid = newOwnerEid;
        component.IsHeal = newIsHeal;
        component.DamageValue = newDamageValue;
        component.IsCritical = newIsCritical;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventDamageNum() {
        RemoveComponent(BattleComponentsLookup.BattleEventDamageNum);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the global-skill-finished event data: a skill ID string and a team. Check
    /// hasBattleEventGlobalSkillFinished first.
    /// </summary>
    public Battle.Event.GlobalSkillFinished battleEventGlobalSkillFinished { get { return (Battle.Event.GlobalSkillFinished)GetComponent(BattleComponentsLookup.BattleEventGlobalSkillFinished); } }
    public bool hasBattleEventGlobalSkillFinished { get { return HasComponent(BattleComponentsLookup.BattleEventGlobalSkillFinished); } }

    /// <summary>
    /// Adds the finished event and throws if one is already on the entity. Use the replace method
    /// to report another finish on the same entity.
    /// </summary>
    public void AddBattleEventGlobalSkillFinished(string newSkillID, GameEnums.TeamType newTeam) {
        var index = BattleComponentsLookup.BattleEventGlobalSkillFinished;
        var component = (Battle.Event.GlobalSkillFinished)CreateComponent(index, typeof(Battle.Event.GlobalSkillFinished));
        component.SkillID = newSkillID;
        component.Team = newTeam;
        AddComponent(index, component);
    }

    /// <summary>
    /// Always writes both SkillID and Team, so a replace for a different team also needs the skill
    /// ID.
    /// </summary>
    public void ReplaceBattleEventGlobalSkillFinished(string newSkillID, GameEnums.TeamType newTeam) {
        var index = BattleComponentsLookup.BattleEventGlobalSkillFinished;
        var component = (Battle.Event.GlobalSkillFinished)CreateComponent(index, typeof(Battle.Event.GlobalSkillFinished));
        component.SkillID = newSkillID;
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventGlobalSkillFinished() {
        RemoveComponent(BattleComponentsLookup.BattleEventGlobalSkillFinished);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the global-skill-triggered event data. Its fields match the finished event but
    /// live under a separate component index.
    /// </summary>
    public Battle.Event.GlobalSkillTriggered battleEventGlobalSkillTriggered { get { return (Battle.Event.GlobalSkillTriggered)GetComponent(BattleComponentsLookup.BattleEventGlobalSkillTriggered); } }
    public bool hasBattleEventGlobalSkillTriggered { get { return HasComponent(BattleComponentsLookup.BattleEventGlobalSkillTriggered); } }

    /// <summary>
    /// Because triggered and finished use different indices, an entity can carry both at once, and
    /// removing one leaves the other in place.
    /// </summary>
    public void AddBattleEventGlobalSkillTriggered(string newSkillID, GameEnums.TeamType newTeam) {
        var index = BattleComponentsLookup.BattleEventGlobalSkillTriggered;
        var component = (Battle.Event.GlobalSkillTriggered)CreateComponent(index, typeof(Battle.Event.GlobalSkillTriggered));
        component.SkillID = newSkillID;
        component.Team = newTeam;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventGlobalSkillTriggered(string newSkillID, GameEnums.TeamType newTeam) {
        var index = BattleComponentsLookup.BattleEventGlobalSkillTriggered;
        var component = (Battle.Event.GlobalSkillTriggered)CreateComponent(index, typeof(Battle.Event.GlobalSkillTriggered));
        component.SkillID = newSkillID;
        component.Team = newTeam;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventGlobalSkillTriggered() {
        RemoveComponent(BattleComponentsLookup.BattleEventGlobalSkillTriggered);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of a glow event with a GlowColor and a critical flag. Check hasBattleEventGlow
    /// first.
    /// </summary>
    public Battle.Event.GlowComponent battleEventGlow { get { return (Battle.Event.GlowComponent)GetComponent(BattleComponentsLookup.BattleEventGlow); } }
    public bool hasBattleEventGlow { get { return HasComponent(BattleComponentsLookup.BattleEventGlow); } }

    /// <summary>
    /// Adds the glow data. Only one glow can be on an entity at a time, so a second Add throws
    /// while the first is present.
    /// </summary>
    public void AddBattleEventGlow(Battle.Event.GlowColor newDamageColor, bool newIsCritical) {
        var index = BattleComponentsLookup.BattleEventGlow;
        var component = (Battle.Event.GlowComponent)CreateComponent(index, typeof(Battle.Event.GlowComponent));
        component.DamageColor = newDamageColor;
        component.IsCritical = newIsCritical;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the current glow's color and critical flag together, and raises the replaced event
    /// even if both values are unchanged.
    /// </summary>
    public void ReplaceBattleEventGlow(Battle.Event.GlowColor newDamageColor, bool newIsCritical) {
        var index = BattleComponentsLookup.BattleEventGlow;
        var component = (Battle.Event.GlowComponent)CreateComponent(index, typeof(Battle.Event.GlowComponent));
        component.DamageColor = newDamageColor;
        component.IsCritical = newIsCritical;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventGlow() {
        RemoveComponent(BattleComponentsLookup.BattleEventGlow);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Holds the objects to notify about glow events on this entity. Check
    /// hasBattleEventGlowListener first.
    /// </summary>
    public BattleEventGlowListenerComponent battleEventGlowListener { get { return (BattleEventGlowListenerComponent)GetComponent(BattleComponentsLookup.BattleEventGlowListener); } }
    public bool hasBattleEventGlowListener { get { return HasComponent(BattleComponentsLookup.BattleEventGlowListener); } }

    public void AddBattleEventGlowListener(System.Collections.Generic.List<IBattleEventGlowListener> newValue) {
        var index = BattleComponentsLookup.BattleEventGlowListener;
        var component = (BattleEventGlowListenerComponent)CreateComponent(index, typeof(BattleEventGlowListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventGlowListener(System.Collections.Generic.List<IBattleEventGlowListener> newValue) {
        var index = BattleComponentsLookup.BattleEventGlowListener;
        var component = (BattleEventGlowListenerComponent)CreateComponent(index, typeof(BattleEventGlowListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventGlowListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventGlowListener);
    }

    /// <summary>
    /// Appends a glow listener, creating the list on first use.
    /// </summary>
    public void AddBattleEventGlowListener(IBattleEventGlowListener value) {
        var listeners = hasBattleEventGlowListener
            ? battleEventGlowListener.value
            : new System.Collections.Generic.List<IBattleEventGlowListener>();
        listeners.Add(value);
        ReplaceBattleEventGlowListener(listeners);
    }

    /// <summary>
    /// Requires existing glow listeners. An emptied list removes the component unless
    /// removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleEventGlowListener(IBattleEventGlowListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventGlowListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventGlowListener();
        } else {
            ReplaceBattleEventGlowListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Presence-only flag for the airborne event. Assigning true adds the component and assigning
    /// false removes it, and both are no-ops when the state already matches.
    /// </summary>
    public bool isBattleEventUnitAirborne {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitAirborne); }
        set {
            if (value != isBattleEventUnitAirborne) {
                var index = BattleComponentsLookup.BattleEventUnitAirborne;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // A pooled instance is reused first. The instance in
                    // battleEventUnitAirborneComponent is used only when the pool is empty.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitAirborneComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Holds the objects to notify about airborne events on this entity. Check
    /// hasBattleEventUnitAirborneListener first.
    /// </summary>
    public BattleEventUnitAirborneListenerComponent battleEventUnitAirborneListener { get { return (BattleEventUnitAirborneListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAirborneListener); } }
    public bool hasBattleEventUnitAirborneListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAirborneListener); } }

    public void AddBattleEventUnitAirborneListener(System.Collections.Generic.List<IBattleEventUnitAirborneListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAirborneListener;
        var component = (BattleEventUnitAirborneListenerComponent)CreateComponent(index, typeof(BattleEventUnitAirborneListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleEventUnitAirborneListener(System.Collections.Generic.List<IBattleEventUnitAirborneListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAirborneListener;
        var component = (BattleEventUnitAirborneListenerComponent)CreateComponent(index, typeof(BattleEventUnitAirborneListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitAirborneListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitAirborneListener);
    }

    /// <summary>
    /// Adds one airborne listener through the replace path, so it works whether or not a list
    /// already exists.
    /// </summary>
    public void AddBattleEventUnitAirborneListener(IBattleEventUnitAirborneListener value) {
        var listeners = hasBattleEventUnitAirborneListener
            ? battleEventUnitAirborneListener.value
            : new System.Collections.Generic.List<IBattleEventUnitAirborneListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitAirborneListener(listeners);
    }

    /// <summary>
    /// Removing from an entity without this component fails, because the list is read before
    /// anything else.
    /// </summary>
    public void RemoveBattleEventUnitAirborneListener(IBattleEventUnitAirborneListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitAirborneListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitAirborneListener();
        } else {
            ReplaceBattleEventUnitAirborneListener(listeners);
        }
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the pending animation command, which holds a single GameEnums.UnitAnimCommand
    /// value. Check hasBattleEventUnitAnimCommand first.
    /// </summary>
    public Battle.Event.UnitAnimCommandComponent battleEventUnitAnimCommand { get { return (Battle.Event.UnitAnimCommandComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAnimCommand); } }
    public bool hasBattleEventUnitAnimCommand { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAnimCommand); } }

    /// <summary>
    /// Attaches one animation command. A second Add before removal throws, so issuing a new command
    /// while one is pending goes through ReplaceBattleEventUnitAnimCommand.
    /// </summary>
    public void AddBattleEventUnitAnimCommand(GameEnums.UnitAnimCommand newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAnimCommand;
        var component = (Battle.Event.UnitAnimCommandComponent)CreateComponent(index, typeof(Battle.Event.UnitAnimCommandComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the pending command with newValue and raises the replaced event, so reacting
    /// systems see each command even when it equals the previous one.
    /// </summary>
    public void ReplaceBattleEventUnitAnimCommand(GameEnums.UnitAnimCommand newValue) {
        var index = BattleComponentsLookup.BattleEventUnitAnimCommand;
        var component = (Battle.Event.UnitAnimCommandComponent)CreateComponent(index, typeof(Battle.Event.UnitAnimCommandComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitAnimCommand() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitAnimCommand);
    }
}

public sealed partial class BattleEntity : Entitas.Entity {

    /// <summary>
    /// Typed view of the list of objects to notify about animation commands, readable only while
    /// hasBattleEventUnitAnimCommandListener is true.
    /// </summary>
    public BattleEventUnitAnimCommandListenerComponent battleEventUnitAnimCommandListener { get { return (BattleEventUnitAnimCommandListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitAnimCommandListener); } }
    public bool hasBattleEventUnitAnimCommandListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitAnimCommandListener); } }
}
