/*
 * Gives BattleEntity typed members for a run of its components, each tied to a fixed slot number.
 * Value components get a getter, a has-check, and Add, Replace and Remove methods that fill a
 * pooled instance and hand it to the entity. Flag components are a single bool property whose
 * setter attaches or detaches an instance. Listener components hold a list of subscribers and add
 * helpers that insert or remove one subscriber and then replace the component. Storage, pooling
 * and change notification all stay in the base Entitas entity, and these members do no state
 * checks of their own, so the slot must be in the right state before each call.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using System.Collections.Generic;

public sealed partial class BattleEntity
{
    /// <summary>
    /// Takes a DotRemoveBleedComponent for slot 15 from the entity's component pool, or a new one,
    /// sets all four fields, then attaches it. Every field is written because a pooled instance can
    /// still hold values from its last use.
    /// </summary>
    public void AddBattleActiveSkillDotRemoveBleed(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        // This number must be the same in every member for this component type. If one member used
        // a different number, it would store the component in one slot and read it from another.
        const int index = 15;

        var component = (Battle.ActiveSkill.DotRemoveBleedComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBleedComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        // In Entitas, AddComponent expects the slot to be empty. Use the Replace variant when the
        // entity may already carry a bleed-removal component.
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills a component the same way as the Add variant but ends with ReplaceComponent, which
    /// works whether slot 15 is empty or occupied. Use this form to change Duration or any other
    /// field after the first Add.
    /// </summary>
    public void ReplaceBattleActiveSkillDotRemoveBleed(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 15;

        var component = (Battle.ActiveSkill.DotRemoveBleedComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBleedComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        // Puts the newly filled instance in place of the attached one instead of editing the old
        // object. A reference taken from the slot before this call does not show the new values.
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Empties slot 15. The entity must currently hold a bleed-removal component.
    /// </summary>
    public void RemoveBattleActiveSkillDotRemoveBleed()
    {
        RemoveComponent(15);
    }

    /// <summary>
    /// Casts whatever occupies slot 16 to DotRemoveBuffComponent. Read it only after
    /// hasBattleActiveSkillDotRemoveBuff is true, because this getter asks the base entity for the
    /// slot without checking.
    /// </summary>
    public Battle.ActiveSkill.DotRemoveBuffComponent battleActiveSkillDotRemoveBuff { get { return (Battle.ActiveSkill.DotRemoveBuffComponent)GetComponent(16); } }

    public bool hasBattleActiveSkillDotRemoveBuff { get { return HasComponent(16); } }

    /// <summary>
    /// Buff, burn, debuff and poison removal (slots 16 to 19) use the same four fields as bleed
    /// removal: the owner entity ID, an effect ID, a Duration kept as the anti-cheat library's
    /// ObscuredFloat, and the EffPrefab string.
    /// </summary>
    public void AddBattleActiveSkillDotRemoveBuff(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 16;

        var component = (Battle.ActiveSkill.DotRemoveBuffComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBuffComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        AddComponent(index, component);
    }

    /// <summary>
    /// Use this instead of Add when slot 16 may already be filled. Replace also accepts an empty
    /// slot.
    /// </summary>
    public void ReplaceBattleActiveSkillDotRemoveBuff(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 16;

        var component = (Battle.ActiveSkill.DotRemoveBuffComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBuffComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotRemoveBuff()
    {
        RemoveComponent(16);
    }

    /// <summary>
    /// Slot 17 holds the burn variant, which has the same fields as the other removal components.
    /// </summary>
    public Battle.ActiveSkill.DotRemoveBurnComponent battleActiveSkillDotRemoveBurn { get { return (Battle.ActiveSkill.DotRemoveBurnComponent)GetComponent(17); } }

    public bool hasBattleActiveSkillDotRemoveBurn { get { return HasComponent(17); } }

    public void AddBattleActiveSkillDotRemoveBurn(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 17;

        var component = (Battle.ActiveSkill.DotRemoveBurnComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBurnComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        AddComponent(index, component);
    }

    /// <summary>
    /// All four values must be passed again even if only one changes, because a fresh component
    /// takes the old one's place.
    /// </summary>
    public void ReplaceBattleActiveSkillDotRemoveBurn(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 17;

        var component = (Battle.ActiveSkill.DotRemoveBurnComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveBurnComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotRemoveBurn()
    {
        RemoveComponent(17);
    }

    /// <summary>
    /// Slot 18 holds the debuff variant. It has the same getter, has, Add, Replace and Remove shape
    /// as slots 16 and 17.
    /// </summary>
    public Battle.ActiveSkill.DotRemoveDebuffComponent battleActiveSkillDotRemoveDebuff { get { return (Battle.ActiveSkill.DotRemoveDebuffComponent)GetComponent(18); } }

    public bool hasBattleActiveSkillDotRemoveDebuff { get { return HasComponent(18); } }

    public void AddBattleActiveSkillDotRemoveDebuff(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 18;

        var component = (Battle.ActiveSkill.DotRemoveDebuffComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveDebuffComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDotRemoveDebuff(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 18;

        var component = (Battle.ActiveSkill.DotRemoveDebuffComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemoveDebuffComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotRemoveDebuff()
    {
        RemoveComponent(18);
    }

    /// <summary>
    /// Slot 19 is the last of the five removal components. The poison variant takes the same
    /// arguments as the others.
    /// </summary>
    public Battle.ActiveSkill.DotRemovePoisonComponent battleActiveSkillDotRemovePoison { get { return (Battle.ActiveSkill.DotRemovePoisonComponent)GetComponent(19); } }

    public bool hasBattleActiveSkillDotRemovePoison { get { return HasComponent(19); } }

    public void AddBattleActiveSkillDotRemovePoison(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 19;

        var component = (Battle.ActiveSkill.DotRemovePoisonComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemovePoisonComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillDotRemovePoison(int newOwnerEID, string newEffectID, ObscuredFloat newDuration, string newEffPrefab)
    {
        const int index = 19;

        var component = (Battle.ActiveSkill.DotRemovePoisonComponent)CreateComponent(index, typeof(Battle.ActiveSkill.DotRemovePoisonComponent));
        component.OwnerEID = newOwnerEID;
        component.EffectID = newEffectID;
        component.Duration = newDuration;
        component.EffPrefab = newEffPrefab;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillDotRemovePoison()
    {
        RemoveComponent(19);
    }

    /// <summary>
    /// Flag component in slot 20. Having the component is the whole signal, so it is exposed as a
    /// bool property instead of Add and Remove methods.
    /// </summary>
    public bool isBattleActiveSkillEffectInst
    {
        get { return HasComponent(20); }
        set
        {
            // Setting the value the flag already has does nothing. Without this guard, setting
            // true twice would call AddComponent on an occupied slot, and setting false twice
            // would remove from an empty one.
            if (value != isBattleActiveSkillEffectInst)
            {
                var index = 20;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Reuses an instance from the slot's pool when there is one. Otherwise it
                    // falls back to the battleActiveSkillEffectInstComponent member.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleActiveSkillEffectInstComponent;

                    AddComponent(index, component);
                }
                else
                {
                    // Clearing the flag detaches the component. The base entity decides what
                    // happens to the detached instance.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 21 holds a list of ActiveEffectOverride entries instead of single values.
    /// </summary>
    public Battle.ActiveSkill.EffectOverrideComponent battleActiveSkillEffectOverride { get { return (Battle.ActiveSkill.EffectOverrideComponent)GetComponent(21); } }

    public bool hasBattleActiveSkillEffectOverride { get { return HasComponent(21); } }

    /// <summary>
    /// Stores the caller's list reference as is, with no copy. Later edits to that list show
    /// through battleActiveSkillEffectOverride.List without a Replace, and so without any change
    /// notification.
    /// </summary>
    public void AddBattleActiveSkillEffectOverride(List<Battle.ActiveSkill.ActiveEffectOverride> newList)
    {
        const int index = 21;

        var component = (Battle.ActiveSkill.EffectOverrideComponent)CreateComponent(index, typeof(Battle.ActiveSkill.EffectOverrideComponent));
        component.List = newList;

        AddComponent(index, component);
    }

    /// <summary>
    /// Pass a new or edited list here when other code must be told the overrides changed. Editing
    /// the stored list directly raises no event.
    /// </summary>
    public void ReplaceBattleActiveSkillEffectOverride(List<Battle.ActiveSkill.ActiveEffectOverride> newList)
    {
        const int index = 21;

        var component = (Battle.ActiveSkill.EffectOverrideComponent)CreateComponent(index, typeof(Battle.ActiveSkill.EffectOverrideComponent));
        component.List = newList;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillEffectOverride()
    {
        RemoveComponent(21);
    }

    /// <summary>
    /// Flag in slot 22. It uses the same no-op guard as the other flag setters.
    /// </summary>
    public bool isBattleActiveSkillIsGoodEffect
    {
        get { return HasComponent(22); }
        set
        {
            if (value != isBattleActiveSkillIsGoodEffect)
            {
                var index = 22;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Uses the same pool-first choice as the other flags, with
                    // battleActiveSkillIsGoodEffectComponent as the fallback instance.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleActiveSkillIsGoodEffectComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Flag in slot 23. Setting it true on an entity that already has it changes nothing.
    /// </summary>
    public bool isBattleActiveSkillPermanent
    {
        get { return HasComponent(23); }
        set
        {
            if (value != isBattleActiveSkillPermanent)
            {
                var index = 23;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Falls back to battleActiveSkillPermanentComponent when the pool for slot 23
                    // is empty.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleActiveSkillPermanentComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 24 records an OwnerEID paired with a SkillID string.
    /// </summary>
    public Battle.ActiveSkill.TriggeredComponent battleActiveSkillTriggered { get { return (Battle.ActiveSkill.TriggeredComponent)GetComponent(24); } }

    public bool hasBattleActiveSkillTriggered { get { return HasComponent(24); } }

    /// <summary>
    /// Requires slot 24 to be empty. Use ReplaceBattleActiveSkillTriggered to overwrite an existing
    /// record.
    /// </summary>
    public void AddBattleActiveSkillTriggered(int newOwnerEID, string newSkillID)
    {
        const int index = 24;

        var component = (Battle.ActiveSkill.TriggeredComponent)CreateComponent(index, typeof(Battle.ActiveSkill.TriggeredComponent));
        component.OwnerEID = newOwnerEID;
        component.SkillID = newSkillID;

        AddComponent(index, component);
    }

    public void ReplaceBattleActiveSkillTriggered(int newOwnerEID, string newSkillID)
    {
        const int index = 24;

        var component = (Battle.ActiveSkill.TriggeredComponent)CreateComponent(index, typeof(Battle.ActiveSkill.TriggeredComponent));
        component.OwnerEID = newOwnerEID;
        component.SkillID = newSkillID;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleActiveSkillTriggered()
    {
        RemoveComponent(24);
    }

    /// <summary>
    /// Slot 564 holds the list of IBattleAnyAssetListener subscribers. Besides the list-valued Add
    /// and Replace, two helpers further down add or remove one subscriber at a time.
    /// </summary>
    public BattleAnyAssetListenerComponent battleAnyAssetListener { get { return (BattleAnyAssetListenerComponent)GetComponent(564); } }

    public bool hasBattleAnyAssetListener { get { return HasComponent(564); } }

    /// <summary>
    /// Attaches the given list reference itself, so whoever built the list shares it with the
    /// component.
    /// </summary>
    public void AddBattleAnyAssetListener(List<IBattleAnyAssetListener> newValue)
    {
        const int index = 564;

        var component = (BattleAnyAssetListenerComponent)CreateComponent(index, typeof(BattleAnyAssetListenerComponent));
        component.value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAnyAssetListener(List<IBattleAnyAssetListener> newValue)
    {
        const int index = 564;

        var component = (BattleAnyAssetListenerComponent)CreateComponent(index, typeof(BattleAnyAssetListenerComponent));
        component.value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnyAssetListener()
    {
        RemoveComponent(564);
    }

    /// <summary>
    /// Appends one subscriber and creates the list the first time. Example: on an entity without
    /// slot 564, the helper builds a new list, adds the listener (Count 1), and Replace attaches
    /// the component. A second call reuses that same list, so Count becomes 2. Adding the same
    /// listener twice stores it twice.
    /// </summary>
    public void AddBattleAnyAssetListener(IBattleAnyAssetListener value)
    {
        // The existing list is reused, not copied, so any code still holding
        // battleAnyAssetListener.value sees the new subscriber immediately.
        var list = hasBattleAnyAssetListener
            ? battleAnyAssetListener.value
            : new List<IBattleAnyAssetListener>();
        list.Add(value);
        // Replace is needed on both paths. On the first call the slot is empty, and afterwards the
        // list was changed in place, so only Replace makes the entity report a change.
        ReplaceBattleAnyAssetListener(list);
    }

    /// <summary>
    /// Removes one subscriber. Slot 564 must already be present, because the list is read through
    /// the getter with no has-check.
    /// </summary>
    public void RemoveBattleAnyAssetListener(IBattleAnyAssetListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleAnyAssetListener.value;
        // List.Remove drops only the first matching entry. If the listener is not in the list,
        // nothing changes and the method carries on anyway.
        list.Remove(value);
        // Example: with one listener left, removing it drops Count to 0 and the whole component is
        // removed. If removeComponentWhenEmpty is false, the component stays with an empty list,
        // and hasBattleAnyAssetListener remains true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleAnyAssetListener();
        } else {
            // Reached whenever subscribers remain or emptying is allowed to keep the component.
            // The same list instance is replaced into the slot.
            ReplaceBattleAnyAssetListener(list);
        }
    }

    /// <summary>
    /// Slot 565 follows the asset-listener pattern exactly, for IBattleAnyPenetrationAttackListener
    /// subscribers.
    /// </summary>
    public BattleAnyPenetrationAttackListenerComponent battleAnyPenetrationAttackListener { get { return (BattleAnyPenetrationAttackListenerComponent)GetComponent(565); } }

    public bool hasBattleAnyPenetrationAttackListener { get { return HasComponent(565); } }

    public void AddBattleAnyPenetrationAttackListener(List<IBattleAnyPenetrationAttackListener> newValue)
    {
        const int index = 565;

        var component = (BattleAnyPenetrationAttackListenerComponent)CreateComponent(index, typeof(BattleAnyPenetrationAttackListenerComponent));
        component.value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAnyPenetrationAttackListener(List<IBattleAnyPenetrationAttackListener> newValue)
    {
        const int index = 565;

        var component = (BattleAnyPenetrationAttackListenerComponent)CreateComponent(index, typeof(BattleAnyPenetrationAttackListenerComponent));
        component.value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnyPenetrationAttackListener()
    {
        RemoveComponent(565);
    }

    /// <summary>
    /// Creates the list on first use and otherwise adds to the component's own list. It then
    /// replaces the component so the change is reported.
    /// </summary>
    public void AddBattleAnyPenetrationAttackListener(IBattleAnyPenetrationAttackListener value)
    {
        var list = hasBattleAnyPenetrationAttackListener
            ? battleAnyPenetrationAttackListener.value
            : new List<IBattleAnyPenetrationAttackListener>();
        list.Add(value);
        ReplaceBattleAnyPenetrationAttackListener(list);
    }

    /// <summary>
    /// Slot 565 must be filled before calling this. If removing makes the list empty, the component
    /// is removed unless removeComponentWhenEmpty is false.
    /// </summary>
    public void RemoveBattleAnyPenetrationAttackListener(IBattleAnyPenetrationAttackListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleAnyPenetrationAttackListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleAnyPenetrationAttackListener();
        } else {
            ReplaceBattleAnyPenetrationAttackListener(list);
        }
    }

    /// <summary>
    /// Slot 566 is the listener list for IBattleAnyProtectorInstListener. Its members mirror the
    /// two listener slots above.
    /// </summary>
    public BattleAnyProtectorInstListenerComponent battleAnyProtectorInstListener { get { return (BattleAnyProtectorInstListenerComponent)GetComponent(566); } }

    public bool hasBattleAnyProtectorInstListener { get { return HasComponent(566); } }

    public void AddBattleAnyProtectorInstListener(List<IBattleAnyProtectorInstListener> newValue)
    {
        const int index = 566;

        var component = (BattleAnyProtectorInstListenerComponent)CreateComponent(index, typeof(BattleAnyProtectorInstListenerComponent));
        component.value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAnyProtectorInstListener(List<IBattleAnyProtectorInstListener> newValue)
    {
        const int index = 566;

        var component = (BattleAnyProtectorInstListenerComponent)CreateComponent(index, typeof(BattleAnyProtectorInstListenerComponent));
        component.value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnyProtectorInstListener()
    {
        RemoveComponent(566);
    }

    /// <summary>
    /// Each call adds one entry, even for a listener that is already in the list.
    /// </summary>
    public void AddBattleAnyProtectorInstListener(IBattleAnyProtectorInstListener value)
    {
        var list = hasBattleAnyProtectorInstListener
            ? battleAnyProtectorInstListener.value
            : new List<IBattleAnyProtectorInstListener>();
        list.Add(value);
        ReplaceBattleAnyProtectorInstListener(list);
    }

    /// <summary>
    /// Reads the list without a has-check, so slot 566 must be present. Only the first matching
    /// entry is removed.
    /// </summary>
    public void RemoveBattleAnyProtectorInstListener(IBattleAnyProtectorInstListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleAnyProtectorInstListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleAnyProtectorInstListener();
        } else {
            ReplaceBattleAnyProtectorInstListener(list);
        }
    }

    /// <summary>
    /// Slot 567 holds IBattleAnySplashAttackListener subscribers and uses the same list-sharing
    /// rules as slots 564 to 566.
    /// </summary>
    public BattleAnySplashAttackListenerComponent battleAnySplashAttackListener { get { return (BattleAnySplashAttackListenerComponent)GetComponent(567); } }

    public bool hasBattleAnySplashAttackListener { get { return HasComponent(567); } }

    public void AddBattleAnySplashAttackListener(List<IBattleAnySplashAttackListener> newValue)
    {
        const int index = 567;

        var component = (BattleAnySplashAttackListenerComponent)CreateComponent(index, typeof(BattleAnySplashAttackListenerComponent));
        component.value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAnySplashAttackListener(List<IBattleAnySplashAttackListener> newValue)
    {
        const int index = 567;

        var component = (BattleAnySplashAttackListenerComponent)CreateComponent(index, typeof(BattleAnySplashAttackListenerComponent));
        component.value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnySplashAttackListener()
    {
        RemoveComponent(567);
    }

    /// <summary>
    /// The first call builds the list and attaches it through Replace. Later calls add to that same
    /// list.
    /// </summary>
    public void AddBattleAnySplashAttackListener(IBattleAnySplashAttackListener value)
    {
        var list = hasBattleAnySplashAttackListener
            ? battleAnySplashAttackListener.value
            : new List<IBattleAnySplashAttackListener>();
        list.Add(value);
        ReplaceBattleAnySplashAttackListener(list);
    }

    /// <summary>
    /// With the default argument, the last removal takes the component off the entity. Passing
    /// false keeps an empty list attached instead.
    /// </summary>
    public void RemoveBattleAnySplashAttackListener(IBattleAnySplashAttackListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleAnySplashAttackListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleAnySplashAttackListener();
        } else {
            ReplaceBattleAnySplashAttackListener(list);
        }
    }

    /// <summary>
    /// Slot 568 is the last listener slot here. It follows the same list pattern for
    /// IBattleAnyTimerInciEsncEnemySpawnListGenListener.
    /// </summary>
    public BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent battleAnyTimerInciEsncEnemySpawnListGenListener { get { return (BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent)GetComponent(568); } }

    public bool hasBattleAnyTimerInciEsncEnemySpawnListGenListener { get { return HasComponent(568); } }

    public void AddBattleAnyTimerInciEsncEnemySpawnListGenListener(List<IBattleAnyTimerInciEsncEnemySpawnListGenListener> newValue)
    {
        const int index = 568;

        var component = (BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent)CreateComponent(index, typeof(BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent));
        component.value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAnyTimerInciEsncEnemySpawnListGenListener(List<IBattleAnyTimerInciEsncEnemySpawnListGenListener> newValue)
    {
        const int index = 568;

        var component = (BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent)CreateComponent(index, typeof(BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent));
        component.value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAnyTimerInciEsncEnemySpawnListGenListener()
    {
        RemoveComponent(568);
    }

    /// <summary>
    /// Example: two calls with different listeners leave one list of Count 2 in slot 568, and the
    /// component is replaced on each call.
    /// </summary>
    public void AddBattleAnyTimerInciEsncEnemySpawnListGenListener(IBattleAnyTimerInciEsncEnemySpawnListGenListener value)
    {
        var list = hasBattleAnyTimerInciEsncEnemySpawnListGenListener
            ? battleAnyTimerInciEsncEnemySpawnListGenListener.value
            : new List<IBattleAnyTimerInciEsncEnemySpawnListGenListener>();
        list.Add(value);
        ReplaceBattleAnyTimerInciEsncEnemySpawnListGenListener(list);
    }

    /// <summary>
    /// Requires slot 568 to be present. The final branch decides between dropping the component and
    /// keeping an empty list.
    /// </summary>
    public void RemoveBattleAnyTimerInciEsncEnemySpawnListGenListener(IBattleAnyTimerInciEsncEnemySpawnListGenListener value, bool removeComponentWhenEmpty = true)
    {
        var list = battleAnyTimerInciEsncEnemySpawnListGenListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleAnyTimerInciEsncEnemySpawnListGenListener();
        } else {
            ReplaceBattleAnyTimerInciEsncEnemySpawnListGenListener(list);
        }
    }

    /// <summary>
    /// Slot 25 pairs a GameEnums.EffectTarget with a Radius kept as ObscuredFloat.
    /// </summary>
    public Battle.ArealEffectComponent battleArealEffect { get { return (Battle.ArealEffectComponent)GetComponent(25); } }

    public bool hasBattleArealEffect { get { return HasComponent(25); } }

    /// <summary>
    /// Both values must be given together, since the component is always filled as a whole.
    /// </summary>
    public void AddBattleArealEffect(GameEnums.EffectTarget newTarget, ObscuredFloat newRadius)
    {
        const int index = 25;

        var component = (Battle.ArealEffectComponent)CreateComponent(index, typeof(Battle.ArealEffectComponent));
        component.Target = newTarget;
        component.Radius = newRadius;

        AddComponent(index, component);
    }

    public void ReplaceBattleArealEffect(GameEnums.EffectTarget newTarget, ObscuredFloat newRadius)
    {
        const int index = 25;

        var component = (Battle.ArealEffectComponent)CreateComponent(index, typeof(Battle.ArealEffectComponent));
        component.Target = newTarget;
        component.Radius = newRadius;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleArealEffect()
    {
        RemoveComponent(25);
    }

    /// <summary>
    /// Flag in slot 26. Its setter is guarded like the other flags, and battleArenaBazaarComponent
    /// is the fallback when the pool is empty.
    /// </summary>
    public bool isBattleArenaBazaar
    {
        get { return HasComponent(26); }
        set
        {
            if (value != isBattleArenaBazaar)
            {
                var index = 26;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleArenaBazaarComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 27 describes an asset by name, Battle.AssetType, an optional ID and an asset bundle
    /// name.
    /// </summary>
    public Battle.AssetComponent battleAsset { get { return (Battle.AssetComponent)GetComponent(27); } }

    public bool hasBattleAsset { get { return HasComponent(27); } }

    /// <summary>
    /// All four strings and the type are copied into the pooled instance. Pass values for
    /// optionalID and assetBundleName even when unused, because a pooled instance would otherwise
    /// keep earlier values.
    /// </summary>
    public void AddBattleAsset(string newName, Battle.AssetType newAssetType, string newOptionalID, string newAssetBundleName)
    {
        const int index = 27;

        var component = (Battle.AssetComponent)CreateComponent(index, typeof(Battle.AssetComponent));
        component.name = newName;
        component.assetType = newAssetType;
        component.optionalID = newOptionalID;
        component.assetBundleName = newAssetBundleName;

        AddComponent(index, component);
    }

    public void ReplaceBattleAsset(string newName, Battle.AssetType newAssetType, string newOptionalID, string newAssetBundleName)
    {
        const int index = 27;

        var component = (Battle.AssetComponent)CreateComponent(index, typeof(Battle.AssetComponent));
        component.name = newName;
        component.assetType = newAssetType;
        component.optionalID = newOptionalID;
        component.assetBundleName = newAssetBundleName;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAsset()
    {
        RemoveComponent(27);
    }

    /// <summary>
    /// Slot 29 holds a single ObscuredString value.
    /// </summary>
    public Battle.AttackActionIDComponent battleAttackActionID { get { return (Battle.AttackActionIDComponent)GetComponent(29); } }

    public bool hasBattleAttackActionID { get { return HasComponent(29); } }

    /// <summary>
    /// Only for an entity without slot 29. Use ReplaceBattleAttackActionID when it may already be
    /// set.
    /// </summary>
    public void AddBattleAttackActionID(ObscuredString newValue)
    {
        const int index = 29;

        var component = (Battle.AttackActionIDComponent)CreateComponent(index, typeof(Battle.AttackActionIDComponent));
        component.Value = newValue;

        AddComponent(index, component);
    }

    public void ReplaceBattleAttackActionID(ObscuredString newValue)
    {
        const int index = 29;

        var component = (Battle.AttackActionIDComponent)CreateComponent(index, typeof(Battle.AttackActionIDComponent));
        component.Value = newValue;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackActionID()
    {
        RemoveComponent(29);
    }

    /// <summary>
    /// Slot 30 holds a Pct and a Duration, both kept as ObscuredFloat.
    /// </summary>
    public Battle.AttackAirborneComponent battleAttackAirborne { get { return (Battle.AttackAirborneComponent)GetComponent(30); } }

    public bool hasBattleAttackAirborne { get { return HasComponent(30); } }

    public void AddBattleAttackAirborne(ObscuredFloat newPct, ObscuredFloat newDuration)
    {
        const int index = 30;

        var component = (Battle.AttackAirborneComponent)CreateComponent(index, typeof(Battle.AttackAirborneComponent));
        component.Pct = newPct;
        component.Duration = newDuration;

        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields together. To change one of them, pass the other's current value from
    /// battleAttackAirborne.
    /// </summary>
    public void ReplaceBattleAttackAirborne(ObscuredFloat newPct, ObscuredFloat newDuration)
    {
        const int index = 30;

        var component = (Battle.AttackAirborneComponent)CreateComponent(index, typeof(Battle.AttackAirborneComponent));
        component.Pct = newPct;
        component.Duration = newDuration;

        ReplaceComponent(index, component);
    }

    public void RemoveBattleAttackAirborne()
    {
        RemoveComponent(30);
    }

    /// <summary>
    /// Flag in slot 31. Setting it true or false only changes the entity when the value actually
    /// differs.
    /// </summary>
    public bool isBattleAttackAlwaysCritical
    {
        get { return HasComponent(31); }
        set
        {
            if (value != isBattleAttackAlwaysCritical)
            {
                var index = 31;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    // Falls back to battleAttackAlwaysCriticalComponent when the pool for slot 31
                    // has no instance.
                    var component = componentPool.Count > 0 ? componentPool.Pop() : battleAttackAlwaysCriticalComponent;

                    AddComponent(index, component);
                }
                else
                {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Slot 28 appears after slot 31 here. The order of members has no effect; only the number
    /// links each accessor to its slot.
    /// </summary>
    public Battle.Attack.AttenuationComponent battleAttackAttenuation { get { return (Battle.Attack.AttenuationComponent)GetComponent(28); } }

    /// <summary>
    /// Check this before reading battleAttackAttenuation, because that getter casts the slot
    /// without checking.
    /// </summary>
    public bool hasBattleAttackAttenuation { get { return HasComponent(28); } }
}
