/*
 * Extends BattleEntity with typed accessors for the unit status components, the camera-sync flag
 * and the teleporter, each bound to one fixed component index. Value components go through
 * CreateComponent, which in Entitas reuses an instance from that index's pool or makes a new one.
 * Their fields are then filled and the instance is passed to AddComponent or ReplaceComponent.
 * Flag components are toggled through a bool property that reuses a pooled instance when one
 * exists. Most statuses also have a removed-listener component holding a list; the single-listener
 * helpers edit that list in place and then call Replace so the entity still reports a change.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public sealed partial class BattleEntity
{
    // Puppet

    public void AddBattleUnitStatusPuppet(ObscuredFloat newDuration)
    {
        // 486 is the index used for the Puppet status; Add, Replace and Remove below must all pass
        // the same value, or they would act on another component slot.
        var index = 486;
        // The instance may come from the index's pool with fields left over from an earlier use,
        // so every field has to be written here rather than relying on defaults.
        var component = (Battle.Unit.Status.PuppetComponent)CreateComponent(index, typeof(Battle.Unit.Status.PuppetComponent));
        component.Duration = newDuration;
        // Entitas AddComponent throws when a component already occupies this index, so a second
        // puppet effect on the same unit must go through the Replace method instead.
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not Puppet is present, so it is the call for refreshing the effect; a
    /// Duration of 3 replaced by 5 leaves one component holding 5, not 8.
    /// </summary>
    public void ReplaceBattleUnitStatusPuppet(ObscuredFloat newDuration)
    {
        var index = 486;
        var component = (Battle.Unit.Status.PuppetComponent)CreateComponent(index, typeof(Battle.Unit.Status.PuppetComponent));
        component.Duration = newDuration;
        // In Entitas ReplaceComponent adds when the slot is empty, otherwise it swaps in the new
        // instance and pools the old one, raising the added or replaced event accordingly.
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusPuppet()
    {
        // Entitas RemoveComponent throws if no Puppet component is attached, so callers must know
        // the status is present before ending it.
        RemoveComponent(486);
    }

    public BattleUnitStatusPuppetRemovedListenerComponent battleUnitStatusPuppetRemovedListener
    {
        // Entitas GetComponent throws when nothing is at index 669 rather than returning null, so
        // guard with hasBattleUnitStatusPuppetRemovedListener before reading value.
        get { return (BattleUnitStatusPuppetRemovedListenerComponent)GetComponent(669); }
    }

    public bool hasBattleUnitStatusPuppetRemovedListener
    {
        get { return HasComponent(669); }
    }

    /// <summary>
    /// Attaches a whole list at once and throws if one is already attached; the single-listener
    /// overload further down is the form that merges into an existing list.
    /// </summary>
    public void AddBattleUnitStatusPuppetRemovedListener(List<IBattleUnitStatusPuppetRemovedListener> newValue)
    {
        var index = 669;
        var component = (BattleUnitStatusPuppetRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusPuppetRemovedListenerComponent));
        // The list is kept by reference, so later changes the caller makes to it alter the
        // component's contents without raising any entity event.
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusPuppetRemovedListener(List<IBattleUnitStatusPuppetRemovedListener> newValue)
    {
        var index = 669;
        var component = (BattleUnitStatusPuppetRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusPuppetRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusPuppetRemovedListener()
    {
        // Dropping the component discards every registered listener at once, unlike the
        // single-listener removal below, which can keep the rest.
        RemoveComponent(669);
    }

    /// <summary>
    /// Adds one listener, starting a new list when none is attached; the list does not reject
    /// duplicates, so registering the same listener twice stores it twice.
    /// </summary>
    public void AddBattleUnitStatusPuppetRemovedListener(IBattleUnitStatusPuppetRemovedListener value)
    {
        var listeners = hasBattleUnitStatusPuppetRemovedListener
            ? battleUnitStatusPuppetRemovedListener.value
            : new List<IBattleUnitStatusPuppetRemovedListener>();
        listeners.Add(value);
        // Replace runs even when the list already existed, because the in-place Add raises no
        // event and replacing makes the entity report the change. With [A] attached, adding B
        // leaves one component holding [A, B].
        ReplaceBattleUnitStatusPuppetRemovedListener(listeners);
    }

    /// <summary>
    /// The listener component must be attached, since the getter used on the first line throws
    /// otherwise; removeComponentWhenEmpty decides whether an emptied list stays on the entity.
    /// </summary>
    public void RemoveBattleUnitStatusPuppetRemovedListener(IBattleUnitStatusPuppetRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = battleUnitStatusPuppetRemovedListener.value;
        // List.Remove deletes only the first equal entry and does nothing for a listener that is
        // not registered, so with [A, A] one call leaves [A].
        listeners.Remove(value);
        // Trace: [A, B] minus A leaves a count of 1, so the list is written back; removing B next
        // leaves 0 and the component itself is removed.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusPuppetRemovedListener();
        }
        else
        {
            // Also reached when the list is empty but the caller passed false, so the component
            // can stay attached holding zero listeners.
            ReplaceBattleUnitStatusPuppetRemovedListener(listeners);
        }
    }

    // Shackle

    public Battle.Unit.Status.ShackleComponent battleUnitStatusShackle
    {
        // ShackleComponent is a class, so this is the attached instance; assigning its Duration
        // directly changes the status but raises no replace event, unlike
        // ReplaceBattleUnitStatusShackle.
        get { return (Battle.Unit.Status.ShackleComponent)GetComponent(487); }
    }

    public bool hasBattleUnitStatusShackle
    {
        // The guard to use before the getter or RemoveBattleUnitStatusShackle, both of which throw
        // in Entitas when index 487 is empty.
        get { return HasComponent(487); }
    }

    /// <summary>
    /// Use only when hasBattleUnitStatusShackle is false; otherwise call Replace, which covers both
    /// the present and the absent case.
    /// </summary>
    public void AddBattleUnitStatusShackle(ObscuredFloat newDuration)
    {
        var index = 487;
        var component = (Battle.Unit.Status.ShackleComponent)CreateComponent(index, typeof(Battle.Unit.Status.ShackleComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusShackle(ObscuredFloat newDuration)
    {
        // Index 487 here must match the getter and has-check above; the shackle's listener list is
        // kept separately at 670.
        var index = 487;
        var component = (Battle.Unit.Status.ShackleComponent)CreateComponent(index, typeof(Battle.Unit.Status.ShackleComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusShackle()
    {
        // Removing the status does not touch index 670, so registered shackle listeners stay
        // attached after the shackle ends.
        RemoveComponent(487);
    }

    public BattleUnitStatusShackleRemovedListenerComponent battleUnitStatusShackleRemovedListener
    {
        get { return (BattleUnitStatusShackleRemovedListenerComponent)GetComponent(670); }
    }

    public bool hasBattleUnitStatusShackleRemovedListener
    {
        get { return HasComponent(670); }
    }

    public void AddBattleUnitStatusShackleRemovedListener(List<IBattleUnitStatusShackleRemovedListener> newValue)
    {
        var index = 670;
        var component = (BattleUnitStatusShackleRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusShackleRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusShackleRemovedListener(List<IBattleUnitStatusShackleRemovedListener> newValue)
    {
        var index = 670;
        var component = (BattleUnitStatusShackleRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusShackleRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusShackleRemovedListener()
    {
        RemoveComponent(670);
    }

    /// <summary>
    /// Fetches the attached list or creates one, appends, then replaces so the change is reported,
    /// the same flow as the Puppet helper.
    /// </summary>
    public void AddBattleUnitStatusShackleRemovedListener(IBattleUnitStatusShackleRemovedListener value)
    {
        var listeners = hasBattleUnitStatusShackleRemovedListener
            ? battleUnitStatusShackleRemovedListener.value
            : new List<IBattleUnitStatusShackleRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusShackleRemovedListener(listeners);
    }

    /// <summary>
    /// hasBattleUnitStatusShackleRemovedListener must be true first; on a unit without the list the
    /// getter on the next line throws.
    /// </summary>
    public void RemoveBattleUnitStatusShackleRemovedListener(IBattleUnitStatusShackleRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = battleUnitStatusShackleRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusShackleRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusShackleRemovedListener(listeners);
        }
    }

    // Shrink

    public Battle.Unit.Status.ShrinkComponent battleUnitStatusShrink
    {
        get { return (Battle.Unit.Status.ShrinkComponent)GetComponent(488); }
    }

    public bool hasBattleUnitStatusShrink
    {
        get { return HasComponent(488); }
    }

    /// <summary>
    /// Throws in Entitas if Shrink is already attached; ObscuredFloat converts implicitly from
    /// float, so a plain float can be passed at the call.
    /// </summary>
    public void AddBattleUnitStatusShrink(ObscuredFloat newDuration)
    {
        var index = 488;
        var component = (Battle.Unit.Status.ShrinkComponent)CreateComponent(index, typeof(Battle.Unit.Status.ShrinkComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusShrink(ObscuredFloat newDuration)
    {
        var index = 488;
        var component = (Battle.Unit.Status.ShrinkComponent)CreateComponent(index, typeof(Battle.Unit.Status.ShrinkComponent));
        // The new instance fully replaces the old one and nothing from the previous Shrink carries
        // over, so read the remaining Duration before replacing if the two are to be combined.
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusShrink()
    {
        RemoveComponent(488);
    }

    public BattleUnitStatusShrinkRemovedListenerComponent battleUnitStatusShrinkRemovedListener
    {
        get { return (BattleUnitStatusShrinkRemovedListenerComponent)GetComponent(671); }
    }

    public bool hasBattleUnitStatusShrinkRemovedListener
    {
        get { return HasComponent(671); }
    }

    public void AddBattleUnitStatusShrinkRemovedListener(List<IBattleUnitStatusShrinkRemovedListener> newValue)
    {
        var index = 671;
        var component = (BattleUnitStatusShrinkRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusShrinkRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusShrinkRemovedListener(List<IBattleUnitStatusShrinkRemovedListener> newValue)
    {
        var index = 671;
        var component = (BattleUnitStatusShrinkRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusShrinkRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusShrinkRemovedListener()
    {
        RemoveComponent(671);
    }

    /// <summary>
    /// If the component exists, its current list object is reused and mutated, so any other holder
    /// of that list reference sees the new listener too.
    /// </summary>
    public void AddBattleUnitStatusShrinkRemovedListener(IBattleUnitStatusShrinkRemovedListener value)
    {
        var listeners = hasBattleUnitStatusShrinkRemovedListener
            ? battleUnitStatusShrinkRemovedListener.value
            : new List<IBattleUnitStatusShrinkRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusShrinkRemovedListener(listeners);
    }

    public void RemoveBattleUnitStatusShrinkRemovedListener(IBattleUnitStatusShrinkRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = battleUnitStatusShrinkRemovedListener.value;
        listeners.Remove(value);
        // The count is taken after removal, so removing the last registered listener is what drops
        // index 671 when the flag is left at true.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusShrinkRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusShrinkRemovedListener(listeners);
        }
    }

    // Silence

    public Battle.Unit.Status.SilenceComponent battleUnitStatusSilence
    {
        // Reads index 489; with nothing attached Entitas throws rather than returning null, so
        // pair it with hasBattleUnitStatusSilence.
        get { return (Battle.Unit.Status.SilenceComponent)GetComponent(489); }
    }

    public bool hasBattleUnitStatusSilence
    {
        get { return HasComponent(489); }
    }

    public void AddBattleUnitStatusSilence(ObscuredFloat newDuration)
    {
        var index = 489;
        var component = (Battle.Unit.Status.SilenceComponent)CreateComponent(index, typeof(Battle.Unit.Status.SilenceComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSilence(ObscuredFloat newDuration)
    {
        // A fresh component is built for each call instead of editing the attached one, so the
        // entity sees a distinct instance in the replace event.
        var index = 489;
        var component = (Battle.Unit.Status.SilenceComponent)CreateComponent(index, typeof(Battle.Unit.Status.SilenceComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSilence()
    {
        RemoveComponent(489);
    }

    public BattleUnitStatusSilenceRemovedListenerComponent battleUnitStatusSilenceRemovedListener
    {
        get { return (BattleUnitStatusSilenceRemovedListenerComponent)GetComponent(672); }
    }

    public bool hasBattleUnitStatusSilenceRemovedListener
    {
        get { return HasComponent(672); }
    }

    public void AddBattleUnitStatusSilenceRemovedListener(List<IBattleUnitStatusSilenceRemovedListener> newValue)
    {
        var index = 672;
        var component = (BattleUnitStatusSilenceRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusSilenceRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSilenceRemovedListener(List<IBattleUnitStatusSilenceRemovedListener> newValue)
    {
        var index = 672;
        var component = (BattleUnitStatusSilenceRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusSilenceRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSilenceRemovedListener()
    {
        RemoveComponent(672);
    }

    public void AddBattleUnitStatusSilenceRemovedListener(IBattleUnitStatusSilenceRemovedListener value)
    {
        var listeners = hasBattleUnitStatusSilenceRemovedListener
            ? battleUnitStatusSilenceRemovedListener.value
            : new List<IBattleUnitStatusSilenceRemovedListener>();
        // Appending before the Replace call means the replace notification is raised with the list
        // already containing the new listener.
        listeners.Add(value);
        ReplaceBattleUnitStatusSilenceRemovedListener(listeners);
    }

    public void RemoveBattleUnitStatusSilenceRemovedListener(IBattleUnitStatusSilenceRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        // The same list object stays attached while it is edited, so the Replace below passes back
        // that exact instance.
        var listeners = battleUnitStatusSilenceRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusSilenceRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusSilenceRemovedListener(listeners);
        }
    }

    // Sleep

    public Battle.Unit.Status.SleepComponent battleUnitStatusSleep
    {
        get { return (Battle.Unit.Status.SleepComponent)GetComponent(490); }
    }

    public bool hasBattleUnitStatusSleep
    {
        get { return HasComponent(490); }
    }

    public void AddBattleUnitStatusSleep(ObscuredFloat newDuration)
    {
        // Index 490 binds Sleep; the getter, has-check, Add, Replace and Remove must all use this
        // literal for the getter to find what Add stored.
        var index = 490;
        var component = (Battle.Unit.Status.SleepComponent)CreateComponent(index, typeof(Battle.Unit.Status.SleepComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSleep(ObscuredFloat newDuration)
    {
        var index = 490;
        var component = (Battle.Unit.Status.SleepComponent)CreateComponent(index, typeof(Battle.Unit.Status.SleepComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSleep()
    {
        // Ending Sleep leaves index 673 alone; that listener list is cleared only through the
        // removal methods for that index.
        RemoveComponent(490);
    }

    public BattleUnitStatusSleepRemovedListenerComponent battleUnitStatusSleepRemovedListener
    {
        get { return (BattleUnitStatusSleepRemovedListenerComponent)GetComponent(673); }
    }

    public bool hasBattleUnitStatusSleepRemovedListener
    {
        get { return HasComponent(673); }
    }

    public void AddBattleUnitStatusSleepRemovedListener(List<IBattleUnitStatusSleepRemovedListener> newValue)
    {
        var index = 673;
        var component = (BattleUnitStatusSleepRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusSleepRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSleepRemovedListener(List<IBattleUnitStatusSleepRemovedListener> newValue)
    {
        var index = 673;
        var component = (BattleUnitStatusSleepRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusSleepRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSleepRemovedListener()
    {
        RemoveComponent(673);
    }

    public void AddBattleUnitStatusSleepRemovedListener(IBattleUnitStatusSleepRemovedListener value)
    {
        var listeners = hasBattleUnitStatusSleepRemovedListener
            ? battleUnitStatusSleepRemovedListener.value
            : new List<IBattleUnitStatusSleepRemovedListener>();
        listeners.Add(value);
        // Starting with no component, the first added listener makes a one-element list, and
        // ReplaceComponent then adds the component because the slot was empty.
        ReplaceBattleUnitStatusSleepRemovedListener(listeners);
    }

    public void RemoveBattleUnitStatusSleepRemovedListener(IBattleUnitStatusSleepRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = battleUnitStatusSleepRemovedListener.value;
        listeners.Remove(value);
        // Passing false keeps a zero-length list attached, so a later add reuses it instead of
        // creating a new one.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusSleepRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusSleepRemovedListener(listeners);
        }
    }

    // StaticImmuneForBoss

    public bool isBattleUnitStatusStaticImmuneForBoss
    {
        // True exactly when a component sits at index 491; the component has no fields, so
        // presence is its whole value.
        get { return HasComponent(491); }
        set
        {
            // Setting the current value again returns early, which keeps a second true away from
            // AddComponent's duplicate check and a second false away from RemoveComponent on an
            // empty slot.
            if (value != isBattleUnitStatusStaticImmuneForBoss)
            {
                var index = 491;
                if (value)
                {
                    // GetComponentPool returns the stack of released instances for this index, and
                    // Pop reuses one when the stack is not empty.
                    var componentPool = GetComponentPool(index);
                    // With an empty pool the battleUnitStatusStaticImmuneForBossComponent member
                    // is attached instead.
                    IComponent component = componentPool.Count > 0
                        ? componentPool.Pop()
                        : battleUnitStatusStaticImmuneForBossComponent;
                    AddComponent(index, component);
                }
                else
                {
                    // RemoveComponent releases the instance back to this index's pool, so the next
                    // true set can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }

    // Stun

    public Battle.Unit.Status.StunComponent battleUnitStatusStun
    {
        get { return (Battle.Unit.Status.StunComponent)GetComponent(492); }
    }

    public bool hasBattleUnitStatusStun
    {
        get { return HasComponent(492); }
    }

    public void AddBattleUnitStatusStun(ObscuredFloat newDuration)
    {
        var index = 492;
        var component = (Battle.Unit.Status.StunComponent)CreateComponent(index, typeof(Battle.Unit.Status.StunComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Refreshing keeps exactly one StunComponent on the unit: a stun of 2 replaced by one of 1
    /// ends at 1, not 3, because the value is overwritten, not merged.
    /// </summary>
    public void ReplaceBattleUnitStatusStun(ObscuredFloat newDuration)
    {
        var index = 492;
        var component = (Battle.Unit.Status.StunComponent)CreateComponent(index, typeof(Battle.Unit.Status.StunComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusStun()
    {
        // Throws in Entitas if no stun is attached, so check hasBattleUnitStatusStun before ending
        // one that may already be gone.
        RemoveComponent(492);
    }

    public BattleUnitStatusStunRemovedListenerComponent battleUnitStatusStunRemovedListener
    {
        get { return (BattleUnitStatusStunRemovedListenerComponent)GetComponent(674); }
    }

    public bool hasBattleUnitStatusStunRemovedListener
    {
        get { return HasComponent(674); }
    }

    public void AddBattleUnitStatusStunRemovedListener(List<IBattleUnitStatusStunRemovedListener> newValue)
    {
        var index = 674;
        var component = (BattleUnitStatusStunRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusStunRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusStunRemovedListener(List<IBattleUnitStatusStunRemovedListener> newValue)
    {
        var index = 674;
        var component = (BattleUnitStatusStunRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusStunRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusStunRemovedListener()
    {
        RemoveComponent(674);
    }

    /// <summary>
    /// Registration does not depend on an active stun: the list at 674 can exist before Stun is
    /// added and remain after it is removed.
    /// </summary>
    public void AddBattleUnitStatusStunRemovedListener(IBattleUnitStatusStunRemovedListener value)
    {
        var listeners = hasBattleUnitStatusStunRemovedListener
            ? battleUnitStatusStunRemovedListener.value
            : new List<IBattleUnitStatusStunRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusStunRemovedListener(listeners);
    }

    public void RemoveBattleUnitStatusStunRemovedListener(IBattleUnitStatusStunRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        var listeners = battleUnitStatusStunRemovedListener.value;
        listeners.Remove(value);
        // removeComponentWhenEmpty defaults to true, so a plain call that removes the last stun
        // listener also removes index 674.
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusStunRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusStunRemovedListener(listeners);
        }
    }

    // SuperArmor

    public Battle.Unit.Status.SuperArmorComponent battleUnitStatusSuperArmor
    {
        get { return (Battle.Unit.Status.SuperArmorComponent)GetComponent(493); }
    }

    public bool hasBattleUnitStatusSuperArmor
    {
        get { return HasComponent(493); }
    }

    /// <summary>
    /// SuperArmor has no removed-listener component in this class, so there are no per-listener
    /// helpers for it.
    /// </summary>
    public void AddBattleUnitStatusSuperArmor(ObscuredFloat newDuration)
    {
        var index = 493;
        var component = (Battle.Unit.Status.SuperArmorComponent)CreateComponent(index, typeof(Battle.Unit.Status.SuperArmorComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSuperArmor(ObscuredFloat newDuration)
    {
        var index = 493;
        var component = (Battle.Unit.Status.SuperArmorComponent)CreateComponent(index, typeof(Battle.Unit.Status.SuperArmorComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSuperArmor()
    {
        // Removing SuperArmor does not touch the id list at index 494; the two components are
        // added and removed independently.
        RemoveComponent(493);
    }

    // SuperArmorSubStatusInstEids

    public Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent battleUnitStatusSuperArmorSubStatusInstEids
    {
        get { return (Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent)GetComponent(494); }
    }

    public bool hasBattleUnitStatusSuperArmorSubStatusInstEids
    {
        get { return HasComponent(494); }
    }

    /// <summary>
    /// newValue is stored by reference; after editing that list in place, pass it to the Replace
    /// method if the entity should report the edit.
    /// </summary>
    public void AddBattleUnitStatusSuperArmorSubStatusInstEids(List<int> newValue)
    {
        var index = 494;
        var component = (Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusSuperArmorSubStatusInstEids(List<int> newValue)
    {
        var index = 494;
        var component = (Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent)CreateComponent(index, typeof(Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusSuperArmorSubStatusInstEids()
    {
        // Drops the whole id list; an empty list left attached differs from no component, since
        // hasBattleUnitStatusSuperArmorSubStatusInstEids stays true for it.
        RemoveComponent(494);
    }

    // Taunt

    public Battle.Unit.Status.TauntComponent battleUnitStatusTaunt
    {
        get { return (Battle.Unit.Status.TauntComponent)GetComponent(495); }
    }

    public bool hasBattleUnitStatusTaunt
    {
        get { return HasComponent(495); }
    }

    public void AddBattleUnitStatusTaunt(ObscuredFloat newDuration, ObscuredInt newCastUnitEid)
    {
        var index = 495;
        var component = (Battle.Unit.Status.TauntComponent)CreateComponent(index, typeof(Battle.Unit.Status.TauntComponent));
        // Both values are written before AddComponent, so anything reacting to the add sees the
        // caster id and the duration together.
        component.Duration = newDuration;
        component.CastUnitEid = newCastUnitEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Both arguments are always required; to change only the duration, read
    /// battleUnitStatusTaunt.CastUnitEid first and pass it back in.
    /// </summary>
    public void ReplaceBattleUnitStatusTaunt(ObscuredFloat newDuration, ObscuredInt newCastUnitEid)
    {
        var index = 495;
        var component = (Battle.Unit.Status.TauntComponent)CreateComponent(index, typeof(Battle.Unit.Status.TauntComponent));
        component.Duration = newDuration;
        component.CastUnitEid = newCastUnitEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusTaunt()
    {
        RemoveComponent(495);
    }

    public BattleUnitStatusTauntRemovedListenerComponent battleUnitStatusTauntRemovedListener
    {
        get { return (BattleUnitStatusTauntRemovedListenerComponent)GetComponent(675); }
    }

    public bool hasBattleUnitStatusTauntRemovedListener
    {
        get { return HasComponent(675); }
    }

    public void AddBattleUnitStatusTauntRemovedListener(List<IBattleUnitStatusTauntRemovedListener> newValue)
    {
        var index = 675;
        var component = (BattleUnitStatusTauntRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusTauntRemovedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitStatusTauntRemovedListener(List<IBattleUnitStatusTauntRemovedListener> newValue)
    {
        var index = 675;
        var component = (BattleUnitStatusTauntRemovedListenerComponent)CreateComponent(index, typeof(BattleUnitStatusTauntRemovedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitStatusTauntRemovedListener()
    {
        RemoveComponent(675);
    }

    public void AddBattleUnitStatusTauntRemovedListener(IBattleUnitStatusTauntRemovedListener value)
    {
        var listeners = hasBattleUnitStatusTauntRemovedListener
            ? battleUnitStatusTauntRemovedListener.value
            : new List<IBattleUnitStatusTauntRemovedListener>();
        listeners.Add(value);
        ReplaceBattleUnitStatusTauntRemovedListener(listeners);
    }

    public void RemoveBattleUnitStatusTauntRemovedListener(IBattleUnitStatusTauntRemovedListener value, bool removeComponentWhenEmpty = true)
    {
        // Throws if no taunt listener component is attached at 675, since the getter does not
        // return null.
        var listeners = battleUnitStatusTauntRemovedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0)
        {
            RemoveBattleUnitStatusTauntRemovedListener();
        }
        else
        {
            ReplaceBattleUnitStatusTauntRemovedListener(listeners);
        }
    }

    // SyncCameraPosition

    public bool isBattleUnitSyncCameraPosition
    {
        // The same toggle as the boss-immunity flag, but at index 496; true means a component is
        // attached.
        get { return HasComponent(496); }
        set
        {
            // Equal-value sets return early, so setting true twice never reaches AddComponent's
            // duplicate check.
            if (value != isBattleUnitSyncCameraPosition)
            {
                var index = 496;
                if (value)
                {
                    var componentPool = GetComponentPool(index);
                    IComponent component = componentPool.Count > 0
                        ? componentPool.Pop()
                        : battleUnitSyncCameraPositionComponent;
                    AddComponent(index, component);
                }
                else
                {
                    // The released instance goes back to index 496's pool, where the next true set
                    // can pop it.
                    RemoveComponent(index);
                }
            }
        }
    }

    // Teleporter

    public Battle.Unit.TeleporterComponent battleUnitTeleporter
    {
        // The teleporter sits at index 497 and has no listener list in this class.
        get { return (Battle.Unit.TeleporterComponent)GetComponent(497); }
    }

    public bool hasBattleUnitTeleporter
    {
        get { return HasComponent(497); }
    }

    /// <summary>
    /// Delay and Position are written together; Position is a System.Numerics.Vector2, so callers
    /// must pass that type and not a Unity vector.
    /// </summary>
    public void AddBattleUnitTeleporter(ObscuredFloat newDelay, System.Numerics.Vector2 newPosition)
    {
        var index = 497;
        var component = (Battle.Unit.TeleporterComponent)CreateComponent(index, typeof(Battle.Unit.TeleporterComponent));
        component.Delay = newDelay;
        component.Position = newPosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Retargeting replaces both delay and destination in one call; the old delay is not kept or
    /// added to.
    /// </summary>
    public void ReplaceBattleUnitTeleporter(ObscuredFloat newDelay, System.Numerics.Vector2 newPosition)
    {
        var index = 497;
        var component = (Battle.Unit.TeleporterComponent)CreateComponent(index, typeof(Battle.Unit.TeleporterComponent));
        component.Delay = newDelay;
        component.Position = newPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitTeleporter()
    {
        // Throws in Entitas if no teleporter is attached.
        RemoveComponent(497);
    }
}
