public sealed partial class WorldEntity : Entitas.Entity, IIdEntity {

    /// <summary>
    /// Reads the component at index 235 and casts it. The slot must be occupied, so test
    /// hasWorldSocialPlayerInfoUpdateTime first; Entitas throws rather than returning null when the
    /// entity lacks the component.
    /// </summary>
    public World.Social.PlayerInfoUpdateTimeComponent worldSocialPlayerInfoUpdateTime { get { return (World.Social.PlayerInfoUpdateTimeComponent)GetComponent(235); } }
    public bool hasWorldSocialPlayerInfoUpdateTime { get { return HasComponent(235); } }

    /// <summary>
    /// Builds the component with CreateComponent, which reuses a pooled instance for index 235 when
    /// one is free, sets its double, then attaches it. Entitas rejects AddComponent on an entity
    /// that already holds index 235, so use the Replace variant when the component may already be
    /// there.
    /// </summary>
    public void AddWorldSocialPlayerInfoUpdateTime(double newValue) {
        var index = 235;
        var component = (World.Social.PlayerInfoUpdateTimeComponent)CreateComponent(index, typeof(World.Social.PlayerInfoUpdateTimeComponent));
        // The value is written before AddComponent because the add event fires inside that call,
        // and any observer reading the component at that moment must see the new value.
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 235 is already filled: ReplaceComponent attaches the new
    /// instance, or swaps it in and returns the old one to the pool. A fresh instance is built on
    /// every call instead of editing the old one, so observers get the replaced event with a
    /// distinct object.
    /// </summary>
    public void ReplaceWorldSocialPlayerInfoUpdateTime(double newValue) {
        var index = 235;
        var component = (World.Social.PlayerInfoUpdateTimeComponent)CreateComponent(index, typeof(World.Social.PlayerInfoUpdateTimeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Detaches index 235. Entitas throws if the entity does not have it, so guard with
    /// hasWorldSocialPlayerInfoUpdateTime when that is not certain.
    /// </summary>
    public void RemoveWorldSocialPlayerInfoUpdateTime() {
        RemoveComponent(235);
    }

    /// <summary>
    /// Index 237 holds a string. Nothing here checks it, so null or empty strings are stored as
    /// given.
    /// </summary>
    public World.StoryBook.IDComponent worldStoryBookID { get { return (World.StoryBook.IDComponent)GetComponent(237); } }
    public bool hasWorldStoryBookID { get { return HasComponent(237); } }

    /// <summary>
    /// Example: on an entity without 237, AddWorldStoryBookID(id) attaches the component, and a
    /// second call fails. ReplaceWorldStoryBookID(id) would succeed in both cases.
    /// </summary>
    public void AddWorldStoryBookID(string newValue) {
        var index = 237;
        var component = (World.StoryBook.IDComponent)CreateComponent(index, typeof(World.StoryBook.IDComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldStoryBookID(string newValue) {
        var index = 237;
        var component = (World.StoryBook.IDComponent)CreateComponent(index, typeof(World.StoryBook.IDComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldStoryBookID() {
        RemoveComponent(237);
    }

    /// <summary>
    /// Int value at index 238. Nothing limits its range, so zero or negative numbers are stored
    /// unchanged.
    /// </summary>
    public World.StoryBook.StartValComponent worldStoryBookStartVal { get { return (World.StoryBook.StartValComponent)GetComponent(238); } }
    public bool hasWorldStoryBookStartVal { get { return HasComponent(238); } }

    public void AddWorldStoryBookStartVal(int newValue) {
        var index = 238;
        var component = (World.StoryBook.StartValComponent)CreateComponent(index, typeof(World.StoryBook.StartValComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldStoryBookStartVal(int newValue) {
        var index = 238;
        var component = (World.StoryBook.StartValComponent)CreateComponent(index, typeof(World.StoryBook.StartValComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldStoryBookStartVal() {
        RemoveComponent(238);
    }

    /// <summary>
    /// Index 239 holds a GameEnums.StoryBookState. Any value of that type is stored without
    /// validation, including one cast from an undefined integer.
    /// </summary>
    public World.StoryBook.StateComponent worldStoryBookState { get { return (World.StoryBook.StateComponent)GetComponent(239); } }
    public bool hasWorldStoryBookState { get { return HasComponent(239); } }

    public void AddWorldStoryBookState(GameEnums.StoryBookState newValue) {
        var index = 239;
        var component = (World.StoryBook.StateComponent)CreateComponent(index, typeof(World.StoryBook.StateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the state raises a replaced event on the entity. The IWorldStoryBookStateListener
    /// list at index 461 is kept on the same entity, but this method does not call those listeners
    /// itself.
    /// </summary>
    public void ReplaceWorldStoryBookState(GameEnums.StoryBookState newValue) {
        var index = 239;
        var component = (World.StoryBook.StateComponent)CreateComponent(index, typeof(World.StoryBook.StateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldStoryBookState() {
        RemoveComponent(239);
    }

    /// <summary>
    /// The state listeners live at index 461, separate from the state at 239. Both numbers are
    /// fixed for their component types, and every accessor for a type must use the same one.
    /// </summary>
    public WorldStoryBookStateListenerComponent worldStoryBookStateListener { get { return (WorldStoryBookStateListenerComponent)GetComponent(461); } }
    public bool hasWorldStoryBookStateListener { get { return HasComponent(461); } }

    /// <summary>
    /// The component stores the caller's list object itself, not a copy, so later edits the caller
    /// makes to that list are visible through worldStoryBookStateListener.
    /// </summary>
    public void AddWorldStoryBookStateListener(System.Collections.Generic.List<IWorldStoryBookStateListener> newValue) {
        var index = 461;
        var component = (WorldStoryBookStateListenerComponent)CreateComponent(index, typeof(WorldStoryBookStateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldStoryBookStateListener(System.Collections.Generic.List<IWorldStoryBookStateListener> newValue) {
        var index = 461;
        var component = (WorldStoryBookStateListenerComponent)CreateComponent(index, typeof(WorldStoryBookStateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldStoryBookStateListener() {
        RemoveComponent(461);
    }

    /// <summary>
    /// Appends one listener. It reuses the attached list when index 461 is present and starts a new
    /// list otherwise. Replace is used rather than Add because it attaches the component when it is
    /// absent and swaps it when present, so a single call covers both cases.
    /// </summary>
    public void AddWorldStoryBookStateListener(IWorldStoryBookStateListener value) {
        var listeners = hasWorldStoryBookStateListener
            ? worldStoryBookStateListener.value
            : new System.Collections.Generic.List<IWorldStoryBookStateListener>();
        // List.Add accepts duplicates and null. Registering the same listener twice leaves two
        // entries, and each removal takes out only one of them.
        listeners.Add(value);
        // The list has already been changed in place; this step republishes it as a new component
        // instance so the entity signals a change. Example: with [a] attached, adding b leaves one
        // component whose value is [a, b].
        ReplaceWorldStoryBookStateListener(listeners);
    }

    /// <summary>
    /// Requires the listener component to be attached: the first line reads
    /// worldStoryBookStateListener with no has-check, so calling this on an entity without index
    /// 461 fails.
    /// </summary>
    public void RemoveWorldStoryBookStateListener(IWorldStoryBookStateListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldStoryBookStateListener.value;
        // List.Remove drops only the first matching entry and changes nothing if the listener is
        // not in the list. Even in that case the component is still replaced or removed below.
        listeners.Remove(value);
        // Example: with list [a], removing a under the default true makes the count 0, so index
        // 461 is detached. Passing false keeps an empty list attached through the else branch.
        // With [a, a], one removal leaves [a] and the component stays.
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldStoryBookStateListener();
        } else {
            ReplaceWorldStoryBookStateListener(listeners);
        }
    }

    /// <summary>
    /// A flag component with no data: its presence at index 240 is the whole state, and the getter
    /// only asks HasComponent.
    /// </summary>
    public bool isWorldTestPowerLimitOff {
        get { return HasComponent(240); }
        set {
            // Comparing with the current state first turns redundant sets into no-ops. Setting
            // true twice, or false on an entity without the flag, would otherwise call
            // AddComponent on an occupied index or RemoveComponent on an empty one, and Entitas
            // rejects both.
            if (value != isWorldTestPowerLimitOff) {
                var index = 240;
                if (value) {
                    // The pool for index 240 is a stack of detached instances. A pooled one is
                    // reused when available; otherwise the instance held in
                    // worldTestPowerLimitOffComponent is attached. Because the component carries
                    // no fields, any instance gives the same result.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : worldTestPowerLimitOffComponent;

                    AddComponent(index, component);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Stats at indices 241 to 248 all store CodeStage.AntiCheat ObscuredFloat values, and each has
    /// a listener list at an index from 462 to 469. The pairs do not line up in order: ADAmp at 241
    /// pairs with 462, but AD at 242 pairs with 468.
    /// </summary>
    public World.UIStat.ADAmpComponent worldUIStatADAmp { get { return (World.UIStat.ADAmpComponent)GetComponent(241); } }
    public bool hasWorldUIStatADAmp { get { return HasComponent(241); } }

    /// <summary>
    /// The ObscuredFloat is assigned to the component as received; no conversion to or from a plain
    /// float happens here.
    /// </summary>
    public void AddWorldUIStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 241;
        var component = (World.UIStat.ADAmpComponent)CreateComponent(index, typeof(World.UIStat.ADAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 241;
        var component = (World.UIStat.ADAmpComponent)CreateComponent(index, typeof(World.UIStat.ADAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADAmp() {
        RemoveComponent(241);
    }

    /// <summary>
    /// Casts the ADAmp listener component at index 462. As with every getter here, the slot must be
    /// occupied, so check hasWorldUIStatADAmpListener first.
    /// </summary>
    public WorldUIStatADAmpListenerComponent worldUIStatADAmpListener { get { return (WorldUIStatADAmpListenerComponent)GetComponent(462); } }
    public bool hasWorldUIStatADAmpListener { get { return HasComponent(462); } }

    /// <summary>
    /// Attaches the caller's list directly. Pass an empty list rather than null if the
    /// single-listener helpers below will be used, since they call Add and Remove on this list.
    /// </summary>
    public void AddWorldUIStatADAmpListener(System.Collections.Generic.List<IWorldUIStatADAmpListener> newValue) {
        var index = 462;
        var component = (WorldUIStatADAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatADAmpListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADAmpListener(System.Collections.Generic.List<IWorldUIStatADAmpListener> newValue) {
        var index = 462;
        var component = (WorldUIStatADAmpListenerComponent)CreateComponent(index, typeof(WorldUIStatADAmpListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADAmpListener() {
        RemoveComponent(462);
    }

    /// <summary>
    /// Same append-then-replace flow as the story book listeners. The ADAmp value at 241 need not
    /// exist for listeners to be registered at 462.
    /// </summary>
    public void AddWorldUIStatADAmpListener(IWorldUIStatADAmpListener value) {
        var listeners = hasWorldUIStatADAmpListener
            ? worldUIStatADAmpListener.value
            : new System.Collections.Generic.List<IWorldUIStatADAmpListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADAmpListener(listeners);
    }

    /// <summary>
    /// Reading worldUIStatADAmpListener assumes index 462 is occupied. When the last entry goes and
    /// removeComponentWhenEmpty is true, the whole component is detached instead of keeping an
    /// empty list.
    /// </summary>
    public void RemoveWorldUIStatADAmpListener(IWorldUIStatADAmpListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADAmpListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADAmpListener();
        } else {
            ReplaceWorldUIStatADAmpListener(listeners);
        }
    }

    /// <summary>
    /// The AD value sits at index 242, between ADAmp and ADDef, while its listener list is much
    /// further along at 468.
    /// </summary>
    public World.UIStat.ADComponent worldUIStatAD { get { return (World.UIStat.ADComponent)GetComponent(242); } }
    public bool hasWorldUIStatAD { get { return HasComponent(242); } }

    public void AddWorldUIStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 242;
        var component = (World.UIStat.ADComponent)CreateComponent(index, typeof(World.UIStat.ADComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each replace builds a new ADComponent instance even if the float is unchanged, so a replaced
    /// event fires for every call, including one with the same number.
    /// </summary>
    public void ReplaceWorldUIStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 242;
        var component = (World.UIStat.ADComponent)CreateComponent(index, typeof(World.UIStat.ADComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatAD() {
        RemoveComponent(242);
    }

    /// <summary>
    /// The ADDef value is stored at index 243.
    /// </summary>
    public World.UIStat.ADDefComponent worldUIStatADDef { get { return (World.UIStat.ADDefComponent)GetComponent(243); } }
    public bool hasWorldUIStatADDef { get { return HasComponent(243); } }

    public void AddWorldUIStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 243;
        var component = (World.UIStat.ADDefComponent)CreateComponent(index, typeof(World.UIStat.ADDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 243;
        var component = (World.UIStat.ADDefComponent)CreateComponent(index, typeof(World.UIStat.ADDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDef() {
        RemoveComponent(243);
    }

    /// <summary>
    /// The ADDef listener list is at index 463, one of the pairs that happen to match the value
    /// order.
    /// </summary>
    public WorldUIStatADDefListenerComponent worldUIStatADDefListener { get { return (WorldUIStatADDefListenerComponent)GetComponent(463); } }
    public bool hasWorldUIStatADDefListener { get { return HasComponent(463); } }

    public void AddWorldUIStatADDefListener(System.Collections.Generic.List<IWorldUIStatADDefListener> newValue) {
        var index = 463;
        var component = (WorldUIStatADDefListenerComponent)CreateComponent(index, typeof(WorldUIStatADDefListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADDefListener(System.Collections.Generic.List<IWorldUIStatADDefListener> newValue) {
        var index = 463;
        var component = (WorldUIStatADDefListenerComponent)CreateComponent(index, typeof(WorldUIStatADDefListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDefListener() {
        RemoveComponent(463);
    }

    /// <summary>
    /// When no list exists yet, a new one is created here; the first registration therefore adds
    /// index 463 through the replace path.
    /// </summary>
    public void AddWorldUIStatADDefListener(IWorldUIStatADDefListener value) {
        var listeners = hasWorldUIStatADDefListener
            ? worldUIStatADDefListener.value
            : new System.Collections.Generic.List<IWorldUIStatADDefListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADDefListener(listeners);
    }

    /// <summary>
    /// Example: with [x, y] attached, removing y leaves [x] and replaces the component; then
    /// removing x with removeComponentWhenEmpty false leaves an empty list still attached at 463.
    /// </summary>
    public void RemoveWorldUIStatADDefListener(IWorldUIStatADDefListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADDefListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADDefListener();
        } else {
            ReplaceWorldUIStatADDefListener(listeners);
        }
    }

    /// <summary>
    /// The ADDmgReduce value is stored at index 244 as an ObscuredFloat.
    /// </summary>
    public World.UIStat.ADDmgReduceComponent worldUIStatADDmgReduce { get { return (World.UIStat.ADDmgReduceComponent)GetComponent(244); } }
    public bool hasWorldUIStatADDmgReduce { get { return HasComponent(244); } }

    public void AddWorldUIStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 244;
        var component = (World.UIStat.ADDmgReduceComponent)CreateComponent(index, typeof(World.UIStat.ADDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Safe to call whether or not 244 is present; Add on an occupied slot is the failing case, not
    /// Replace.
    /// </summary>
    public void ReplaceWorldUIStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 244;
        var component = (World.UIStat.ADDmgReduceComponent)CreateComponent(index, typeof(World.UIStat.ADDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDmgReduce() {
        RemoveComponent(244);
    }

    /// <summary>
    /// The ADDmgReduce listener list is at index 464.
    /// </summary>
    public WorldUIStatADDmgReduceListenerComponent worldUIStatADDmgReduceListener { get { return (WorldUIStatADDmgReduceListenerComponent)GetComponent(464); } }
    public bool hasWorldUIStatADDmgReduceListener { get { return HasComponent(464); } }

    public void AddWorldUIStatADDmgReduceListener(System.Collections.Generic.List<IWorldUIStatADDmgReduceListener> newValue) {
        var index = 464;
        var component = (WorldUIStatADDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatADDmgReduceListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADDmgReduceListener(System.Collections.Generic.List<IWorldUIStatADDmgReduceListener> newValue) {
        var index = 464;
        var component = (WorldUIStatADDmgReduceListenerComponent)CreateComponent(index, typeof(WorldUIStatADDmgReduceListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDmgReduceListener() {
        RemoveComponent(464);
    }

    public void AddWorldUIStatADDmgReduceListener(IWorldUIStatADDmgReduceListener value) {
        var listeners = hasWorldUIStatADDmgReduceListener
            ? worldUIStatADDmgReduceListener.value
            : new System.Collections.Generic.List<IWorldUIStatADDmgReduceListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADDmgReduceListener(listeners);
    }

    /// <summary>
    /// A listener that was never registered still leads to a replace of index 464 with the
    /// unchanged list, because the count check runs whatever Remove returned.
    /// </summary>
    public void RemoveWorldUIStatADDmgReduceListener(IWorldUIStatADDmgReduceListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADDmgReduceListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADDmgReduceListener();
        } else {
            ReplaceWorldUIStatADDmgReduceListener(listeners);
        }
    }

    /// <summary>
    /// The ADDod value is stored at index 245.
    /// </summary>
    public World.UIStat.ADDodComponent worldUIStatADDod { get { return (World.UIStat.ADDodComponent)GetComponent(245); } }
    public bool hasWorldUIStatADDod { get { return HasComponent(245); } }

    public void AddWorldUIStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 245;
        var component = (World.UIStat.ADDodComponent)CreateComponent(index, typeof(World.UIStat.ADDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replace swaps in a new ADDodComponent, and the detached one goes back to the pool for index
    /// 245 where a later CreateComponent can reuse it.
    /// </summary>
    public void ReplaceWorldUIStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 245;
        var component = (World.UIStat.ADDodComponent)CreateComponent(index, typeof(World.UIStat.ADDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDod() {
        RemoveComponent(245);
    }

    /// <summary>
    /// The ADDod listener list is at index 465.
    /// </summary>
    public WorldUIStatADDodListenerComponent worldUIStatADDodListener { get { return (WorldUIStatADDodListenerComponent)GetComponent(465); } }
    public bool hasWorldUIStatADDodListener { get { return HasComponent(465); } }

    public void AddWorldUIStatADDodListener(System.Collections.Generic.List<IWorldUIStatADDodListener> newValue) {
        var index = 465;
        var component = (WorldUIStatADDodListenerComponent)CreateComponent(index, typeof(WorldUIStatADDodListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADDodListener(System.Collections.Generic.List<IWorldUIStatADDodListener> newValue) {
        var index = 465;
        var component = (WorldUIStatADDodListenerComponent)CreateComponent(index, typeof(WorldUIStatADDodListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADDodListener() {
        RemoveComponent(465);
    }

    /// <summary>
    /// Adding before any list exists and adding to an existing list both end in exactly one
    /// component at 465; only the list contents differ.
    /// </summary>
    public void AddWorldUIStatADDodListener(IWorldUIStatADDodListener value) {
        var listeners = hasWorldUIStatADDodListener
            ? worldUIStatADDodListener.value
            : new System.Collections.Generic.List<IWorldUIStatADDodListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADDodListener(listeners);
    }

    /// <summary>
    /// Passing removeComponentWhenEmpty false keeps the component even at zero entries, so
    /// hasWorldUIStatADDodListener stays true afterward.
    /// </summary>
    public void RemoveWorldUIStatADDodListener(IWorldUIStatADDodListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADDodListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADDodListener();
        } else {
            ReplaceWorldUIStatADDodListener(listeners);
        }
    }

    /// <summary>
    /// The ADHit value is stored at index 246.
    /// </summary>
    public World.UIStat.ADHitComponent worldUIStatADHit { get { return (World.UIStat.ADHitComponent)GetComponent(246); } }
    public bool hasWorldUIStatADHit { get { return HasComponent(246); } }

    public void AddWorldUIStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 246;
        var component = (World.UIStat.ADHitComponent)CreateComponent(index, typeof(World.UIStat.ADHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 246;
        var component = (World.UIStat.ADHitComponent)CreateComponent(index, typeof(World.UIStat.ADHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADHit() {
        RemoveComponent(246);
    }

    /// <summary>
    /// The ADHit listener list is at index 466.
    /// </summary>
    public WorldUIStatADHitListenerComponent worldUIStatADHitListener { get { return (WorldUIStatADHitListenerComponent)GetComponent(466); } }
    public bool hasWorldUIStatADHitListener { get { return HasComponent(466); } }

    public void AddWorldUIStatADHitListener(System.Collections.Generic.List<IWorldUIStatADHitListener> newValue) {
        var index = 466;
        var component = (WorldUIStatADHitListenerComponent)CreateComponent(index, typeof(WorldUIStatADHitListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADHitListener(System.Collections.Generic.List<IWorldUIStatADHitListener> newValue) {
        var index = 466;
        var component = (WorldUIStatADHitListenerComponent)CreateComponent(index, typeof(WorldUIStatADHitListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADHitListener() {
        RemoveComponent(466);
    }

    /// <summary>
    /// The listener is appended at the end of the list, so entries keep the order in which they
    /// were registered.
    /// </summary>
    public void AddWorldUIStatADHitListener(IWorldUIStatADHitListener value) {
        var listeners = hasWorldUIStatADHitListener
            ? worldUIStatADHitListener.value
            : new System.Collections.Generic.List<IWorldUIStatADHitListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADHitListener(listeners);
    }

    /// <summary>
    /// Removal keeps the remaining entries in order, because List.Remove only shifts later items
    /// down.
    /// </summary>
    public void RemoveWorldUIStatADHitListener(IWorldUIStatADHitListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADHitListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADHitListener();
        } else {
            ReplaceWorldUIStatADHitListener(listeners);
        }
    }

    /// <summary>
    /// The ADIgnoreDef value is at index 247, while its listener list is at 467; the two numbers
    /// are easy to confuse but address different slots.
    /// </summary>
    public World.UIStat.ADIgnoreDefComponent worldUIStatADIgnoreDef { get { return (World.UIStat.ADIgnoreDefComponent)GetComponent(247); } }
    public bool hasWorldUIStatADIgnoreDef { get { return HasComponent(247); } }

    public void AddWorldUIStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 247;
        var component = (World.UIStat.ADIgnoreDefComponent)CreateComponent(index, typeof(World.UIStat.ADIgnoreDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 247;
        var component = (World.UIStat.ADIgnoreDefComponent)CreateComponent(index, typeof(World.UIStat.ADIgnoreDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADIgnoreDef() {
        RemoveComponent(247);
    }

    /// <summary>
    /// The ADIgnoreDef listener list is at index 467.
    /// </summary>
    public WorldUIStatADIgnoreDefListenerComponent worldUIStatADIgnoreDefListener { get { return (WorldUIStatADIgnoreDefListenerComponent)GetComponent(467); } }
    public bool hasWorldUIStatADIgnoreDefListener { get { return HasComponent(467); } }

    public void AddWorldUIStatADIgnoreDefListener(System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener> newValue) {
        var index = 467;
        var component = (WorldUIStatADIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatADIgnoreDefListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADIgnoreDefListener(System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener> newValue) {
        var index = 467;
        var component = (WorldUIStatADIgnoreDefListenerComponent)CreateComponent(index, typeof(WorldUIStatADIgnoreDefListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADIgnoreDefListener() {
        RemoveComponent(467);
    }

    /// <summary>
    /// Registering through this helper mutates any list that was passed earlier to
    /// AddWorldUIStatADIgnoreDefListener(List), because the same list object is reused.
    /// </summary>
    public void AddWorldUIStatADIgnoreDefListener(IWorldUIStatADIgnoreDefListener value) {
        var listeners = hasWorldUIStatADIgnoreDefListener
            ? worldUIStatADIgnoreDefListener.value
            : new System.Collections.Generic.List<IWorldUIStatADIgnoreDefListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADIgnoreDefListener(listeners);
    }

    public void RemoveWorldUIStatADIgnoreDefListener(IWorldUIStatADIgnoreDefListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADIgnoreDefListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADIgnoreDefListener();
        } else {
            ReplaceWorldUIStatADIgnoreDefListener(listeners);
        }
    }

    /// <summary>
    /// The listener list for the plain AD value at 242 is stored at 468, after ADIgnoreDef, not
    /// next to ADAmp.
    /// </summary>
    public WorldUIStatADListenerComponent worldUIStatADListener { get { return (WorldUIStatADListenerComponent)GetComponent(468); } }
    public bool hasWorldUIStatADListener { get { return HasComponent(468); } }

    public void AddWorldUIStatADListener(System.Collections.Generic.List<IWorldUIStatADListener> newValue) {
        var index = 468;
        var component = (WorldUIStatADListenerComponent)CreateComponent(index, typeof(WorldUIStatADListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldUIStatADListener(System.Collections.Generic.List<IWorldUIStatADListener> newValue) {
        var index = 468;
        var component = (WorldUIStatADListenerComponent)CreateComponent(index, typeof(WorldUIStatADListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADListener() {
        RemoveComponent(468);
    }

    /// <summary>
    /// A new list is created only when index 468 is absent. Otherwise the attached list is extended
    /// in place and republished.
    /// </summary>
    public void AddWorldUIStatADListener(IWorldUIStatADListener value) {
        var listeners = hasWorldUIStatADListener
            ? worldUIStatADListener.value
            : new System.Collections.Generic.List<IWorldUIStatADListener>();
        listeners.Add(value);
        ReplaceWorldUIStatADListener(listeners);
    }

    /// <summary>
    /// Requires index 468 to be present. An empty list causes detachment only when
    /// removeComponentWhenEmpty is true, which is the default.
    /// </summary>
    public void RemoveWorldUIStatADListener(IWorldUIStatADListener value, bool removeComponentWhenEmpty = true) {
        var listeners = worldUIStatADListener.value;
        listeners.Remove(value);
        if (removeComponentWhenEmpty && listeners.Count == 0) {
            RemoveWorldUIStatADListener();
        } else {
            ReplaceWorldUIStatADListener(listeners);
        }
    }

    /// <summary>
    /// The ADPene value is stored at index 248, the last of the AD stats.
    /// </summary>
    public World.UIStat.ADPeneComponent worldUIStatADPene { get { return (World.UIStat.ADPeneComponent)GetComponent(248); } }
    public bool hasWorldUIStatADPene { get { return HasComponent(248); } }

    public void AddWorldUIStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 248;
        var component = (World.UIStat.ADPeneComponent)CreateComponent(index, typeof(World.UIStat.ADPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call builds a new ADPeneComponent from the pool for 248 and swaps it in, attaching it
    /// if the entity did not have one.
    /// </summary>
    public void ReplaceWorldUIStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 248;
        var component = (World.UIStat.ADPeneComponent)CreateComponent(index, typeof(World.UIStat.ADPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveWorldUIStatADPene() {
        RemoveComponent(248);
    }

    /// <summary>
    /// Casts the ADPene listener component at index 469. Check hasWorldUIStatADPeneListener first,
    /// since the cast assumes the slot is filled.
    /// </summary>
    public WorldUIStatADPeneListenerComponent worldUIStatADPeneListener { get { return (WorldUIStatADPeneListenerComponent)GetComponent(469); } }
    public bool hasWorldUIStatADPeneListener { get { return HasComponent(469); } }
}
