public partial class BattleEntity
{
    /// <summary>
    /// Shared fallback instance for the jumped flag. The setter below passes it to AddComponent
    /// only when the pool for this index is empty. Every entity set to true in that state receives
    /// this same object, so the flag component must carry no per-entity data. Its presence alone is
    /// the meaning.
    /// </summary>
    static readonly Battle.Unit.JumpedComponent battleUnitJumpedComponent = new Battle.Unit.JumpedComponent();

    /// <summary>
    /// Gets an object from CreateComponent for the jump speed index, writes both Speed and Accel,
    /// and passes it to ReplaceComponent, so both values change in a single replace. To change only
    /// Accel, pass the current Speed unchanged, because both fields are always overwritten.
    /// </summary>
    public void ReplaceBattleUnitJumpSpeed(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSpeed, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newAccel) {
        var index = BattleComponentsLookup.BattleUnitJumpSpeed;
        var component = (Battle.Unit.JumpSpeedComponent)CreateComponent(index, typeof(Battle.Unit.JumpSpeedComponent));
        component.Speed = newSpeed;
        component.Accel = newAccel;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the jump speed component by its lookup index. What happens when the entity does not
    /// hold it is left to RemoveComponent.
    /// </summary>
    public void RemoveBattleUnitJumpSpeed() {
        RemoveComponent(BattleComponentsLookup.BattleUnitJumpSpeed);
    }

    /// <summary>
    /// Data-free flag. True means the entity holds the jumped component and false means it does
    /// not. The getter reads HasComponent directly, so it always matches the entity's current
    /// component set.
    /// </summary>
    public bool isBattleUnitJumped {
        get { return HasComponent(BattleComponentsLookup.BattleUnitJumped); }
        set {
            // Makes repeated writes of the same value a no-op. Setting true on an entity that
            // already has the flag, or false on one that lacks it, returns without calling
            // AddComponent or RemoveComponent, so those calls only ever see a real change.
            if (value != isBattleUnitJumped) {
                var index = BattleComponentsLookup.BattleUnitJumped;
                if (value) {
                    // Prefers an object popped from this index's pool and falls back to the shared
                    // static instance only when Count is 0. Example: a pool holding one object
                    // pops it and drops to 0, so the next entity set to true in that state gets
                    // the shared instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitJumpedComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing the flag removes the component rather than storing false, so later
                    // HasComponent checks read false.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Casts whatever GetComponent returns at this index to the stack count type and does no
    /// presence check of its own. Check hasBattleUnitKATEStackCount first.
    /// </summary>
    public Battle.Unit.KATE.StackCountComponent battleUnitKATEStackCount { get { return (Battle.Unit.KATE.StackCountComponent)GetComponent(BattleComponentsLookup.BattleUnitKATEStackCount); } }
    public bool hasBattleUnitKATEStackCount { get { return HasComponent(BattleComponentsLookup.BattleUnitKATEStackCount); } }

    /// <summary>
    /// Writes the obscured int into Value before the component reaches the entity, so it is never
    /// attached half filled. It differs from the Replace method below only in its last call,
    /// AddComponent instead of ReplaceComponent. Every Add/Replace pair in this class follows that
    /// split.
    /// </summary>
    public void AddBattleUnitKATEStackCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitKATEStackCount;
        var component = (Battle.Unit.KATE.StackCountComponent)CreateComponent(index, typeof(Battle.Unit.KATE.StackCountComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// The new value reaches the entity only through ReplaceComponent. This method never writes
    /// into the component object the entity currently holds.
    /// </summary>
    public void ReplaceBattleUnitKATEStackCount(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitKATEStackCount;
        var component = (Battle.Unit.KATE.StackCountComponent)CreateComponent(index, typeof(Battle.Unit.KATE.StackCountComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes the stack count component by its index. The listener list component below is
    /// separate and is not touched here.
    /// </summary>
    public void RemoveBattleUnitKATEStackCount() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKATEStackCount);
    }

    /// <summary>
    /// Typed getter for the listener list component tied to stack count. The list it exposes is the
    /// object that the single-listener helpers below mutate and then pass back.
    /// </summary>
    public BattleUnitKATEStackCountListenerComponent battleUnitKATEStackCountListener { get { return (BattleUnitKATEStackCountListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitKATEStackCountListener); } }
    public bool hasBattleUnitKATEStackCountListener { get { return HasComponent(BattleComponentsLookup.BattleUnitKATEStackCountListener); } }

    /// <summary>
    /// Stores the caller's list reference as the component value without copying it. Edits the
    /// caller later makes to that list are therefore visible through the component.
    /// </summary>
    public void AddBattleUnitKATEStackCountListener(System.Collections.Generic.List<IBattleUnitKATEStackCountListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitKATEStackCountListener;
        var component = (BattleUnitKATEStackCountListenerComponent)CreateComponent(index, typeof(BattleUnitKATEStackCountListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the listener component with one wrapping newValue. The single-listener helpers call
    /// this with the same list object they have just changed.
    /// </summary>
    public void ReplaceBattleUnitKATEStackCountListener(System.Collections.Generic.List<IBattleUnitKATEStackCountListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitKATEStackCountListener;
        var component = (BattleUnitKATEStackCountListenerComponent)CreateComponent(index, typeof(BattleUnitKATEStackCountListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKATEStackCountListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKATEStackCountListener);
    }

    /// <summary>
    /// Uses the existing list when the component is present, or starts a new empty list, then
    /// appends and commits through Replace. The first listener therefore arrives via
    /// ReplaceComponent on an entity that lacks the component. List.Add does not reject duplicates,
    /// so adding A to [A] gives [A, A].
    /// </summary>
    public void AddBattleUnitKATEStackCountListener(IBattleUnitKATEStackCountListener value) {
        var list = hasBattleUnitKATEStackCountListener
                ? battleUnitKATEStackCountListener.value
                : new System.Collections.Generic.List<IBattleUnitKATEStackCountListener>();
        list.Add(value);
        ReplaceBattleUnitKATEStackCountListener(list);
    }

    /// <summary>
    /// Reads the component with no has check, so the listener component must be present before
    /// calling. List.Remove drops only the first match. Removing A from [A, A] leaves [A] with
    /// Count 1, so the component is replaced, not removed. A value not in the list leaves it
    /// unchanged, and a replace still follows.
    /// </summary>
    public void RemoveBattleUnitKATEStackCountListener(IBattleUnitKATEStackCountListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitKATEStackCountListener.value;
        list.Remove(value);
        // The component is removed only when the list reaches Count 0 and removeComponentWhenEmpty
        // is true. Passing false keeps the component with an empty list, and a later add reuses
        // that same list object instead of creating one.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitKATEStackCountListener();
        } else {
            ReplaceBattleUnitKATEStackCountListener(list);
        }
    }

    /// <summary>
    /// Getter and presence check for the component that pairs TargetUnitEid with HitCount. Check
    /// hasBattleUnitKING_LANGNormalAtkAggro before reading.
    /// </summary>
    public Battle.Unit.KING_LANG.NormalAtkAggroComponent battleUnitKING_LANGNormalAtkAggro { get { return (Battle.Unit.KING_LANG.NormalAtkAggroComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGNormalAtkAggro); } }
    public bool hasBattleUnitKING_LANGNormalAtkAggro { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGNormalAtkAggro); } }

    /// <summary>
    /// TargetUnitEid is a plain int while HitCount is an ObscuredInt. Both are written before
    /// AddComponent, so the pair always arrives on the entity together.
    /// </summary>
    public void AddBattleUnitKING_LANGNormalAtkAggro(int newTargetUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHitCount) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGNormalAtkAggro;
        var component = (Battle.Unit.KING_LANG.NormalAtkAggroComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.NormalAtkAggroComponent));
        component.TargetUnitEid = newTargetUnitEid;
        component.HitCount = newHitCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites both fields in one replace. To change HitCount alone, pass the current
    /// TargetUnitEid back unchanged.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGNormalAtkAggro(int newTargetUnitEid, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newHitCount) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGNormalAtkAggro;
        var component = (Battle.Unit.KING_LANG.NormalAtkAggroComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.NormalAtkAggroComponent));
        component.TargetUnitEid = newTargetUnitEid;
        component.HitCount = newHitCount;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGNormalAtkAggro() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGNormalAtkAggro);
    }

    /// <summary>
    /// Getter for the component pairing an obscured Time with a System.Numerics.Vector2 Pos.
    /// </summary>
    public Battle.Unit.KING_LANG.TimerReturnPosComponent battleUnitKING_LANGTimerReturnPos { get { return (Battle.Unit.KING_LANG.TimerReturnPosComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerReturnPos); } }
    public bool hasBattleUnitKING_LANGTimerReturnPos { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerReturnPos); } }

    /// <summary>
    /// Vector2 is a struct, so newPos is copied into the component's Pos. Changing the caller's
    /// variable afterwards does not alter the stored position.
    /// </summary>
    public void AddBattleUnitKING_LANGTimerReturnPos(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newPos) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerReturnPos;
        var component = (Battle.Unit.KING_LANG.TimerReturnPosComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerReturnPosComponent));
        component.Time = newTime;
        component.Pos = newPos;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces Time and Pos together. Pass the current Pos to keep it when only Time changes.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGTimerReturnPos(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newPos) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerReturnPos;
        var component = (Battle.Unit.KING_LANG.TimerReturnPosComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerReturnPosComponent));
        component.Time = newTime;
        component.Pos = newPos;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGTimerReturnPos() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerReturnPos);
    }

    /// <summary>
    /// Getter for the component holding a single obscured float Value. Check the matching has
    /// property first.
    /// </summary>
    public Battle.Unit.KING_LANG.TimerSkillFinishedComponent battleUnitKING_LANGTimerSkillFinished { get { return (Battle.Unit.KING_LANG.TimerSkillFinishedComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillFinished); } }
    public bool hasBattleUnitKING_LANGTimerSkillFinished { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillFinished); } }

    /// <summary>
    /// Single-value add: Value is written, then AddComponent attaches it.
    /// </summary>
    public void AddBattleUnitKING_LANGTimerSkillFinished(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillFinished;
        var component = (Battle.Unit.KING_LANG.TimerSkillFinishedComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillFinishedComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Single-value replace through ReplaceComponent. The old Value is not read or combined, so any
    /// decrement must be computed by the caller before passing the result.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGTimerSkillFinished(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillFinished;
        var component = (Battle.Unit.KING_LANG.TimerSkillFinishedComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillFinishedComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGTimerSkillFinished() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillFinished);
    }

    /// <summary>
    /// Getter for the component pairing an obscured Time with a plain int TargetEid.
    /// </summary>
    public Battle.Unit.KING_LANG.TimerSkillHitComponent battleUnitKING_LANGTimerSkillHit { get { return (Battle.Unit.KING_LANG.TimerSkillHitComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillHit); } }
    public bool hasBattleUnitKING_LANGTimerSkillHit { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillHit); } }

    /// <summary>
    /// Both Time and TargetEid are written before AddComponent. TargetEid is stored as a plain int,
    /// unlike the obscured Time.
    /// </summary>
    public void AddBattleUnitKING_LANGTimerSkillHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, int newTargetEid) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillHit;
        var component = (Battle.Unit.KING_LANG.TimerSkillHitComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillHitComponent));
        component.Time = newTime;
        component.TargetEid = newTargetEid;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces both fields. Pass the current TargetEid back when only Time changes.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGTimerSkillHit(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, int newTargetEid) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillHit;
        var component = (Battle.Unit.KING_LANG.TimerSkillHitComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillHitComponent));
        component.Time = newTime;
        component.TargetEid = newTargetEid;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGTimerSkillHit() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillHit);
    }

    /// <summary>
    /// Getter for the component pairing an obscured Time with a Vector2 ReturnPos.
    /// </summary>
    public Battle.Unit.KING_LANG.TimerSkillReturnComponent battleUnitKING_LANGTimerSkillReturn { get { return (Battle.Unit.KING_LANG.TimerSkillReturnComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillReturn); } }
    public bool hasBattleUnitKING_LANGTimerSkillReturn { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillReturn); } }

    /// <summary>
    /// ReturnPos is copied by value into the component because Vector2 is a struct, then
    /// AddComponent attaches it.
    /// </summary>
    public void AddBattleUnitKING_LANGTimerSkillReturn(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newReturnPos) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillReturn;
        var component = (Battle.Unit.KING_LANG.TimerSkillReturnComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillReturnComponent));
        component.Time = newTime;
        component.ReturnPos = newReturnPos;
        AddComponent(index, component);
    }

    /// <summary>
    /// Overwrites Time and ReturnPos in one replace.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGTimerSkillReturn(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newReturnPos) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillReturn;
        var component = (Battle.Unit.KING_LANG.TimerSkillReturnComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillReturnComponent));
        component.Time = newTime;
        component.ReturnPos = newReturnPos;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGTimerSkillReturn() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillReturn);
    }

    /// <summary>
    /// Getter for the three-field component holding Time, Pos and Speed.
    /// </summary>
    public Battle.Unit.KING_LANG.TimerSkillStartComponent battleUnitKING_LANGTimerSkillStart { get { return (Battle.Unit.KING_LANG.TimerSkillStartComponent)GetComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillStart); } }
    public bool hasBattleUnitKING_LANGTimerSkillStart { get { return HasComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillStart); } }

    /// <summary>
    /// Arguments map in order to Time, Pos and Speed. Time and Speed are both ObscuredFloat, so
    /// swapping those two arguments still compiles and silently stores each value in the other
    /// field.
    /// </summary>
    public void AddBattleUnitKING_LANGTimerSkillStart(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newPos, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSpeed) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillStart;
        var component = (Battle.Unit.KING_LANG.TimerSkillStartComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillStartComponent));
        component.Time = newTime;
        component.Pos = newPos;
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same argument order and the same swap risk as the Add method, with the last call going to
    /// ReplaceComponent. All three fields are overwritten on every call.
    /// </summary>
    public void ReplaceBattleUnitKING_LANGTimerSkillStart(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newTime, System.Numerics.Vector2 newPos, CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newSpeed) {
        var index = BattleComponentsLookup.BattleUnitKING_LANGTimerSkillStart;
        var component = (Battle.Unit.KING_LANG.TimerSkillStartComponent)CreateComponent(index, typeof(Battle.Unit.KING_LANG.TimerSkillStartComponent));
        component.Time = newTime;
        component.Pos = newPos;
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitKING_LANGTimerSkillStart() {
        RemoveComponent(BattleComponentsLookup.BattleUnitKING_LANGTimerSkillStart);
    }

    /// <summary>
    /// Getter for the component with one obscured float Value. Read it only after the has check.
    /// </summary>
    public Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent battleUnitLEONIDASTimerSkillHealDebuffDelay { get { return (Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent)GetComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerSkillHealDebuffDelay); } }
    public bool hasBattleUnitLEONIDASTimerSkillHealDebuffDelay { get { return HasComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerSkillHealDebuffDelay); } }

    /// <summary>
    /// Writes Value, then adds the component.
    /// </summary>
    public void AddBattleUnitLEONIDASTimerSkillHealDebuffDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitLEONIDASTimerSkillHealDebuffDelay;
        var component = (Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent)CreateComponent(index, typeof(Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole component. The previous Value is not consulted.
    /// </summary>
    public void ReplaceBattleUnitLEONIDASTimerSkillHealDebuffDelay(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitLEONIDASTimerSkillHealDebuffDelay;
        var component = (Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent)CreateComponent(index, typeof(Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes this component by index, leaving every other component on the entity untouched.
    /// </summary>
    public void RemoveBattleUnitLEONIDASTimerSkillHealDebuffDelay() {
        RemoveComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerSkillHealDebuffDelay);
    }

    /// <summary>
    /// Getter for the component holding a single obscured float Value.
    /// </summary>
    public Battle.Unit.LEONIDAS.TimerStatueDurationComponent battleUnitLEONIDASTimerStatueDuration { get { return (Battle.Unit.LEONIDAS.TimerStatueDurationComponent)GetComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerStatueDuration); } }
    public bool hasBattleUnitLEONIDASTimerStatueDuration { get { return HasComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerStatueDuration); } }

    /// <summary>
    /// Writes Value, then attaches the component through AddComponent.
    /// </summary>
    public void AddBattleUnitLEONIDASTimerStatueDuration(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitLEONIDASTimerStatueDuration;
        var component = (Battle.Unit.LEONIDAS.TimerStatueDurationComponent)CreateComponent(index, typeof(Battle.Unit.LEONIDAS.TimerStatueDurationComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces with a freshly filled component. Callers compute any new value themselves.
    /// </summary>
    public void ReplaceBattleUnitLEONIDASTimerStatueDuration(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitLEONIDASTimerStatueDuration;
        var component = (Battle.Unit.LEONIDAS.TimerStatueDurationComponent)CreateComponent(index, typeof(Battle.Unit.LEONIDAS.TimerStatueDurationComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitLEONIDASTimerStatueDuration() {
        RemoveComponent(BattleComponentsLookup.BattleUnitLEONIDASTimerStatueDuration);
    }

    /// <summary>
    /// Shared fallback instance for the landed flag, with the same rule as the jumped flag: it is
    /// handed to every entity set while the pool is empty, so it must hold no per-entity data.
    /// </summary>
    static readonly Battle.Unit.LandedComponent battleUnitLandedComponent = new Battle.Unit.LandedComponent();

    public bool isBattleUnitLanded {
        get { return HasComponent(BattleComponentsLookup.BattleUnitLanded); }
        set {
            // Returns early when the requested value equals the current one, so AddComponent is
            // never asked to attach the flag twice and RemoveComponent is never asked to drop an
            // absent flag.
            if (value != isBattleUnitLanded) {
                var index = BattleComponentsLookup.BattleUnitLanded;
                if (value) {
                    // Reuses a pooled object when Count is above 0 and otherwise uses the shared
                    // static instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitLandedComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing removes the component, so the getter then reads false.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Getter for the component holding an obscured int Value.
    /// </summary>
    public Battle.Unit.MORIHWA.DishIndexComponent battleUnitMORIHWADishIndex { get { return (Battle.Unit.MORIHWA.DishIndexComponent)GetComponent(BattleComponentsLookup.BattleUnitMORIHWADishIndex); } }
    public bool hasBattleUnitMORIHWADishIndex { get { return HasComponent(BattleComponentsLookup.BattleUnitMORIHWADishIndex); } }

    /// <summary>
    /// Writes the obscured int Value, then adds the component.
    /// </summary>
    public void AddBattleUnitMORIHWADishIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWADishIndex;
        var component = (Battle.Unit.MORIHWA.DishIndexComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.DishIndexComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the whole component with the new value. Any step from the old value must be
    /// computed by the caller.
    /// </summary>
    public void ReplaceBattleUnitMORIHWADishIndex(CodeStage.AntiCheat.ObscuredTypes.ObscuredInt newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWADishIndex;
        var component = (Battle.Unit.MORIHWA.DishIndexComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.DishIndexComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMORIHWADishIndex() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMORIHWADishIndex);
    }

    /// <summary>
    /// Getter for the component carrying WardDuration. A separate listener list component for it
    /// follows below.
    /// </summary>
    public Battle.Unit.MORIHWA.EventWardPlacedComponent battleUnitMORIHWAEventWardPlaced { get { return (Battle.Unit.MORIHWA.EventWardPlacedComponent)GetComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlaced); } }
    public bool hasBattleUnitMORIHWAEventWardPlaced { get { return HasComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlaced); } }

    /// <summary>
    /// Writes WardDuration before AddComponent, so the component is never attached without it.
    /// </summary>
    public void AddBattleUnitMORIHWAEventWardPlaced(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newWardDuration) {
        var index = BattleComponentsLookup.BattleUnitMORIHWAEventWardPlaced;
        var component = (Battle.Unit.MORIHWA.EventWardPlacedComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.EventWardPlacedComponent));
        component.WardDuration = newWardDuration;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component with a new WardDuration through ReplaceComponent.
    /// </summary>
    public void ReplaceBattleUnitMORIHWAEventWardPlaced(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newWardDuration) {
        var index = BattleComponentsLookup.BattleUnitMORIHWAEventWardPlaced;
        var component = (Battle.Unit.MORIHWA.EventWardPlacedComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.EventWardPlacedComponent));
        component.WardDuration = newWardDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMORIHWAEventWardPlaced() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlaced);
    }

    /// <summary>
    /// Typed getter for the listener list component tied to ward placement.
    /// </summary>
    public BattleUnitMORIHWAEventWardPlacedListenerComponent battleUnitMORIHWAEventWardPlacedListener { get { return (BattleUnitMORIHWAEventWardPlacedListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlacedListener); } }
    public bool hasBattleUnitMORIHWAEventWardPlacedListener { get { return HasComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlacedListener); } }

    /// <summary>
    /// Stores the caller's list reference without copying. Later edits to that list are visible
    /// through the component.
    /// </summary>
    public void AddBattleUnitMORIHWAEventWardPlacedListener(System.Collections.Generic.List<IBattleUnitMORIHWAEventWardPlacedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWAEventWardPlacedListener;
        var component = (BattleUnitMORIHWAEventWardPlacedListenerComponent)CreateComponent(index, typeof(BattleUnitMORIHWAEventWardPlacedListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the listener component with newValue. The helpers below pass the list they just
    /// mutated.
    /// </summary>
    public void ReplaceBattleUnitMORIHWAEventWardPlacedListener(System.Collections.Generic.List<IBattleUnitMORIHWAEventWardPlacedListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWAEventWardPlacedListener;
        var component = (BattleUnitMORIHWAEventWardPlacedListenerComponent)CreateComponent(index, typeof(BattleUnitMORIHWAEventWardPlacedListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMORIHWAEventWardPlacedListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMORIHWAEventWardPlacedListener);
    }

    /// <summary>
    /// Reuses the existing list or starts a new one, appends, and commits through Replace.
    /// Duplicates are kept, so the same listener added twice appears twice.
    /// </summary>
    public void AddBattleUnitMORIHWAEventWardPlacedListener(IBattleUnitMORIHWAEventWardPlacedListener value) {
        var list = hasBattleUnitMORIHWAEventWardPlacedListener
                ? battleUnitMORIHWAEventWardPlacedListener.value
                : new System.Collections.Generic.List<IBattleUnitMORIHWAEventWardPlacedListener>();
        list.Add(value);
        ReplaceBattleUnitMORIHWAEventWardPlacedListener(list);
    }

    /// <summary>
    /// The component must already be present, because its value is read with no has check. Only the
    /// first matching entry is removed.
    /// </summary>
    public void RemoveBattleUnitMORIHWAEventWardPlacedListener(IBattleUnitMORIHWAEventWardPlacedListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitMORIHWAEventWardPlacedListener.value;
        list.Remove(value);
        // The component is removed only when the list is empty and removeComponentWhenEmpty is
        // true. Otherwise the possibly empty list is kept through a replace.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitMORIHWAEventWardPlacedListener();
        } else {
            ReplaceBattleUnitMORIHWAEventWardPlacedListener(list);
        }
    }

    /// <summary>
    /// Getter for the component holding an obscured float Value.
    /// </summary>
    public Battle.Unit.MORIHWA.TimerWardBounceComponent battleUnitMORIHWATimerWardBounce { get { return (Battle.Unit.MORIHWA.TimerWardBounceComponent)GetComponent(BattleComponentsLookup.BattleUnitMORIHWATimerWardBounce); } }
    public bool hasBattleUnitMORIHWATimerWardBounce { get { return HasComponent(BattleComponentsLookup.BattleUnitMORIHWATimerWardBounce); } }

    /// <summary>
    /// Writes Value, then adds the component.
    /// </summary>
    public void AddBattleUnitMORIHWATimerWardBounce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWATimerWardBounce;
        var component = (Battle.Unit.MORIHWA.TimerWardBounceComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.TimerWardBounceComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component with a new Value. The old value is not read.
    /// </summary>
    public void ReplaceBattleUnitMORIHWATimerWardBounce(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitMORIHWATimerWardBounce;
        var component = (Battle.Unit.MORIHWA.TimerWardBounceComponent)CreateComponent(index, typeof(Battle.Unit.MORIHWA.TimerWardBounceComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMORIHWATimerWardBounce() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMORIHWATimerWardBounce);
    }

    /// <summary>
    /// The MoveForbidden type has no Component suffix but fills the same flag role. This static
    /// instance is the shared fallback used when its pool is empty.
    /// </summary>
    static readonly Battle.Unit.MoveForbidden battleUnitMoveForbiddenComponent = new Battle.Unit.MoveForbidden();

    public bool isBattleUnitMoveForbidden {
        get { return HasComponent(BattleComponentsLookup.BattleUnitMoveForbidden); }
        set {
            // Guard against redundant writes. Only a real change reaches AddComponent or
            // RemoveComponent.
            if (value != isBattleUnitMoveForbidden) {
                var index = BattleComponentsLookup.BattleUnitMoveForbidden;
                if (value) {
                    // Takes a pooled object when one is available and otherwise uses the shared
                    // static instance.
                    var componentPool = GetComponentPool(index);
                    var component = componentPool.Count > 0
                            ? componentPool.Pop()
                            : battleUnitMoveForbiddenComponent;

                    AddComponent(index, component);
                } else {
                    // Clearing removes the component, so HasComponent then reads false.
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// UnitMoveSpeedRateComponent sits directly in the Battle namespace rather than under
    /// Battle.Unit. Casts and type arguments must use that exact name.
    /// </summary>
    public Battle.UnitMoveSpeedRateComponent battleUnitMoveSpeedRate { get { return (Battle.UnitMoveSpeedRateComponent)GetComponent(BattleComponentsLookup.BattleUnitMoveSpeedRate); } }
    public bool hasBattleUnitMoveSpeedRate { get { return HasComponent(BattleComponentsLookup.BattleUnitMoveSpeedRate); } }

    /// <summary>
    /// Writes the obscured float Value, then adds the component.
    /// </summary>
    public void AddBattleUnitMoveSpeedRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveSpeedRate;
        var component = (Battle.UnitMoveSpeedRateComponent)CreateComponent(index, typeof(Battle.UnitMoveSpeedRateComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component with a new rate. The old value is not read or combined.
    /// </summary>
    public void ReplaceBattleUnitMoveSpeedRate(CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveSpeedRate;
        var component = (Battle.UnitMoveSpeedRateComponent)CreateComponent(index, typeof(Battle.UnitMoveSpeedRateComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMoveSpeedRate() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMoveSpeedRate);
    }

    /// <summary>
    /// Typed getter for the listener list component tied to move speed rate.
    /// </summary>
    public BattleUnitMoveSpeedRateListenerComponent battleUnitMoveSpeedRateListener { get { return (BattleUnitMoveSpeedRateListenerComponent)GetComponent(BattleComponentsLookup.BattleUnitMoveSpeedRateListener); } }
    public bool hasBattleUnitMoveSpeedRateListener { get { return HasComponent(BattleComponentsLookup.BattleUnitMoveSpeedRateListener); } }

    /// <summary>
    /// Stores the given list reference directly as the component value.
    /// </summary>
    public void AddBattleUnitMoveSpeedRateListener(System.Collections.Generic.List<IBattleUnitMoveSpeedRateListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveSpeedRateListener;
        var component = (BattleUnitMoveSpeedRateListenerComponent)CreateComponent(index, typeof(BattleUnitMoveSpeedRateListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBattleUnitMoveSpeedRateListener(System.Collections.Generic.List<IBattleUnitMoveSpeedRateListener> newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveSpeedRateListener;
        var component = (BattleUnitMoveSpeedRateListenerComponent)CreateComponent(index, typeof(BattleUnitMoveSpeedRateListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBattleUnitMoveSpeedRateListener() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMoveSpeedRateListener);
    }

    /// <summary>
    /// Uses the existing list or a new one, appends, and commits through Replace. Adding a listener
    /// already present gives a second entry.
    /// </summary>
    public void AddBattleUnitMoveSpeedRateListener(IBattleUnitMoveSpeedRateListener value) {
        var list = hasBattleUnitMoveSpeedRateListener
                ? battleUnitMoveSpeedRateListener.value
                : new System.Collections.Generic.List<IBattleUnitMoveSpeedRateListener>();
        list.Add(value);
        ReplaceBattleUnitMoveSpeedRateListener(list);
    }

    /// <summary>
    /// The listener component must be present before calling. Removing a listener that is not in
    /// the list changes nothing but still triggers a replace.
    /// </summary>
    public void RemoveBattleUnitMoveSpeedRateListener(IBattleUnitMoveSpeedRateListener value, bool removeComponentWhenEmpty = true) {
        var list = battleUnitMoveSpeedRateListener.value;
        list.Remove(value);
        // With removeComponentWhenEmpty true, the component is removed once Count reaches 0. With
        // false, an empty list stays attached.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveBattleUnitMoveSpeedRateListener();
        } else {
            ReplaceBattleUnitMoveSpeedRateListener(list);
        }
    }

    /// <summary>
    /// Getter for the component whose Value is a plain int, not an obscured type.
    /// </summary>
    public Battle.Unit.MoveTargetEidComponent battleUnitMoveTargetEid { get { return (Battle.Unit.MoveTargetEidComponent)GetComponent(BattleComponentsLookup.BattleUnitMoveTargetEid); } }
    public bool hasBattleUnitMoveTargetEid { get { return HasComponent(BattleComponentsLookup.BattleUnitMoveTargetEid); } }

    /// <summary>
    /// Writes the int Value, then adds the component.
    /// </summary>
    public void AddBattleUnitMoveTargetEid(int newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveTargetEid;
        var component = (Battle.Unit.MoveTargetEidComponent)CreateComponent(index, typeof(Battle.Unit.MoveTargetEidComponent));
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the component with the new int Value.
    /// </summary>
    public void ReplaceBattleUnitMoveTargetEid(int newValue) {
        var index = BattleComponentsLookup.BattleUnitMoveTargetEid;
        var component = (Battle.Unit.MoveTargetEidComponent)CreateComponent(index, typeof(Battle.Unit.MoveTargetEidComponent));
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removes this component by index. No other component is affected.
    /// </summary>
    public void RemoveBattleUnitMoveTargetEid() {
        RemoveComponent(BattleComponentsLookup.BattleUnitMoveTargetEid);
    }
}
