public sealed partial class BattleEntity : Entitas.Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity {

    /// <summary>
    /// Removes one stun listener from the list in the stun-listener component. By default it drops
    /// the whole component once the list is empty. With removeComponentWhenEmpty false, an empty
    /// list stays attached. The component must already be present, because its value is read
    /// without a has-check.
    /// </summary>
    public void RemoveBattleEventUnitStunListener(IBattleEventUnitStunListener value, bool removeComponentWhenEmpty = true) {
        var list = battleEventUnitStunListener.value;
        list.Remove(value);
        // List.Remove takes out only the first equal entry. A listener registered twice therefore
        // needs two calls before the count reaches zero and the component is removed.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitStunListener();
        } else {
            // The list was changed in place, so the new component holds the same List instance.
            // Going through ReplaceComponent makes Entitas handle this as a replacement of the
            // component at this index, instead of leaving the changed list in the old component.
            ReplaceBattleEventUnitStunListener(list);
        }
    }
    
    /// <summary>
    /// A flag component with no payload. Whether index 188 is present is the whole state, so the
    /// getter is a has-check and the setter adds or removes the component.
    /// </summary>
    public bool isBattleEventUnitTaunt {
        get { return HasComponent(188); }
        set {
            // Checking the current state first makes repeated sets harmless. Without this check,
            // setting true twice would call AddComponent on an index already present, which
            // Entitas rejects with an exception.
            if (value != isBattleEventUnitTaunt) {
                var index = 188;
                if (value) {
                    // Gets the pool Entitas keeps for index 188, so a flag instance released by an
                    // earlier removal can be reused instead of allocated.
                    var componentPool = GetComponentPool(index);
                    // Pops a pooled instance when one exists. Otherwise it attaches the
                    // battleEventUnitTauntComponent instance, so this setter never constructs a
                    // new object itself.
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleEventUnitTauntComponent;

                    AddComponent(index, component);
                } else {
                    // Only runs when the flag was set, so RemoveComponent is never asked to remove
                    // an absent index from here.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The list of taunt listeners at index 621. Reading it while the component is absent fails,
    /// which is why the single-listener add checks hasBattleEventUnitTauntListener first.
    /// </summary>
    public BattleEventUnitTauntListenerComponent battleEventUnitTauntListener { get { return (BattleEventUnitTauntListenerComponent)GetComponent(621); } }
    public bool hasBattleEventUnitTauntListener { get { return HasComponent(621); } }

    /// <summary>
    /// Attaches a caller-supplied list as a new component. The list reference is stored as is, so
    /// later changes the caller makes to that list are visible through this component. Entitas
    /// rejects Add when index 621 is already present.
    /// </summary>
    public void AddBattleEventUnitTauntListener(System.Collections.Generic.List<IBattleEventUnitTauntListener> newValue) {
        var index = 621;
        // CreateComponent may return a recycled instance from this index's pool, so value is
        // always assigned before the component is attached.
        var component = (BattleEventUnitTauntListenerComponent)CreateComponent(index, typeof(BattleEventUnitTauntListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not index 621 is present. Entitas adds the component when it is missing and
    /// swaps it in otherwise, which is what the single-listener helpers below depend on.
    /// </summary>
    public void ReplaceBattleEventUnitTauntListener(System.Collections.Generic.List<IBattleEventUnitTauntListener> newValue) {
        var index = 621;
        var component = (BattleEventUnitTauntListenerComponent)CreateComponent(index, typeof(BattleEventUnitTauntListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Drops the whole listener list at once, unlike the overload further down that removes a
    /// single listener.
    /// </summary>
    public void RemoveBattleEventUnitTauntListener() {
        RemoveComponent(621);
    }

    /// <summary>
    /// Appends one listener and creates the list on first use. Example: with no component, a
    /// one-element list is made and Replace adds index 621. A second call finds the component,
    /// appends to that same list (count 2) and replaces with it.
    /// </summary>
    public void AddBattleEventUnitTauntListener(IBattleEventUnitTauntListener value) {
        // Duplicates are not filtered. Registering the same listener twice leaves two entries, and
        // the list order is registration order.
        var list = hasBattleEventUnitTauntListener ? battleEventUnitTauntListener.value : new System.Collections.Generic.List<IBattleEventUnitTauntListener>();
        list.Add(value);
        // Uses Replace instead of Add because every call after the first finds the component
        // already attached.
        ReplaceBattleEventUnitTauntListener(list);
    }

    /// <summary>
    /// Removes one taunt listener, with the same rules as the stun version above. Example: from [a,
    /// b], removing a leaves [b] and replaces the component. Removing b then leaves count 0, and
    /// with the default true the component at 621 is removed, so hasBattleEventUnitTauntListener
    /// becomes false.
    /// </summary>
    public void RemoveBattleEventUnitTauntListener(IBattleEventUnitTauntListener value, bool removeComponentWhenEmpty = true) {
        // Requires the listener component to be present. There is no has-check before value is
        // read.
        var list = battleEventUnitTauntListener.value;
        list.Remove(value);
        // Removing a listener that was never registered leaves the count unchanged. The component
        // is still removed here if the list was already empty and the flag is true.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleEventUnitTauntListener();
        } else {
            // Reached when entries remain, or when the list is empty but removeComponentWhenEmpty
            // is false. In the second case the component stays with a zero-length list, and a
            // later single add appends to that same list.
            ReplaceBattleEventUnitTauntListener(list);
        }
    }

    /// <summary>
    /// Facing direction stored as a GameEnums.DirX at index 189. It pairs with the listener
    /// component at 622, which follows the same add, replace and remove pattern as the taunt
    /// listeners.
    /// </summary>
    public Battle.FaceDirComponent battleFaceDir { get { return (Battle.FaceDirComponent)GetComponent(189); } }
    public bool hasBattleFaceDir { get { return HasComponent(189); } }

    /// <summary>
    /// Fails if a facing direction is already set. ReplaceBattleFaceDir is the call that works in
    /// both states.
    /// </summary>
    public void AddBattleFaceDir(GameEnums.DirX newValue) {
        var index = 189;
        var component = (Battle.FaceDirComponent)CreateComponent(index, typeof(Battle.FaceDirComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Writes the new direction into a possibly pooled instance and swaps that in, instead of
    /// editing the current component's Value. The change therefore goes through Entitas' replace
    /// path, as every other setter here does.
    /// </summary>
    public void ReplaceBattleFaceDir(GameEnums.DirX newValue) {
        var index = 189;
        var component = (Battle.FaceDirComponent)CreateComponent(index, typeof(Battle.FaceDirComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// After removal, battleFaceDir can't be read until AddBattleFaceDir or ReplaceBattleFaceDir is
    /// called again.
    /// </summary>
    public void RemoveBattleFaceDir() {
        RemoveComponent(189);
    }

    /// <summary>
    /// Listener list for facing-direction changes at index 622. The helpers below follow the
    /// taunt-listener rules: the list is created on the first single add, removal takes the first
    /// match, and the component can be dropped when the list empties.
    /// </summary>
    public BattleFaceDirListenerComponent battleFaceDirListener { get { return (BattleFaceDirListenerComponent)GetComponent(622); } }
    public bool hasBattleFaceDirListener { get { return HasComponent(622); } }

    /// <summary>
    /// Stores the given list by reference. This only succeeds while index 622 is empty.
    /// </summary>
    public void AddBattleFaceDirListener(System.Collections.Generic.List<IBattleFaceDirListener> newValue) {
        var index = 622;
        var component = (BattleFaceDirListenerComponent)CreateComponent(index, typeof(BattleFaceDirListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole listener list in one step. Unlike the single-listener add, it discards
    /// whatever list was there before instead of appending to it.
    /// </summary>
    public void ReplaceBattleFaceDirListener(System.Collections.Generic.List<IBattleFaceDirListener> newValue) {
        var index = 622;
        var component = (BattleFaceDirListenerComponent)CreateComponent(index, typeof(BattleFaceDirListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFaceDirListener() {
        RemoveComponent(622);
    }

    /// <summary>
    /// Example: the first call with no component creates a one-element list. Each later call
    /// appends to that list and replaces, so listeners stay in the order they registered.
    /// </summary>
    public void AddBattleFaceDirListener(IBattleFaceDirListener value) {
        var list = hasBattleFaceDirListener ? battleFaceDirListener.value : new System.Collections.Generic.List<IBattleFaceDirListener>();
        list.Add(value);
        ReplaceBattleFaceDirListener(list);
    }

    /// <summary>
    /// Needs index 622 present. Removing an unknown listener just replaces the component with the
    /// unchanged list, unless that list is empty and removeComponentWhenEmpty is true, in which
    /// case the component is removed.
    /// </summary>
    public void RemoveBattleFaceDirListener(IBattleFaceDirListener value, bool removeComponentWhenEmpty = true) {
        var list = battleFaceDirListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleFaceDirListener();
        } else {
            ReplaceBattleFaceDirListener(list);
        }
    }

    /// <summary>
    /// Start of the final-stat slots. Each index from 190 through 209 holds one ObscuredFloat
    /// Value, with the same getter, has-check, add, replace and remove; only the index literal and
    /// component type differ between them.
    /// </summary>
    public Battle.FinalStat.ADAmpComponent battleFinalStatADAmp { get { return (Battle.FinalStat.ADAmpComponent)GetComponent(190); } }
    public bool hasBattleFinalStatADAmp { get { return HasComponent(190); } }

    /// <summary>
    /// Takes an ObscuredFloat from the CodeStage anti-cheat library, and a plain float argument
    /// converts implicitly. Like every Add here, it fails if index 190 is already set.
    /// </summary>
    public void AddBattleFinalStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 190;
        var component = (Battle.FinalStat.ADAmpComponent)CreateComponent(index, typeof(Battle.FinalStat.ADAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The index literal must match the one in the getter above. If a different stat's component
    /// were written into slot 190, the cast in battleFinalStatADAmp would throw.
    /// </summary>
    public void ReplaceBattleFinalStatADAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 190;
        var component = (Battle.FinalStat.ADAmpComponent)CreateComponent(index, typeof(Battle.FinalStat.ADAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removal empties slot 190. Reading battleFinalStatADAmp afterwards fails until a new value is
    /// added.
    /// </summary>
    public void RemoveBattleFinalStatADAmp() {
        RemoveComponent(190);
    }

    /// <summary>
    /// The base AD value sits at 191, separate from ADAmp at 190. Each can be set, replaced or
    /// removed without touching the other.
    /// </summary>
    public Battle.FinalStat.ADComponent battleFinalStatAD { get { return (Battle.FinalStat.ADComponent)GetComponent(191); } }
    public bool hasBattleFinalStatAD { get { return HasComponent(191); } }

    public void AddBattleFinalStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 191;
        var component = (Battle.FinalStat.ADComponent)CreateComponent(index, typeof(Battle.FinalStat.ADComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: on an entity without index 191, ReplaceBattleFinalStatAD(10f) adds the component. A
    /// later call with 12f swaps in an instance holding 12, and hasBattleFinalStatAD stays true
    /// throughout.
    /// </summary>
    public void ReplaceBattleFinalStatAD(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 191;
        var component = (Battle.FinalStat.ADComponent)CreateComponent(index, typeof(Battle.FinalStat.ADComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAD() {
        RemoveComponent(191);
    }

    /// <summary>
    /// The getter casts whatever sits at 192 to ADDefComponent, so only that component type may be
    /// stored at this index.
    /// </summary>
    public Battle.FinalStat.ADDefComponent battleFinalStatADDef { get { return (Battle.FinalStat.ADDefComponent)GetComponent(192); } }
    public bool hasBattleFinalStatADDef { get { return HasComponent(192); } }

    public void AddBattleFinalStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 192;
        var component = (Battle.FinalStat.ADDefComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// CreateComponent may return a recycled instance that still holds an old Value. Assigning
    /// Value before ReplaceComponent keeps that old value from appearing on this entity.
    /// </summary>
    public void ReplaceBattleFinalStatADDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 192;
        var component = (Battle.FinalStat.ADDefComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADDef() {
        RemoveComponent(192);
    }

    /// <summary>
    /// ADDmgReduce at 193 is independent of ADDef at 192. Having one slot filled says nothing about
    /// whether the other is.
    /// </summary>
    public Battle.FinalStat.ADDmgReduceComponent battleFinalStatADDmgReduce { get { return (Battle.FinalStat.ADDmgReduceComponent)GetComponent(193); } }
    public bool hasBattleFinalStatADDmgReduce { get { return HasComponent(193); } }

    public void AddBattleFinalStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 193;
        var component = (Battle.FinalStat.ADDmgReduceComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 193;
        var component = (Battle.FinalStat.ADDmgReduceComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADDmgReduce() {
        RemoveComponent(193);
    }

    /// <summary>
    /// ADDod at 194 uses the same contract. Check hasBattleFinalStatADDod before reading, since a
    /// missing slot fails on access.
    /// </summary>
    public Battle.FinalStat.ADDodComponent battleFinalStatADDod { get { return (Battle.FinalStat.ADDodComponent)GetComponent(194); } }
    public bool hasBattleFinalStatADDod { get { return HasComponent(194); } }

    public void AddBattleFinalStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 194;
        var component = (Battle.FinalStat.ADDodComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 194;
        var component = (Battle.FinalStat.ADDodComponent)CreateComponent(index, typeof(Battle.FinalStat.ADDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADDod() {
        RemoveComponent(194);
    }

    /// <summary>
    /// ADHit at 195. Use Add only for a first value and Replace for updates, or for any case where
    /// the slot may already be filled.
    /// </summary>
    public Battle.FinalStat.ADHitComponent battleFinalStatADHit { get { return (Battle.FinalStat.ADHitComponent)GetComponent(195); } }
    public bool hasBattleFinalStatADHit { get { return HasComponent(195); } }

    public void AddBattleFinalStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 195;
        var component = (Battle.FinalStat.ADHitComponent)CreateComponent(index, typeof(Battle.FinalStat.ADHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 195;
        var component = (Battle.FinalStat.ADHitComponent)CreateComponent(index, typeof(Battle.FinalStat.ADHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADHit() {
        RemoveComponent(195);
    }

    /// <summary>
    /// ADIgnoreDef at 196. Its three mutators all repeat the literal 196, so a renumbering has to
    /// change the getter, the has-check and all three methods together.
    /// </summary>
    public Battle.FinalStat.ADIgnoreDefComponent battleFinalStatADIgnoreDef { get { return (Battle.FinalStat.ADIgnoreDefComponent)GetComponent(196); } }
    public bool hasBattleFinalStatADIgnoreDef { get { return HasComponent(196); } }

    public void AddBattleFinalStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 196;
        var component = (Battle.FinalStat.ADIgnoreDefComponent)CreateComponent(index, typeof(Battle.FinalStat.ADIgnoreDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 196;
        var component = (Battle.FinalStat.ADIgnoreDefComponent)CreateComponent(index, typeof(Battle.FinalStat.ADIgnoreDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADIgnoreDef() {
        RemoveComponent(196);
    }

    /// <summary>
    /// ADPene at 197, the same per-slot contract as the neighbouring stats.
    /// </summary>
    public Battle.FinalStat.ADPeneComponent battleFinalStatADPene { get { return (Battle.FinalStat.ADPeneComponent)GetComponent(197); } }
    public bool hasBattleFinalStatADPene { get { return HasComponent(197); } }

    public void AddBattleFinalStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 197;
        var component = (Battle.FinalStat.ADPeneComponent)CreateComponent(index, typeof(Battle.FinalStat.ADPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 197;
        var component = (Battle.FinalStat.ADPeneComponent)CreateComponent(index, typeof(Battle.FinalStat.ADPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADPene() {
        RemoveComponent(197);
    }

    /// <summary>
    /// ADRes at 198 is the last AD-prefixed slot. The AP block that follows repeats the AD names in
    /// the same order, nine indices higher.
    /// </summary>
    public Battle.FinalStat.ADResComponent battleFinalStatADRes { get { return (Battle.FinalStat.ADResComponent)GetComponent(198); } }
    public bool hasBattleFinalStatADRes { get { return HasComponent(198); } }

    public void AddBattleFinalStatADRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 198;
        var component = (Battle.FinalStat.ADResComponent)CreateComponent(index, typeof(Battle.FinalStat.ADResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatADRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 198;
        var component = (Battle.FinalStat.ADResComponent)CreateComponent(index, typeof(Battle.FinalStat.ADResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatADRes() {
        RemoveComponent(198);
    }

    /// <summary>
    /// APAmp at 199 mirrors ADAmp at 190. Example of the offset: AP at 200 mirrors AD at 191, and
    /// APRes at 207 mirrors ADRes at 198.
    /// </summary>
    public Battle.FinalStat.APAmpComponent battleFinalStatAPAmp { get { return (Battle.FinalStat.APAmpComponent)GetComponent(199); } }
    public bool hasBattleFinalStatAPAmp { get { return HasComponent(199); } }

    public void AddBattleFinalStatAPAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 199;
        var component = (Battle.FinalStat.APAmpComponent)CreateComponent(index, typeof(Battle.FinalStat.APAmpComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPAmp(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 199;
        var component = (Battle.FinalStat.APAmpComponent)CreateComponent(index, typeof(Battle.FinalStat.APAmpComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPAmp() {
        RemoveComponent(199);
    }

    /// <summary>
    /// The base AP value at 200. As with AD, it is stored apart from its Amp slot at 199.
    /// </summary>
    public Battle.FinalStat.APComponent battleFinalStatAP { get { return (Battle.FinalStat.APComponent)GetComponent(200); } }
    public bool hasBattleFinalStatAP { get { return HasComponent(200); } }

    public void AddBattleFinalStatAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 200;
        var component = (Battle.FinalStat.APComponent)CreateComponent(index, typeof(Battle.FinalStat.APComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAP(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 200;
        var component = (Battle.FinalStat.APComponent)CreateComponent(index, typeof(Battle.FinalStat.APComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAP() {
        RemoveComponent(200);
    }

    /// <summary>
    /// APDef at 201, matching ADDef at 192. Only APDefComponent may be stored here, or the getter's
    /// cast throws.
    /// </summary>
    public Battle.FinalStat.APDefComponent battleFinalStatAPDef { get { return (Battle.FinalStat.APDefComponent)GetComponent(201); } }
    public bool hasBattleFinalStatAPDef { get { return HasComponent(201); } }

    public void AddBattleFinalStatAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 201;
        var component = (Battle.FinalStat.APDefComponent)CreateComponent(index, typeof(Battle.FinalStat.APDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 201;
        var component = (Battle.FinalStat.APDefComponent)CreateComponent(index, typeof(Battle.FinalStat.APDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPDef() {
        RemoveComponent(201);
    }

    /// <summary>
    /// APDmgReduce at 202 pairs with ADDmgReduce at 193, and each is added and removed on its own.
    /// </summary>
    public Battle.FinalStat.APDmgReduceComponent battleFinalStatAPDmgReduce { get { return (Battle.FinalStat.APDmgReduceComponent)GetComponent(202); } }
    public bool hasBattleFinalStatAPDmgReduce { get { return HasComponent(202); } }

    public void AddBattleFinalStatAPDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 202;
        var component = (Battle.FinalStat.APDmgReduceComponent)CreateComponent(index, typeof(Battle.FinalStat.APDmgReduceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPDmgReduce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 202;
        var component = (Battle.FinalStat.APDmgReduceComponent)CreateComponent(index, typeof(Battle.FinalStat.APDmgReduceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPDmgReduce() {
        RemoveComponent(202);
    }

    /// <summary>
    /// APDod at 203. Reading it requires the slot to be present, so check hasBattleFinalStatAPDod
    /// first.
    /// </summary>
    public Battle.FinalStat.APDodComponent battleFinalStatAPDod { get { return (Battle.FinalStat.APDodComponent)GetComponent(203); } }
    public bool hasBattleFinalStatAPDod { get { return HasComponent(203); } }

    public void AddBattleFinalStatAPDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 203;
        var component = (Battle.FinalStat.APDodComponent)CreateComponent(index, typeof(Battle.FinalStat.APDodComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPDod(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 203;
        var component = (Battle.FinalStat.APDodComponent)CreateComponent(index, typeof(Battle.FinalStat.APDodComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPDod() {
        RemoveComponent(203);
    }

    /// <summary>
    /// APHit at 204. Add throws on a filled slot, while Replace works whether or not the slot is
    /// filled.
    /// </summary>
    public Battle.FinalStat.APHitComponent battleFinalStatAPHit { get { return (Battle.FinalStat.APHitComponent)GetComponent(204); } }
    public bool hasBattleFinalStatAPHit { get { return HasComponent(204); } }

    public void AddBattleFinalStatAPHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 204;
        var component = (Battle.FinalStat.APHitComponent)CreateComponent(index, typeof(Battle.FinalStat.APHitComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 204;
        var component = (Battle.FinalStat.APHitComponent)CreateComponent(index, typeof(Battle.FinalStat.APHitComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPHit() {
        RemoveComponent(204);
    }

    /// <summary>
    /// APIgnoreDef at 205, mirroring ADIgnoreDef at 196 under the nine-index offset.
    /// </summary>
    public Battle.FinalStat.APIgnoreDefComponent battleFinalStatAPIgnoreDef { get { return (Battle.FinalStat.APIgnoreDefComponent)GetComponent(205); } }
    public bool hasBattleFinalStatAPIgnoreDef { get { return HasComponent(205); } }

    public void AddBattleFinalStatAPIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 205;
        var component = (Battle.FinalStat.APIgnoreDefComponent)CreateComponent(index, typeof(Battle.FinalStat.APIgnoreDefComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPIgnoreDef(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 205;
        var component = (Battle.FinalStat.APIgnoreDefComponent)CreateComponent(index, typeof(Battle.FinalStat.APIgnoreDefComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPIgnoreDef() {
        RemoveComponent(205);
    }

    /// <summary>
    /// APPene at 206, the same contract as ADPene at 197.
    /// </summary>
    public Battle.FinalStat.APPeneComponent battleFinalStatAPPene { get { return (Battle.FinalStat.APPeneComponent)GetComponent(206); } }
    public bool hasBattleFinalStatAPPene { get { return HasComponent(206); } }

    public void AddBattleFinalStatAPPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 206;
        var component = (Battle.FinalStat.APPeneComponent)CreateComponent(index, typeof(Battle.FinalStat.APPeneComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPPene(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 206;
        var component = (Battle.FinalStat.APPeneComponent)CreateComponent(index, typeof(Battle.FinalStat.APPeneComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPPene() {
        RemoveComponent(206);
    }

    /// <summary>
    /// APRes at 207 closes the AP block. The attack-timing slots start at 208.
    /// </summary>
    public Battle.FinalStat.APResComponent battleFinalStatAPRes { get { return (Battle.FinalStat.APResComponent)GetComponent(207); } }
    public bool hasBattleFinalStatAPRes { get { return HasComponent(207); } }

    public void AddBattleFinalStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 207;
        var component = (Battle.FinalStat.APResComponent)CreateComponent(index, typeof(Battle.FinalStat.APResComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAPRes(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 207;
        var component = (Battle.FinalStat.APResComponent)CreateComponent(index, typeof(Battle.FinalStat.APResComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAPRes() {
        RemoveComponent(207);
    }

    /// <summary>
    /// AtkDelay at 208. Same five-member pattern: the getter fails when absent, Add fails when
    /// present, and Replace handles both cases.
    /// </summary>
    public Battle.FinalStat.AtkDelayComponent battleFinalStatAtkDelay { get { return (Battle.FinalStat.AtkDelayComponent)GetComponent(208); } }
    public bool hasBattleFinalStatAtkDelay { get { return HasComponent(208); } }

    public void AddBattleFinalStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 208;
        var component = (Battle.FinalStat.AtkDelayComponent)CreateComponent(index, typeof(Battle.FinalStat.AtkDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAtkDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 208;
        var component = (Battle.FinalStat.AtkDelayComponent)CreateComponent(index, typeof(Battle.FinalStat.AtkDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAtkDelay() {
        RemoveComponent(208);
    }

    /// <summary>
    /// AtkRange at 209 is the last stat here with a full add, replace and remove set.
    /// </summary>
    public Battle.FinalStat.AtkRangeComponent battleFinalStatAtkRange { get { return (Battle.FinalStat.AtkRangeComponent)GetComponent(209); } }
    public bool hasBattleFinalStatAtkRange { get { return HasComponent(209); } }

    public void AddBattleFinalStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 209;
        var component = (Battle.FinalStat.AtkRangeComponent)CreateComponent(index, typeof(Battle.FinalStat.AtkRangeComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleFinalStatAtkRange(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = 209;
        var component = (Battle.FinalStat.AtkRangeComponent)CreateComponent(index, typeof(Battle.FinalStat.AtkRangeComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleFinalStatAtkRange() {
        RemoveComponent(209);
    }

    /// <summary>
    /// Cooltime at 210 shows only the getter and has-check in this part of the class. The getter
    /// still casts whatever is at 210, so call hasBattleFinalStatCooltime before reading it.
    /// </summary>
    public Battle.FinalStat.CooltimeComponent battleFinalStatCooltime { get { return (Battle.FinalStat.CooltimeComponent)GetComponent(210); } }
    public bool hasBattleFinalStatCooltime { get { return HasComponent(210); } }
}
