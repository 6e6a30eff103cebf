/*
 * Gives the battle entity typed accessors for a series of component slots, each addressed by an
 * index from BattleComponentsLookup. Value slots (protector count, curve-fire attack and heal
 * flying times, enemy global join cooltimes) have a has-check, a getter that casts the stored
 * component, and Add, Replace and Remove methods that fill a component obtained from
 * CreateComponent before attaching it. Listener slots keep a List of listener interfaces, and
 * their single-listener Add and Remove helpers edit that list in place and then re-attach it
 * through Replace. Remove can drop the whole slot once the list is empty.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public sealed partial class BattleEntity
{
    /// <summary>
    /// Drops one HP listener from the attached list; the slot is read with no has check, so it
    /// assumes the listener component is present.
    /// </summary>
    public void RemoveBattleCurHPListener(IBattleCurHPListener value, bool removeComponentWhenEmpty = true) {
        // This is the very list held by the attached component, so the removal below is visible to
        // anyone holding it before Replace runs.
        var list = battleCurHPListener.value;
        // List.Remove takes out only the first equal entry and does nothing if the listener is
        // absent; with [a, a] one call leaves [a].
        list.Remove(value);
        // Example: [a, b] minus a leaves Count 1, so the list is re-attached; removing b next
        // gives Count 0 and the slot is removed when the flag is true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleCurHPListener();
        } else {
            // Reached when the list still has entries or when the caller passed false, in which
            // case an empty list stays attached.
            ReplaceBattleCurHPListener(list);
        }
    }

    /// <summary>
    /// True only while a component sits at the protector-count index; check it before reading
    /// battleCurProtectorCount.
    /// </summary>
    public bool hasBattleCurProtectorCount => HasComponent(BattleComponentsLookup.BattleCurProtectorCount);

    /// <summary>
    /// Uses AddComponent, so it is meant for an entity without this component yet; use Replace when
    /// one may already be attached.
    /// </summary>
    public void AddBattleCurProtectorCount(ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleCurProtectorCount;
        // CreateComponent is given both the slot index and the concrete type, and the result is
        // cast back to that type before its field is set.
        var component = (Battle.CurProtectorCountComponent)CreateComponent(index, typeof(Battle.CurProtectorCountComponent));
        component.Value = newValue;
        // The value is stored before the component is attached, so anything reacting to the add
        // sees the filled value.
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills a component from CreateComponent and hands it to ReplaceComponent instead of editing
    /// the attached one in place.
    /// </summary>
    public void ReplaceBattleCurProtectorCount(ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleCurProtectorCount;
        // Same index and type as in Add; the two differ only in which attach call they end with.
        var component = (Battle.CurProtectorCountComponent)CreateComponent(index, typeof(Battle.CurProtectorCountComponent));
        component.Value = newValue;
        // ReplaceComponent receives the whole component, so the old Value is dropped rather than
        // merged.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the protector-count slot by index; nothing else on the entity is touched.
    /// </summary>
    public void RemoveBattleCurProtectorCount() {
        RemoveComponent(BattleComponentsLookup.BattleCurProtectorCount);
    }

    /// <summary>
    /// Casts whatever GetComponent returns at this index; call it only after
    /// hasBattleCurProtectorCount is true.
    /// </summary>
    public Battle.CurProtectorCountComponent battleCurProtectorCount
    {
        get { return (Battle.CurProtectorCountComponent)GetComponent(BattleComponentsLookup.BattleCurProtectorCount); }
    }

    /// <summary>
    /// Presence check for the curve-fire attack slot, which stores a single FlyingTime value.
    /// </summary>
    public bool hasBattleCurveFireAttack => HasComponent(BattleComponentsLookup.BattleCurveFireAttack);

    /// <summary>
    /// FlyingTime arrives as ObscuredFloat and is copied into the component as is, with no range
    /// check, so zero or negative values are stored too.
    /// </summary>
    public void AddBattleCurveFireAttack(ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleCurveFireAttack;
        var component = (Battle.CurveFireAttackComponent)CreateComponent(index, typeof(Battle.CurveFireAttackComponent));
        // Setting the field before AddComponent keeps the attached component complete from the
        // moment it appears.
        component.FlyingTime = newFlyingTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites the attack flying time by attaching a freshly filled component at the same index.
    /// </summary>
    public void ReplaceBattleCurveFireAttack(ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleCurveFireAttack;
        var component = (Battle.CurveFireAttackComponent)CreateComponent(index, typeof(Battle.CurveFireAttackComponent));
        component.FlyingTime = newFlyingTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After this, battleCurveFireAttack should not be read until the slot is added again.
    /// </summary>
    public void RemoveBattleCurveFireAttack() {
        RemoveComponent(BattleComponentsLookup.BattleCurveFireAttack);
    }

    /// <summary>
    /// Typed getter for the curve-fire attack slot; pair it with hasBattleCurveFireAttack.
    /// </summary>
    public Battle.CurveFireAttackComponent battleCurveFireAttack
    {
        get { return (Battle.CurveFireAttackComponent)GetComponent(BattleComponentsLookup.BattleCurveFireAttack); }
    }

    /// <summary>
    /// Returns the listener component whose value field is the list of attack listeners; the
    /// list-editing helpers below read it directly.
    /// </summary>
    public BattleCurveFireAttackListenerComponent battleCurveFireAttackListener => (BattleCurveFireAttackListenerComponent)GetComponent(BattleComponentsLookup.BattleCurveFireAttackListener);

    /// <summary>
    /// The single-listener Add uses this to choose between the existing list and a new empty one.
    /// </summary>
    public bool hasBattleCurveFireAttackListener => HasComponent(BattleComponentsLookup.BattleCurveFireAttackListener);

    /// <summary>
    /// Attaches a whole list as given; the list object itself is stored, so later edits to it by
    /// the caller show through.
    /// </summary>
    public void AddBattleCurveFireAttackListener(List<IBattleCurveFireAttackListener> newValue) {
        var index = BattleComponentsLookup.BattleCurveFireAttackListener;
        var component = (BattleCurveFireAttackListenerComponent)CreateComponent(index, typeof(BattleCurveFireAttackListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both single-listener helpers finish here, passing the same list object they just edited.
    /// </summary>
    public void ReplaceBattleCurveFireAttackListener(List<IBattleCurveFireAttackListener> newValue) {
        var index = BattleComponentsLookup.BattleCurveFireAttackListener;
        var component = (BattleCurveFireAttackListenerComponent)CreateComponent(index, typeof(BattleCurveFireAttackListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the attack listener slot together with its whole list.
    /// </summary>
    public void RemoveBattleCurveFireAttackListener() {
        RemoveComponent(BattleComponentsLookup.BattleCurveFireAttackListener);
    }

    /// <summary>
    /// Appends one attack listener, creating the list on first use.
    /// </summary>
    public void AddBattleCurveFireAttackListener(IBattleCurveFireAttackListener value) {
        // When the slot is absent a new empty List is made; otherwise the attached list is reused,
        // so nothing is copied.
        var list = hasBattleCurveFireAttackListener ? battleCurveFireAttackListener.value : new System.Collections.Generic.List<IBattleCurveFireAttackListener>();
        list.Add(value);
        // Goes through Replace even on the first listener, when no component is attached yet;
        // duplicates are not filtered, so adding x twice stores [x, x].
        ReplaceBattleCurveFireAttackListener(list);
    }

    /// <summary>
    /// Same pattern as the HP listener removal: edit in place, then remove the slot or re-attach
    /// the list.
    /// </summary>
    public void RemoveBattleCurveFireAttackListener(IBattleCurveFireAttackListener value, bool removeComponentWhenEmpty = true) {
        // No has check here, so the attack listener slot must already exist when this runs.
        var list = battleCurveFireAttackListener.value;
        // Removing a listener that was never added leaves the list unchanged but still leads to
        // the Replace or Remove step below.
        list.Remove(value);
        // If the list was already empty before the call and the flag is true, the slot is removed
        // even though nothing was taken out.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleCurveFireAttackListener();
        } else {
            // The re-attached component holds the same list object the old one had.
            ReplaceBattleCurveFireAttackListener(list);
        }
    }

    /// <summary>
    /// Presence check for the curve-fire heal slot, the heal counterpart of the attack slot above.
    /// </summary>
    public bool hasBattleCurveFireHeal => HasComponent(BattleComponentsLookup.BattleCurveFireHeal);

    /// <summary>
    /// Stores the heal flying time unchecked; callers pick the value, including zero.
    /// </summary>
    public void AddBattleCurveFireHeal(ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleCurveFireHeal;
        var component = (Battle.CurveFireHealComponent)CreateComponent(index, typeof(Battle.CurveFireHealComponent));
        component.FlyingTime = newFlyingTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the heal slot with a component carrying the new flying time.
    /// </summary>
    public void ReplaceBattleCurveFireHeal(ObscuredFloat newFlyingTime) {
        var index = BattleComponentsLookup.BattleCurveFireHeal;
        var component = (Battle.CurveFireHealComponent)CreateComponent(index, typeof(Battle.CurveFireHealComponent));
        component.FlyingTime = newFlyingTime;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the heal slot; battleCurveFireHeal must not be read afterwards without a has check.
    /// </summary>
    public void RemoveBattleCurveFireHeal() {
        RemoveComponent(BattleComponentsLookup.BattleCurveFireHeal);
    }

    /// <summary>
    /// Typed getter; the cast holds as long as only the Add and Replace methods here fill this
    /// index.
    /// </summary>
    public Battle.CurveFireHealComponent battleCurveFireHeal
    {
        get { return (Battle.CurveFireHealComponent)GetComponent(BattleComponentsLookup.BattleCurveFireHeal); }
    }

    /// <summary>
    /// Exposes the heal listener component; its value field is the list edited in place by the
    /// helpers below.
    /// </summary>
    public BattleCurveFireHealListenerComponent battleCurveFireHealListener => (BattleCurveFireHealListenerComponent)GetComponent(BattleComponentsLookup.BattleCurveFireHealListener);

    public bool hasBattleCurveFireHealListener => HasComponent(BattleComponentsLookup.BattleCurveFireHealListener);

    /// <summary>
    /// Stores the given list by reference; pass a fresh list if the caller keeps its own copy for
    /// other use.
    /// </summary>
    public void AddBattleCurveFireHealListener(List<IBattleCurveFireHealListener> newValue) {
        var index = BattleComponentsLookup.BattleCurveFireHealListener;
        var component = (BattleCurveFireHealListenerComponent)CreateComponent(index, typeof(BattleCurveFireHealListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Attaches a component carrying the given heal listener list.
    /// </summary>
    public void ReplaceBattleCurveFireHealListener(List<IBattleCurveFireHealListener> newValue) {
        var index = BattleComponentsLookup.BattleCurveFireHealListener;
        var component = (BattleCurveFireHealListenerComponent)CreateComponent(index, typeof(BattleCurveFireHealListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleCurveFireHealListener() {
        RemoveComponent(BattleComponentsLookup.BattleCurveFireHealListener);
    }

    /// <summary>
    /// Adds one heal listener: existing list if the slot is present, otherwise a new one, then
    /// Replace.
    /// </summary>
    public void AddBattleCurveFireHealListener(IBattleCurveFireHealListener value) {
        var list = hasBattleCurveFireHealListener ? battleCurveFireHealListener.value : new System.Collections.Generic.List<IBattleCurveFireHealListener>();
        list.Add(value);
        ReplaceBattleCurveFireHealListener(list);
    }

    /// <summary>
    /// Assumes the heal listener slot exists; with the default flag an emptied list removes the
    /// slot.
    /// </summary>
    public void RemoveBattleCurveFireHealListener(IBattleCurveFireHealListener value, bool removeComponentWhenEmpty = true) {
        var list = battleCurveFireHealListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleCurveFireHealListener();
        } else {
            ReplaceBattleCurveFireHealListener(list);
        }
    }

    /// <summary>
    /// Listener list for the deck in-field-units event; same add and remove rules as the other
    /// listener slots.
    /// </summary>
    public BattleDeckAnyInFieldUnitsListenerComponent battleDeckAnyInFieldUnitsListener => (BattleDeckAnyInFieldUnitsListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener);

    public bool hasBattleDeckAnyInFieldUnitsListener => HasComponent(BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener);

    /// <summary>
    /// Attaches the list as given, without copying it or checking it for null.
    /// </summary>
    public void AddBattleDeckAnyInFieldUnitsListener(List<IBattleDeckAnyInFieldUnitsListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener;
        var component = (BattleDeckAnyInFieldUnitsListenerComponent)CreateComponent(index, typeof(BattleDeckAnyInFieldUnitsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Used by both helpers below after they change the list.
    /// </summary>
    public void ReplaceBattleDeckAnyInFieldUnitsListener(List<IBattleDeckAnyInFieldUnitsListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener;
        var component = (BattleDeckAnyInFieldUnitsListenerComponent)CreateComponent(index, typeof(BattleDeckAnyInFieldUnitsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyInFieldUnitsListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyInFieldUnitsListener);
    }

    /// <summary>
    /// Example: with no slot, adding u gives a new list [u]; adding v then reuses it as [u, v].
    /// </summary>
    public void AddBattleDeckAnyInFieldUnitsListener(IBattleDeckAnyInFieldUnitsListener value) {
        var list = hasBattleDeckAnyInFieldUnitsListener ? battleDeckAnyInFieldUnitsListener.value : new System.Collections.Generic.List<IBattleDeckAnyInFieldUnitsListener>();
        list.Add(value);
        ReplaceBattleDeckAnyInFieldUnitsListener(list);
    }

    /// <summary>
    /// Passing false for the flag keeps an empty list attached, so a later Add reuses that list.
    /// </summary>
    public void RemoveBattleDeckAnyInFieldUnitsListener(IBattleDeckAnyInFieldUnitsListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyInFieldUnitsListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyInFieldUnitsListener();
        } else {
            ReplaceBattleDeckAnyInFieldUnitsListener(list);
        }
    }

    /// <summary>
    /// Listener list for the deck out-field-units event, kept like the in-field one.
    /// </summary>
    public BattleDeckAnyOutFieldUnitsListenerComponent battleDeckAnyOutFieldUnitsListener => (BattleDeckAnyOutFieldUnitsListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener);

    public bool hasBattleDeckAnyOutFieldUnitsListener => HasComponent(BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener);

    /// <summary>
    /// Attaches the out-field listener list as given.
    /// </summary>
    public void AddBattleDeckAnyOutFieldUnitsListener(List<IBattleDeckAnyOutFieldUnitsListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener;
        var component = (BattleDeckAnyOutFieldUnitsListenerComponent)CreateComponent(index, typeof(BattleDeckAnyOutFieldUnitsListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyOutFieldUnitsListener(List<IBattleDeckAnyOutFieldUnitsListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener;
        var component = (BattleDeckAnyOutFieldUnitsListenerComponent)CreateComponent(index, typeof(BattleDeckAnyOutFieldUnitsListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyOutFieldUnitsListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyOutFieldUnitsListener);
    }

    /// <summary>
    /// Appends without a duplicate check, so one listener added twice is stored twice and needs two
    /// removals.
    /// </summary>
    public void AddBattleDeckAnyOutFieldUnitsListener(IBattleDeckAnyOutFieldUnitsListener value) {
        var list = hasBattleDeckAnyOutFieldUnitsListener ? battleDeckAnyOutFieldUnitsListener.value : new System.Collections.Generic.List<IBattleDeckAnyOutFieldUnitsListener>();
        list.Add(value);
        ReplaceBattleDeckAnyOutFieldUnitsListener(list);
    }

    /// <summary>
    /// Removes one out-field listener; the slot is dropped only when the list ends up empty and the
    /// flag is true.
    /// </summary>
    public void RemoveBattleDeckAnyOutFieldUnitsListener(IBattleDeckAnyOutFieldUnitsListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyOutFieldUnitsListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyOutFieldUnitsListener();
        } else {
            ReplaceBattleDeckAnyOutFieldUnitsListener(list);
        }
    }

    /// <summary>
    /// Listener list for the deck join-cooltime timer slot.
    /// </summary>
    public BattleDeckAnyTimerJoinCooltimeListenerComponent battleDeckAnyTimerJoinCooltimeListener => (BattleDeckAnyTimerJoinCooltimeListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener);

    public bool hasBattleDeckAnyTimerJoinCooltimeListener => HasComponent(BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener);

    /// <summary>
    /// Attaches the join-cooltime listener list as given.
    /// </summary>
    public void AddBattleDeckAnyTimerJoinCooltimeListener(List<IBattleDeckAnyTimerJoinCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener;
        var component = (BattleDeckAnyTimerJoinCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyTimerJoinCooltimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyTimerJoinCooltimeListener(List<IBattleDeckAnyTimerJoinCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener;
        var component = (BattleDeckAnyTimerJoinCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyTimerJoinCooltimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyTimerJoinCooltimeListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyTimerJoinCooltimeListener);
    }

    /// <summary>
    /// Same create-or-reuse step as the other single-listener Add helpers.
    /// </summary>
    public void AddBattleDeckAnyTimerJoinCooltimeListener(IBattleDeckAnyTimerJoinCooltimeListener value) {
        var list = hasBattleDeckAnyTimerJoinCooltimeListener ? battleDeckAnyTimerJoinCooltimeListener.value : new System.Collections.Generic.List<IBattleDeckAnyTimerJoinCooltimeListener>();
        list.Add(value);
        ReplaceBattleDeckAnyTimerJoinCooltimeListener(list);
    }

    /// <summary>
    /// Expects the join-cooltime listener slot to exist before it is called.
    /// </summary>
    public void RemoveBattleDeckAnyTimerJoinCooltimeListener(IBattleDeckAnyTimerJoinCooltimeListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyTimerJoinCooltimeListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyTimerJoinCooltimeListener();
        } else {
            ReplaceBattleDeckAnyTimerJoinCooltimeListener(list);
        }
    }

    /// <summary>
    /// Listener list for the deck skill-cooltime timer slot.
    /// </summary>
    public BattleDeckAnyTimerSkillCooltimeListenerComponent battleDeckAnyTimerSkillCooltimeListener => (BattleDeckAnyTimerSkillCooltimeListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener);

    public bool hasBattleDeckAnyTimerSkillCooltimeListener => HasComponent(BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener);

    /// <summary>
    /// Attaches the skill-cooltime listener list as given.
    /// </summary>
    public void AddBattleDeckAnyTimerSkillCooltimeListener(List<IBattleDeckAnyTimerSkillCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener;
        var component = (BattleDeckAnyTimerSkillCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyTimerSkillCooltimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyTimerSkillCooltimeListener(List<IBattleDeckAnyTimerSkillCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener;
        var component = (BattleDeckAnyTimerSkillCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyTimerSkillCooltimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyTimerSkillCooltimeListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyTimerSkillCooltimeListener);
    }

    /// <summary>
    /// Appends to the skill-cooltime list and re-attaches it through Replace.
    /// </summary>
    public void AddBattleDeckAnyTimerSkillCooltimeListener(IBattleDeckAnyTimerSkillCooltimeListener value) {
        var list = hasBattleDeckAnyTimerSkillCooltimeListener ? battleDeckAnyTimerSkillCooltimeListener.value : new System.Collections.Generic.List<IBattleDeckAnyTimerSkillCooltimeListener>();
        list.Add(value);
        ReplaceBattleDeckAnyTimerSkillCooltimeListener(list);
    }

    /// <summary>
    /// Example: [s] minus s with the default flag removes the slot; with false an empty list stays
    /// attached.
    /// </summary>
    public void RemoveBattleDeckAnyTimerSkillCooltimeListener(IBattleDeckAnyTimerSkillCooltimeListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyTimerSkillCooltimeListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyTimerSkillCooltimeListener();
        } else {
            ReplaceBattleDeckAnyTimerSkillCooltimeListener(list);
        }
    }

    /// <summary>
    /// Listener list for deck unit HP changes.
    /// </summary>
    public BattleDeckAnyUnitHPListenerComponent battleDeckAnyUnitHPListener => (BattleDeckAnyUnitHPListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyUnitHPListener);

    public bool hasBattleDeckAnyUnitHPListener => HasComponent(BattleComponentsLookup.BattleDeckAnyUnitHPListener);

    public void AddBattleDeckAnyUnitHPListener(List<IBattleDeckAnyUnitHPListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitHPListener;
        var component = (BattleDeckAnyUnitHPListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitHPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyUnitHPListener(List<IBattleDeckAnyUnitHPListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitHPListener;
        var component = (BattleDeckAnyUnitHPListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitHPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyUnitHPListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyUnitHPListener);
    }

    /// <summary>
    /// Appends a unit-HP listener, making the list if the slot is absent.
    /// </summary>
    public void AddBattleDeckAnyUnitHPListener(IBattleDeckAnyUnitHPListener value) {
        var list = hasBattleDeckAnyUnitHPListener ? battleDeckAnyUnitHPListener.value : new System.Collections.Generic.List<IBattleDeckAnyUnitHPListener>();
        list.Add(value);
        ReplaceBattleDeckAnyUnitHPListener(list);
    }

    /// <summary>
    /// Takes out the first matching unit-HP listener, then removes the slot or re-attaches the
    /// list.
    /// </summary>
    public void RemoveBattleDeckAnyUnitHPListener(IBattleDeckAnyUnitHPListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyUnitHPListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyUnitHPListener();
        } else {
            ReplaceBattleDeckAnyUnitHPListener(list);
        }
    }

    /// <summary>
    /// Listener list for the deck unit slot itself.
    /// </summary>
    public BattleDeckAnyUnitListenerComponent battleDeckAnyUnitListener => (BattleDeckAnyUnitListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyUnitListener);

    public bool hasBattleDeckAnyUnitListener => HasComponent(BattleComponentsLookup.BattleDeckAnyUnitListener);

    public void AddBattleDeckAnyUnitListener(List<IBattleDeckAnyUnitListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitListener;
        var component = (BattleDeckAnyUnitListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyUnitListener(List<IBattleDeckAnyUnitListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitListener;
        var component = (BattleDeckAnyUnitListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyUnitListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyUnitListener);
    }

    /// <summary>
    /// Reuses the attached unit listener list when present, so no listener is lost on Replace.
    /// </summary>
    public void AddBattleDeckAnyUnitListener(IBattleDeckAnyUnitListener value) {
        var list = hasBattleDeckAnyUnitListener ? battleDeckAnyUnitListener.value : new System.Collections.Generic.List<IBattleDeckAnyUnitListener>();
        list.Add(value);
        ReplaceBattleDeckAnyUnitListener(list);
    }

    /// <summary>
    /// Requires the unit listener slot; an emptied list removes it under the default flag.
    /// </summary>
    public void RemoveBattleDeckAnyUnitListener(IBattleDeckAnyUnitListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyUnitListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyUnitListener();
        } else {
            ReplaceBattleDeckAnyUnitListener(list);
        }
    }

    /// <summary>
    /// Listener list for deck unit max-HP changes.
    /// </summary>
    public BattleDeckAnyUnitMaxHPListenerComponent battleDeckAnyUnitMaxHPListener => (BattleDeckAnyUnitMaxHPListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener);

    public bool hasBattleDeckAnyUnitMaxHPListener => HasComponent(BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener);

    public void AddBattleDeckAnyUnitMaxHPListener(List<IBattleDeckAnyUnitMaxHPListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener;
        var component = (BattleDeckAnyUnitMaxHPListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitMaxHPListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyUnitMaxHPListener(List<IBattleDeckAnyUnitMaxHPListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener;
        var component = (BattleDeckAnyUnitMaxHPListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUnitMaxHPListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyUnitMaxHPListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyUnitMaxHPListener);
    }

    /// <summary>
    /// Appends a max-HP listener and re-attaches the list.
    /// </summary>
    public void AddBattleDeckAnyUnitMaxHPListener(IBattleDeckAnyUnitMaxHPListener value) {
        var list = hasBattleDeckAnyUnitMaxHPListener ? battleDeckAnyUnitMaxHPListener.value : new System.Collections.Generic.List<IBattleDeckAnyUnitMaxHPListener>();
        list.Add(value);
        ReplaceBattleDeckAnyUnitMaxHPListener(list);
    }

    /// <summary>
    /// Removal for max-HP listeners, following the same empty-list rule.
    /// </summary>
    public void RemoveBattleDeckAnyUnitMaxHPListener(IBattleDeckAnyUnitMaxHPListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyUnitMaxHPListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyUnitMaxHPListener();
        } else {
            ReplaceBattleDeckAnyUnitMaxHPListener(list);
        }
    }

    /// <summary>
    /// Listener list for the user's global join-cooltime timer slot.
    /// </summary>
    public BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent battleDeckAnyUserTimerGlobalJoinCooltimeListener => (BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent)GetComponent(BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener);

    public bool hasBattleDeckAnyUserTimerGlobalJoinCooltimeListener => HasComponent(BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener);

    public void AddBattleDeckAnyUserTimerGlobalJoinCooltimeListener(List<IBattleDeckAnyUserTimerGlobalJoinCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener;
        var component = (BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleDeckAnyUserTimerGlobalJoinCooltimeListener(List<IBattleDeckAnyUserTimerGlobalJoinCooltimeListener> newValue) {
        var index = BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener;
        var component = (BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent)CreateComponent(index, typeof(BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleDeckAnyUserTimerGlobalJoinCooltimeListener() {
        RemoveComponent(BattleComponentsLookup.BattleDeckAnyUserTimerGlobalJoinCooltimeListener);
    }

    /// <summary>
    /// Create-or-reuse, append, then Replace, like every single-listener Add here.
    /// </summary>
    public void AddBattleDeckAnyUserTimerGlobalJoinCooltimeListener(IBattleDeckAnyUserTimerGlobalJoinCooltimeListener value) {
        var list = hasBattleDeckAnyUserTimerGlobalJoinCooltimeListener ? battleDeckAnyUserTimerGlobalJoinCooltimeListener.value : new System.Collections.Generic.List<IBattleDeckAnyUserTimerGlobalJoinCooltimeListener>();
        list.Add(value);
        ReplaceBattleDeckAnyUserTimerGlobalJoinCooltimeListener(list);
    }

    /// <summary>
    /// Assumes the global join-cooltime listener slot is attached.
    /// </summary>
    public void RemoveBattleDeckAnyUserTimerGlobalJoinCooltimeListener(IBattleDeckAnyUserTimerGlobalJoinCooltimeListener value, bool removeComponentWhenEmpty = true) {
        var list = battleDeckAnyUserTimerGlobalJoinCooltimeListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleDeckAnyUserTimerGlobalJoinCooltimeListener();
        } else {
            ReplaceBattleDeckAnyUserTimerGlobalJoinCooltimeListener(list);
        }
    }

    /// <summary>
    /// Presence check for the enemy deck's maximum global join cooltime value.
    /// </summary>
    public bool hasBattleDeckEnemyMaxGlobalJoinCooltime => HasComponent(BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime);

    /// <summary>
    /// Stores the maximum as given; nothing here checks it against the timer value.
    /// </summary>
    public void AddBattleDeckEnemyMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime;
        var component = (Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swaps in a component carrying the new maximum.
    /// </summary>
    public void ReplaceBattleDeckEnemyMaxGlobalJoinCooltime(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime;
        var component = (Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the enemy maximum join-cooltime slot by index.
    /// </summary>
    public void RemoveBattleDeckEnemyMaxGlobalJoinCooltime() {
        RemoveComponent(BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime);
    }

    /// <summary>
    /// Typed getter for the maximum; check hasBattleDeckEnemyMaxGlobalJoinCooltime first.
    /// </summary>
    public Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent battleDeckEnemyMaxGlobalJoinCooltime
    {
        get { return (Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent)GetComponent(BattleComponentsLookup.BattleDeckEnemyMaxGlobalJoinCooltime); }
    }

    /// <summary>
    /// Typed getter for the enemy global join-cooltime timer, read with the same cast pattern.
    /// </summary>
    public Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent battleDeckEnemyTimerGlobalJoinCooltime => (Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent)GetComponent(BattleComponentsLookup.BattleDeckEnemyTimerGlobalJoinCooltime);

    /// <summary>
    /// True only while the enemy join-cooltime timer slot is attached.
    /// </summary>
    public bool hasBattleDeckEnemyTimerGlobalJoinCooltime => HasComponent(BattleComponentsLookup.BattleDeckEnemyTimerGlobalJoinCooltime);

    /// <summary>
    /// Attaches the timer with its starting value; use it only when the slot is absent.
    /// </summary>
    public void AddBattleDeckEnemyTimerGlobalJoinCooltime(ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleDeckEnemyTimerGlobalJoinCooltime;
        var component = (Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent)CreateComponent(index, typeof(Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }
}
