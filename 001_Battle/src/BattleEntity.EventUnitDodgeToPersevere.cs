public sealed partial class BattleEntity {

    /// <summary>
    /// Takes one listener out of the DmgRestoreRemove listener list, then either detaches the
    /// listener component or re-attaches it with the shorter list. It reads
    /// battleEventUnitDmgRestoreRemoveListener.value without a has-check, so that component must
    /// already be attached.
    /// </summary>
    public void RemoveBattleEventUnitDmgRestoreRemoveListener(IBattleEventUnitDmgRestoreRemoveListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitDmgRestoreRemoveListener.value;
        // List.Remove deletes only the first matching entry and changes nothing if the listener is
        // absent. A listener added twice therefore needs two removals: [A, A] minus A leaves [A],
        // count 1, and the replace branch runs.
        listeners.Remove(value);
        // Detaching needs both conditions. For example, [A] minus A gives count 0. With the
        // default true the component is removed. With false the entity keeps a component holding
        // an empty list, so the has-property still reports true.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitDmgRestoreRemoveListener();
        } else {
            // The list was already changed in place by Remove. Replacing hands that same list
            // object to a freshly created component, so the change goes through ReplaceComponent
            // instead of only mutating the attached instance.
            ReplaceBattleEventUnitDmgRestoreRemoveListener(listeners);
        }
    }

    /// <summary>
    /// This is a presence-only flag: true means the Dodge event component is attached. The
    /// component carries no fields, so the getter only asks HasComponent.
    /// </summary>
    public bool isBattleEventUnitDodge {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitDodge); }
        set {
            // Assigning the value the flag already has does nothing. Repeated true assignments
            // never try to attach a second component, and repeated false assignments never remove
            // a component that is not there.
            if (value != isBattleEventUnitDodge) {
                var index = BattleComponentsLookup.BattleEventUnitDodge;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The setter prefers an instance from this index's component pool. Only when
                    // the pool is empty does it fall back to the battleEventUnitDodgeComponent
                    // field. The getter only checks presence, so any instance serves.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitDodgeComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag detaches whatever instance sits at the Dodge index.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Casts whatever is stored at the DodgeListener index. Check hasBattleEventUnitDodgeListener
    /// first when the component may be absent.
    /// </summary>
    public BattleEventUnitDodgeListenerComponent battleEventUnitDodgeListener { get { return (BattleEventUnitDodgeListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitDodgeListener); } }
    public bool hasBattleEventUnitDodgeListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitDodgeListener); } }

    /// <summary>
    /// Stores the caller's list by reference, not a copy. Later single-listener add and remove
    /// calls mutate this same list object, and so do any changes the caller makes to it.
    /// </summary>
    public void AddBattleEventUnitDodgeListener(System.Collections.Generic.List<IBattleEventUnitDodgeListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitDodgeListener;
        // CreateComponent supplies the instance for this index. Its value is filled before the
        // component is attached, so the entity never holds it with an unset list.
        var component = (BattleEventUnitDodgeListenerComponent)CreateComponent(index, typeof(BattleEventUnitDodgeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same steps as the list-taking add, ending in ReplaceComponent instead of AddComponent. The
    /// single-listener add and remove helpers both finish through this method.
    /// </summary>
    public void ReplaceBattleEventUnitDodgeListener(System.Collections.Generic.List<IBattleEventUnitDodgeListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitDodgeListener;
        var component = (BattleEventUnitDodgeListenerComponent)CreateComponent(index, typeof(BattleEventUnitDodgeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the listener component itself, which drops every registered Dodge listener in one
    /// step.
    /// </summary>
    public void RemoveBattleEventUnitDodgeListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitDodgeListener);
    }

    /// <summary>
    /// Appends one listener and creates the list on first use. It always ends in the replace
    /// method, even when no listener component was attached beforehand.
    /// </summary>
    public void AddBattleEventUnitDodgeListener(IBattleEventUnitDodgeListener value) {
        var listeners = hasBattleEventUnitDodgeListener
            ? battleEventUnitDodgeListener.value
            : new System.Collections.Generic.List<IBattleEventUnitDodgeListener>();
        // There is no duplicate check. Registering the same listener twice leaves two entries, and
        // the remove helper takes them away one at a time.
        listeners.Add(value);
        ReplaceBattleEventUnitDodgeListener(listeners);
    }

    /// <summary>
    /// The Dodge counterpart of the DmgRestoreRemove removal above. It also reads the component
    /// without checking that it is attached.
    /// </summary>
    public void RemoveBattleEventUnitDodgeListener(IBattleEventUnitDodgeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitDodgeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitDodgeListener();
        } else {
            ReplaceBattleEventUnitDodgeListener(listeners);
        }
    }

    /// <summary>
    /// Enlarge event flag. It uses the same scheme as Dodge: attach on a change to true, detach on
    /// a change to false.
    /// </summary>
    public bool isBattleEventUnitEnlarge {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitEnlarge); }
        set {
            if (value != isBattleEventUnitEnlarge) {
                var index = BattleComponentsLookup.BattleEventUnitEnlarge;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instance first, otherwise the battleEventUnitEnlargeComponent field.
                    // No data is set on either, because the flag is only ever tested for presence.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitEnlargeComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Plain cast of the component at the EnlargeListener index; pair it with
    /// hasBattleEventUnitEnlargeListener.
    /// </summary>
    public BattleEventUnitEnlargeListenerComponent battleEventUnitEnlargeListener { get { return (BattleEventUnitEnlargeListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitEnlargeListener); } }
    public bool hasBattleEventUnitEnlargeListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitEnlargeListener); } }

    /// <summary>
    /// The list becomes the component's value as-is. Passing the same list to two entities would
    /// make them share one listener collection.
    /// </summary>
    public void AddBattleEventUnitEnlargeListener(System.Collections.Generic.List<IBattleEventUnitEnlargeListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitEnlargeListener;
        var component = (BattleEventUnitEnlargeListenerComponent)CreateComponent(index, typeof(BattleEventUnitEnlargeListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A new component instance is built for every replace. The list object is the one passed in,
    /// so it can be the same list already attached.
    /// </summary>
    public void ReplaceBattleEventUnitEnlargeListener(System.Collections.Generic.List<IBattleEventUnitEnlargeListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitEnlargeListener;
        var component = (BattleEventUnitEnlargeListenerComponent)CreateComponent(index, typeof(BattleEventUnitEnlargeListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitEnlargeListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitEnlargeListener);
    }

    /// <summary>
    /// Worked trace: with no listener component, adding L builds [L] and replaces. Adding M next
    /// reuses that attached list, giving [L, M], and replaces again with the same object.
    /// </summary>
    public void AddBattleEventUnitEnlargeListener(IBattleEventUnitEnlargeListener value) {
        var listeners = hasBattleEventUnitEnlargeListener
            ? battleEventUnitEnlargeListener.value
            : new System.Collections.Generic.List<IBattleEventUnitEnlargeListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitEnlargeListener(listeners);
    }

    /// <summary>
    /// Worked trace: [L, M] minus M gives [L], count 1, so the component is replaced. Then minus L
    /// gives [], count 0, so the component is detached when removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveBattleEventUnitEnlargeListener(IBattleEventUnitEnlargeListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitEnlargeListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitEnlargeListener();
        } else {
            ReplaceBattleEventUnitEnlargeListener(listeners);
        }
    }

    /// <summary>
    /// Fear event flag. The getter is a presence test on the Fear index.
    /// </summary>
    public bool isBattleEventUnitFear {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitFear); }
        set {
            if (value != isBattleEventUnitFear) {
                var index = BattleComponentsLookup.BattleEventUnitFear;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // An empty pool leads to the shared battleEventUnitFearComponent field, so
                    // repeated true/false cycles can attach that same object many times.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitFearComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Cast of the FearListener component. The single-listener helpers below depend on it being
    /// present when they remove.
    /// </summary>
    public BattleEventUnitFearListenerComponent battleEventUnitFearListener { get { return (BattleEventUnitFearListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitFearListener); } }
    public bool hasBattleEventUnitFearListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitFearListener); } }

    /// <summary>
    /// Attaches a listener component that wraps the given list, with no copy and no null check on
    /// the list.
    /// </summary>
    public void AddBattleEventUnitFearListener(System.Collections.Generic.List<IBattleEventUnitFearListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitFearListener;
        var component = (BattleEventUnitFearListenerComponent)CreateComponent(index, typeof(BattleEventUnitFearListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Fills a fresh component with the list and hands it to ReplaceComponent.
    /// AddBattleEventUnitFearListener(IBattleEventUnitFearListener) and the matching removal both
    /// rely on this.
    /// </summary>
    public void ReplaceBattleEventUnitFearListener(System.Collections.Generic.List<IBattleEventUnitFearListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitFearListener;
        var component = (BattleEventUnitFearListenerComponent)CreateComponent(index, typeof(BattleEventUnitFearListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the Fear listener component together with every listener in its list.
    /// </summary>
    public void RemoveBattleEventUnitFearListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitFearListener);
    }

    /// <summary>
    /// The list is taken from the attached component when hasBattleEventUnitFearListener is true;
    /// otherwise a new empty list is started here.
    /// </summary>
    public void AddBattleEventUnitFearListener(IBattleEventUnitFearListener value) {
        var listeners = hasBattleEventUnitFearListener
            ? battleEventUnitFearListener.value
            : new System.Collections.Generic.List<IBattleEventUnitFearListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitFearListener(listeners);
    }

    /// <summary>
    /// Passing false for removeComponentWhenEmpty keeps the component attached with zero listeners.
    /// A later add then reuses that empty list instead of building a new one.
    /// </summary>
    public void RemoveBattleEventUnitFearListener(IBattleEventUnitFearListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitFearListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitFearListener();
        } else {
            ReplaceBattleEventUnitFearListener(listeners);
        }
    }

    /// <summary>
    /// Grabbed event flag. Setting it true attaches a data-less component, and setting it false
    /// detaches it.
    /// </summary>
    public bool isBattleEventUnitGrabbed {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitGrabbed); }
        set {
            if (value != isBattleEventUnitGrabbed) {
                var index = BattleComponentsLookup.BattleEventUnitGrabbed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The pool is consulted before the battleEventUnitGrabbedComponent field.
                    // Popping takes that instance out of the pool before it is attached.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitGrabbedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Cast of the GrabbedListener component, with no presence check of its own.
    /// </summary>
    public BattleEventUnitGrabbedListenerComponent battleEventUnitGrabbedListener { get { return (BattleEventUnitGrabbedListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitGrabbedListener); } }
    public bool hasBattleEventUnitGrabbedListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitGrabbedListener); } }

    /// <summary>
    /// Wraps the given list in a new component and attaches it. The list reference is kept, not
    /// copied.
    /// </summary>
    public void AddBattleEventUnitGrabbedListener(System.Collections.Generic.List<IBattleEventUnitGrabbedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitGrabbedListener;
        var component = (BattleEventUnitGrabbedListenerComponent)CreateComponent(index, typeof(BattleEventUnitGrabbedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Rebuilds the GrabbedListener component around the given list and passes it to
    /// ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitGrabbedListener(System.Collections.Generic.List<IBattleEventUnitGrabbedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitGrabbedListener;
        var component = (BattleEventUnitGrabbedListenerComponent)CreateComponent(index, typeof(BattleEventUnitGrabbedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the Grabbed listener component and all its listeners.
    /// </summary>
    public void RemoveBattleEventUnitGrabbedListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitGrabbedListener);
    }

    /// <summary>
    /// The has-check decides between extending the attached list and starting an empty one. Either
    /// way the result goes through ReplaceBattleEventUnitGrabbedListener.
    /// </summary>
    public void AddBattleEventUnitGrabbedListener(IBattleEventUnitGrabbedListener value) {
        var listeners = hasBattleEventUnitGrabbedListener
            ? battleEventUnitGrabbedListener.value
            : new System.Collections.Generic.List<IBattleEventUnitGrabbedListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitGrabbedListener(listeners);
    }

    /// <summary>
    /// Removes one Grabbed listener. The list changes in place before the component is either
    /// detached (now empty and the flag true) or replaced.
    /// </summary>
    public void RemoveBattleEventUnitGrabbedListener(IBattleEventUnitGrabbedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitGrabbedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitGrabbedListener();
        } else {
            ReplaceBattleEventUnitGrabbedListener(listeners);
        }
    }

    /// <summary>
    /// HILLStun event flag, kept at its own component index. Setting it does not touch the
    /// HILLStunFailed flag below.
    /// </summary>
    public bool isBattleEventUnitHILLStun {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitHILLStun); }
        set {
            if (value != isBattleEventUnitHILLStun) {
                var index = BattleComponentsLookup.BattleEventUnitHILLStun;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Pooled instance first, otherwise battleEventUnitHILLStunComponent. The two
                    // HILLStun flags draw from separate pools and fields.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitHILLStunComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// HILLStunFailed is an independent flag at a different index. Both flags can be true on the
    /// same entity at once.
    /// </summary>
    public bool isBattleEventUnitHILLStunFailed {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitHILLStunFailed); }
        set {
            if (value != isBattleEventUnitHILLStunFailed) {
                var index = BattleComponentsLookup.BattleEventUnitHILLStunFailed;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // On an empty pool the setter falls back to the
                    // battleEventUnitHILLStunFailedComponent field.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitHILLStunFailedComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Cast of the listener component for the HILLStunFailed event. It is separate from the
    /// HILLStun listener component further down.
    /// </summary>
    public BattleEventUnitHILLStunFailedListenerComponent battleEventUnitHILLStunFailedListener { get { return (BattleEventUnitHILLStunFailedListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitHILLStunFailedListener); } }
    public bool hasBattleEventUnitHILLStunFailedListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitHILLStunFailedListener); } }

    /// <summary>
    /// Attaches the HILLStunFailed listener component with the supplied list held by reference.
    /// </summary>
    public void AddBattleEventUnitHILLStunFailedListener(System.Collections.Generic.List<IBattleEventUnitHILLStunFailedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHILLStunFailedListener;
        var component = (BattleEventUnitHILLStunFailedListenerComponent)CreateComponent(index, typeof(BattleEventUnitHILLStunFailedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the HILLStunFailed listener component with a fresh instance wrapping the given
    /// list.
    /// </summary>
    public void ReplaceBattleEventUnitHILLStunFailedListener(System.Collections.Generic.List<IBattleEventUnitHILLStunFailedListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHILLStunFailedListener;
        var component = (BattleEventUnitHILLStunFailedListenerComponent)CreateComponent(index, typeof(BattleEventUnitHILLStunFailedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitHILLStunFailedListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitHILLStunFailedListener);
    }

    /// <summary>
    /// Adds to the HILLStunFailed list, creating it on first use, then replaces the component.
    /// </summary>
    public void AddBattleEventUnitHILLStunFailedListener(IBattleEventUnitHILLStunFailedListener value) {
        var listeners = hasBattleEventUnitHILLStunFailedListener
            ? battleEventUnitHILLStunFailedListener.value
            : new System.Collections.Generic.List<IBattleEventUnitHILLStunFailedListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitHILLStunFailedListener(listeners);
    }

    /// <summary>
    /// Same first-match removal and empty-list rule as the other listener kinds, applied to
    /// HILLStunFailed listeners.
    /// </summary>
    public void RemoveBattleEventUnitHILLStunFailedListener(IBattleEventUnitHILLStunFailedListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitHILLStunFailedListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitHILLStunFailedListener();
        } else {
            ReplaceBattleEventUnitHILLStunFailedListener(listeners);
        }
    }

    /// <summary>
    /// Cast of the HILLStun listener component; it holds a list distinct from the HILLStunFailed
    /// one.
    /// </summary>
    public BattleEventUnitHILLStunListenerComponent battleEventUnitHILLStunListener { get { return (BattleEventUnitHILLStunListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitHILLStunListener); } }
    public bool hasBattleEventUnitHILLStunListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitHILLStunListener); } }

    /// <summary>
    /// Attaches the HILLStun listener list without copying it.
    /// </summary>
    public void AddBattleEventUnitHILLStunListener(System.Collections.Generic.List<IBattleEventUnitHILLStunListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHILLStunListener;
        var component = (BattleEventUnitHILLStunListenerComponent)CreateComponent(index, typeof(BattleEventUnitHILLStunListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Wraps the list in a new HILLStun listener component for ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitHILLStunListener(System.Collections.Generic.List<IBattleEventUnitHILLStunListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHILLStunListener;
        var component = (BattleEventUnitHILLStunListenerComponent)CreateComponent(index, typeof(BattleEventUnitHILLStunListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleEventUnitHILLStunListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitHILLStunListener);
    }

    /// <summary>
    /// Registering here has no effect on HILLStunFailed listeners; each event keeps its own list.
    /// </summary>
    public void AddBattleEventUnitHILLStunListener(IBattleEventUnitHILLStunListener value) {
        var listeners = hasBattleEventUnitHILLStunListener
            ? battleEventUnitHILLStunListener.value
            : new System.Collections.Generic.List<IBattleEventUnitHILLStunListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitHILLStunListener(listeners);
    }

    /// <summary>
    /// Removal reads battleEventUnitHILLStunListener.value directly, so
    /// hasBattleEventUnitHILLStunListener must be true beforehand.
    /// </summary>
    public void RemoveBattleEventUnitHILLStunListener(IBattleEventUnitHILLStunListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitHILLStunListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitHILLStunListener();
        } else {
            ReplaceBattleEventUnitHILLStunListener(listeners);
        }
    }

    /// <summary>
    /// Unlike the flags, the HitEffect event carries data: IsCritical, HitEffectType and
    /// HitEffectPrefabID.
    /// </summary>
    public Battle.Event.UnitHitEffectComponent battleEventUnitHitEffect { get { return (Battle.Event.UnitHitEffectComponent)GetComponent(BattleComponentsLookup.BattleEventUnitHitEffect); } }
    public bool hasBattleEventUnitHitEffect { get { return HasComponent(BattleComponentsLookup.BattleEventUnitHitEffect); } }

    /// <summary>
    /// All three values are stored exactly as given. HitEffectPrefabID is not checked for null or
    /// empty.
    /// </summary>
    public void AddBattleEventUnitHitEffect(bool newIsCritical, Battle.UnitHitEffectType newHitEffectType, string newHitEffectPrefabID) {
        var index = BattleComponentsLookup.BattleEventUnitHitEffect;
        // All three fields are filled before AddComponent, so the attached component is complete
        // from the moment it is on the entity.
        var component = (Battle.Event.UnitHitEffectComponent)CreateComponent(index, typeof(Battle.Event.UnitHitEffectComponent));
        component.IsCritical = newIsCritical;
        component.HitEffectType = newHitEffectType;
        component.HitEffectPrefabID = newHitEffectPrefabID;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace builds a new component instead of editing the attached one, so all three values must
    /// be supplied again even when only one of them changes.
    /// </summary>
    public void ReplaceBattleEventUnitHitEffect(bool newIsCritical, Battle.UnitHitEffectType newHitEffectType, string newHitEffectPrefabID) {
        var index = BattleComponentsLookup.BattleEventUnitHitEffect;
        var component = (Battle.Event.UnitHitEffectComponent)CreateComponent(index, typeof(Battle.Event.UnitHitEffectComponent));
        component.IsCritical = newIsCritical;
        component.HitEffectType = newHitEffectType;
        component.HitEffectPrefabID = newHitEffectPrefabID;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the HitEffect data component. Its listener component is separate and stays
    /// attached.
    /// </summary>
    public void RemoveBattleEventUnitHitEffect() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitHitEffect);
    }

    /// <summary>
    /// Cast of the HitEffect listener component; it is independent of the HitEffect data component
    /// above.
    /// </summary>
    public BattleEventUnitHitEffectListenerComponent battleEventUnitHitEffectListener { get { return (BattleEventUnitHitEffectListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitHitEffectListener); } }
    public bool hasBattleEventUnitHitEffectListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitHitEffectListener); } }

    /// <summary>
    /// Attaches the HitEffect listener list by reference.
    /// </summary>
    public void AddBattleEventUnitHitEffectListener(System.Collections.Generic.List<IBattleEventUnitHitEffectListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHitEffectListener;
        var component = (BattleEventUnitHitEffectListenerComponent)CreateComponent(index, typeof(BattleEventUnitHitEffectListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A fresh HitEffect listener component receives the list and goes to ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitHitEffectListener(System.Collections.Generic.List<IBattleEventUnitHitEffectListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitHitEffectListener;
        var component = (BattleEventUnitHitEffectListenerComponent)CreateComponent(index, typeof(BattleEventUnitHitEffectListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops every HitEffect listener by detaching their component.
    /// </summary>
    public void RemoveBattleEventUnitHitEffectListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitHitEffectListener);
    }

    /// <summary>
    /// Appends without checking for duplicates, then replaces with the same or a newly created
    /// list.
    /// </summary>
    public void AddBattleEventUnitHitEffectListener(IBattleEventUnitHitEffectListener value) {
        var listeners = hasBattleEventUnitHitEffectListener
            ? battleEventUnitHitEffectListener.value
            : new System.Collections.Generic.List<IBattleEventUnitHitEffectListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitHitEffectListener(listeners);
    }

    /// <summary>
    /// When the removed listener was not registered, the list is unchanged but the replace or
    /// detach step still runs on its current count.
    /// </summary>
    public void RemoveBattleEventUnitHitEffectListener(IBattleEventUnitHitEffectListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitHitEffectListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitHitEffectListener();
        } else {
            ReplaceBattleEventUnitHitEffectListener(listeners);
        }
    }

    /// <summary>
    /// ImmuneCC event component holding a single CCType value.
    /// </summary>
    public Battle.Event.UnitImmuneCCComponent battleEventUnitImmuneCC { get { return (Battle.Event.UnitImmuneCCComponent)GetComponent(BattleComponentsLookup.BattleEventUnitImmuneCC); } }
    public bool hasBattleEventUnitImmuneCC { get { return HasComponent(BattleComponentsLookup.BattleEventUnitImmuneCC); } }

    /// <summary>
    /// The CCType is assigned before the component is attached; any enum value passed in is stored
    /// unchecked.
    /// </summary>
    public void AddBattleEventUnitImmuneCC(GameEnums.CCType newCCType) {
        var index = BattleComponentsLookup.BattleEventUnitImmuneCC;
        var component = (Battle.Event.UnitImmuneCCComponent)CreateComponent(index, typeof(Battle.Event.UnitImmuneCCComponent));
        component.CCType = newCCType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the ImmuneCC component with a new instance carrying the given CCType.
    /// </summary>
    public void ReplaceBattleEventUnitImmuneCC(GameEnums.CCType newCCType) {
        var index = BattleComponentsLookup.BattleEventUnitImmuneCC;
        var component = (Battle.Event.UnitImmuneCCComponent)CreateComponent(index, typeof(Battle.Event.UnitImmuneCCComponent));
        component.CCType = newCCType;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the ImmuneCC data component; its listeners are kept in their own component.
    /// </summary>
    public void RemoveBattleEventUnitImmuneCC() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitImmuneCC);
    }

    /// <summary>
    /// Cast of the ImmuneCC listener component; check the matching has-property first.
    /// </summary>
    public BattleEventUnitImmuneCCListenerComponent battleEventUnitImmuneCCListener { get { return (BattleEventUnitImmuneCCListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitImmuneCCListener); } }
    public bool hasBattleEventUnitImmuneCCListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitImmuneCCListener); } }

    /// <summary>
    /// Attaches the ImmuneCC listener component holding the given list as-is.
    /// </summary>
    public void AddBattleEventUnitImmuneCCListener(System.Collections.Generic.List<IBattleEventUnitImmuneCCListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitImmuneCCListener;
        var component = (BattleEventUnitImmuneCCListenerComponent)CreateComponent(index, typeof(BattleEventUnitImmuneCCListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// New ImmuneCC listener component wrapping the list, sent through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitImmuneCCListener(System.Collections.Generic.List<IBattleEventUnitImmuneCCListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitImmuneCCListener;
        var component = (BattleEventUnitImmuneCCListenerComponent)CreateComponent(index, typeof(BattleEventUnitImmuneCCListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the ImmuneCC listener component and every listener it holds.
    /// </summary>
    public void RemoveBattleEventUnitImmuneCCListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitImmuneCCListener);
    }

    /// <summary>
    /// Grows the attached ImmuneCC list or starts a new one, then routes through the replace
    /// method.
    /// </summary>
    public void AddBattleEventUnitImmuneCCListener(IBattleEventUnitImmuneCCListener value) {
        var listeners = hasBattleEventUnitImmuneCCListener
            ? battleEventUnitImmuneCCListener.value
            : new System.Collections.Generic.List<IBattleEventUnitImmuneCCListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitImmuneCCListener(listeners);
    }

    /// <summary>
    /// First matching ImmuneCC listener is removed. The component is detached only if the list ends
    /// empty and removeComponentWhenEmpty is true.
    /// </summary>
    public void RemoveBattleEventUnitImmuneCCListener(IBattleEventUnitImmuneCCListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitImmuneCCListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitImmuneCCListener();
        } else {
            ReplaceBattleEventUnitImmuneCCListener(listeners);
        }
    }

    /// <summary>
    /// Miss event flag. It is independent of the Dodge flag, and both can be set together.
    /// </summary>
    public bool isBattleEventUnitMiss {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitMiss); }
        set {
            if (value != isBattleEventUnitMiss) {
                var index = BattleComponentsLookup.BattleEventUnitMiss;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // The pool is tried first, then the battleEventUnitMissComponent field.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitMissComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Cast of the Miss listener component, which must be present when read.
    /// </summary>
    public BattleEventUnitMissListenerComponent battleEventUnitMissListener { get { return (BattleEventUnitMissListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitMissListener); } }
    public bool hasBattleEventUnitMissListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitMissListener); } }

    /// <summary>
    /// Attaches the Miss listener list, keeping the caller's reference.
    /// </summary>
    public void AddBattleEventUnitMissListener(System.Collections.Generic.List<IBattleEventUnitMissListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitMissListener;
        var component = (BattleEventUnitMissListenerComponent)CreateComponent(index, typeof(BattleEventUnitMissListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the Miss listener component with a fresh instance around the list.
    /// </summary>
    public void ReplaceBattleEventUnitMissListener(System.Collections.Generic.List<IBattleEventUnitMissListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitMissListener;
        var component = (BattleEventUnitMissListenerComponent)CreateComponent(index, typeof(BattleEventUnitMissListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes every Miss listener at once by detaching the component.
    /// </summary>
    public void RemoveBattleEventUnitMissListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitMissListener);
    }

    /// <summary>
    /// Appends a Miss listener; duplicates are kept as separate entries.
    /// </summary>
    public void AddBattleEventUnitMissListener(IBattleEventUnitMissListener value) {
        var listeners = hasBattleEventUnitMissListener
            ? battleEventUnitMissListener.value
            : new System.Collections.Generic.List<IBattleEventUnitMissListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitMissListener(listeners);
    }

    /// <summary>
    /// Shrinks the Miss list in place, then detaches the component or replaces it according to the
    /// count and the flag.
    /// </summary>
    public void RemoveBattleEventUnitMissListener(IBattleEventUnitMissListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitMissListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitMissListener();
        } else {
            ReplaceBattleEventUnitMissListener(listeners);
        }
    }

    /// <summary>
    /// PersevereGen event component carrying one float, Duration.
    /// </summary>
    public Battle.Event.UnitPersevereGenComponent battleEventUnitPersevereGen { get { return (Battle.Event.UnitPersevereGenComponent)GetComponent(BattleComponentsLookup.BattleEventUnitPersevereGen); } }
    public bool hasBattleEventUnitPersevereGen { get { return HasComponent(BattleComponentsLookup.BattleEventUnitPersevereGen); } }

    /// <summary>
    /// Duration is stored unchanged. Zero, negative or NaN values are not rejected here.
    /// </summary>
    public void AddBattleEventUnitPersevereGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereGen;
        var component = (Battle.Event.UnitPersevereGenComponent)CreateComponent(index, typeof(Battle.Event.UnitPersevereGenComponent));
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the PersevereGen component with a new one holding the given Duration; the previous
    /// value is not carried over or combined.
    /// </summary>
    public void ReplaceBattleEventUnitPersevereGen(float newDuration) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereGen;
        var component = (Battle.Event.UnitPersevereGenComponent)CreateComponent(index, typeof(Battle.Event.UnitPersevereGenComponent));
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the PersevereGen data component only; its listeners stay registered.
    /// </summary>
    public void RemoveBattleEventUnitPersevereGen() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitPersevereGen);
    }

    /// <summary>
    /// Cast of the PersevereGen listener component, read directly by the removal helper below.
    /// </summary>
    public BattleEventUnitPersevereGenListenerComponent battleEventUnitPersevereGenListener { get { return (BattleEventUnitPersevereGenListenerComponent)GetComponent(BattleComponentsLookup.BattleEventUnitPersevereGenListener); } }
    public bool hasBattleEventUnitPersevereGenListener { get { return HasComponent(BattleComponentsLookup.BattleEventUnitPersevereGenListener); } }

    /// <summary>
    /// Attaches the PersevereGen listener list by reference.
    /// </summary>
    public void AddBattleEventUnitPersevereGenListener(System.Collections.Generic.List<IBattleEventUnitPersevereGenListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereGenListener;
        var component = (BattleEventUnitPersevereGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitPersevereGenListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// New PersevereGen listener component, filled and passed to ReplaceComponent.
    /// </summary>
    public void ReplaceBattleEventUnitPersevereGenListener(System.Collections.Generic.List<IBattleEventUnitPersevereGenListener> newValue) {
        var index = BattleComponentsLookup.BattleEventUnitPersevereGenListener;
        var component = (BattleEventUnitPersevereGenListenerComponent)CreateComponent(index, typeof(BattleEventUnitPersevereGenListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches the PersevereGen listener component along with all listeners.
    /// </summary>
    public void RemoveBattleEventUnitPersevereGenListener() {
        RemoveComponent(BattleComponentsLookup.BattleEventUnitPersevereGenListener);
    }

    /// <summary>
    /// Extends the attached PersevereGen list or starts a new one, always finishing through the
    /// replace method.
    /// </summary>
    public void AddBattleEventUnitPersevereGenListener(IBattleEventUnitPersevereGenListener value) {
        var listeners = hasBattleEventUnitPersevereGenListener
            ? battleEventUnitPersevereGenListener.value
            : new System.Collections.Generic.List<IBattleEventUnitPersevereGenListener>();
        listeners.Add(value);
        ReplaceBattleEventUnitPersevereGenListener(listeners);
    }

    /// <summary>
    /// Same removal rule as the other listeners: first match only, then detach when the list is
    /// empty and the flag is true, otherwise replace.
    /// </summary>
    public void RemoveBattleEventUnitPersevereGenListener(IBattleEventUnitPersevereGenListener value, bool removeComponentWhenEmpty = true) {
        var listeners = battleEventUnitPersevereGenListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveBattleEventUnitPersevereGenListener();
        } else {
            ReplaceBattleEventUnitPersevereGenListener(listeners);
        }
    }

    /// <summary>
    /// PersevereRemove event flag. It is a presence-only component, separate from the PersevereGen
    /// data component.
    /// </summary>
    public bool isBattleEventUnitPersevereRemove {
        get { return HasComponent(BattleComponentsLookup.BattleEventUnitPersevereRemove); }
        set {
            if (value != isBattleEventUnitPersevereRemove) {
                var index = BattleComponentsLookup.BattleEventUnitPersevereRemove;
                if (value) {
                    var componentPool = GetComponentPool(index);
                    // Uses a pooled instance when one exists, otherwise the
                    // battleEventUnitPersevereRemoveComponent field.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitPersevereRemoveComponent;

                    AddComponent(index, component);
                } else {
                    // Setting false removes the component at the PersevereRemove index. It runs
                    // only when the flag was true, because of the change check above.
                    RemoveComponent(index);
                }
            }
        }
    }
}
