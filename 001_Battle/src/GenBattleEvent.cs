/// <summary>
/// Turns changes to battle components into listener callbacks, with one Entitas reactive system for
/// each component. Each system's collector gathers battle entities when its component is added.
/// Filter checks the entity again just before Execute runs, and Execute reads the component once
/// and passes its fields to the registered listeners. Systems with Any in the listener name notify
/// every listener held by any entity in a listener group. The other systems notify only the
/// listener list stored on the changed entity itself. Before any callback runs, listener lists and
/// group contents are copied into reusable buffers, so a callback can change registrations without
/// breaking the loops.
/// </summary>
sealed public class BattleDeckAnyTimerJoinCooltimeEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    /// <summary>
    /// Group of every entity that carries the Any join-cooltime listener component. The context
    /// keeps the group up to date, so listener entities created after this system are still reached
    /// without querying again.
    /// </summary>
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    /// <summary>
    /// Reusable snapshot of _listeners. GetEntities refills it for each collected entity, so no new
    /// list is allocated per event.
    /// </summary>
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    /// <summary>
    /// Reusable copy of one listener entity's listener list. Callbacks iterate this copy, so a
    /// listener that registers or removes listeners during its callback does not change the
    /// collection being enumerated.
    /// </summary>
    readonly System.Collections.Generic.List<global::IBattleDeckAnyTimerJoinCooltimeListener> _listenerBuffer;

    /// <summary>
    /// The listener group is fetched once here and kept. The base ReactiveSystem constructor calls
    /// GetTrigger to build this system's collector.
    /// </summary>
    public BattleDeckAnyTimerJoinCooltimeEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyTimerJoinCooltimeListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyTimerJoinCooltimeListener>();
    }

    /// <summary>
    /// The collector records an entity when BattleDeckTimerJoinCooltime is added to it. The entity
    /// waits in the collector until the next time this system executes.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckTimerJoinCooltime)
        );
    }

    /// <summary>
    /// The check is repeated at execution time. If the component is added and then removed before
    /// the system runs, the entity is still collected, and this check drops it so Execute never
    /// reads a missing component.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckTimerJoinCooltime;
    }

    /// <summary>
    /// Runs three nested loops: over each collected entity, then each listener entity, then each of
    /// that entity's listeners. For example, 2 collected entities and 3 listener entities holding 2
    /// listeners each give 2 × 3 × 2 = 12 callbacks. Callbacks are grouped by collected entity, in
    /// collection order.
    /// </summary>
    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // The component is read once per collected entity, so every listener for that entity
            // receives the same value.
            var component = e.battleDeckTimerJoinCooltime;
            // Taking a snapshot of the group lets a callback create or destroy listener entities
            // without invalidating this loop. Those changes show up only from the next collected
            // entity onward.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                // The buffer is shared across listener entities, so it must be cleared first.
                // Without this, listeners of earlier listener entities would be called again.
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyTimerJoinCooltimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Each listener receives the entity that changed, not the listener entity,
                    // plus the component's Value.
                    listener.OnBattleDeckAnyTimerJoinCooltime(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Same broadcast pattern as the join-cooltime system, but it reacts to
/// BattleDeckTimerSkillCooltime and serves listeners of the Any skill-cooltime kind.
/// </summary>
sealed public class BattleDeckAnyTimerSkillCooltimeEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleDeckAnyTimerSkillCooltimeListener> _listenerBuffer;

    public BattleDeckAnyTimerSkillCooltimeEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        // Only entities carrying the Any skill-cooltime listener component are notified. Listeners
        // registered for join cooltime are in a different group and are not called here.
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyTimerSkillCooltimeListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyTimerSkillCooltimeListener>();
    }

    /// <summary>
    /// Triggered by adding BattleDeckTimerSkillCooltime. Other components on the same entity do not
    /// collect it for this system.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckTimerSkillCooltime)
        );
    }

    /// <summary>
    /// Drops entities that lost the skill-cooltime component between being collected and the system
    /// executing.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckTimerSkillCooltime;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Read once so every listener entity in the snapshot sees the same cooltime for this
            // entity.
            var component = e.battleDeckTimerSkillCooltime;
            // The snapshot is refilled for each collected entity, so listener entities added by
            // earlier callbacks in this pass are included for later entities.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyTimerSkillCooltimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the collected entity and its skill-cooltime Value.
                    listener.OnBattleDeckAnyTimerSkillCooltime(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts BattleDeckUnit additions to every Any deck-unit listener. Unlike the timer systems,
/// it forwards the component's WorldEid field rather than a Value field.
/// </summary>
sealed public class BattleDeckAnyUnitEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleDeckAnyUnitListener> _listenerBuffer;

    public BattleDeckAnyUnitEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyUnitListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyUnitListener>();
    }

    /// <summary>
    /// Collects entities when BattleDeckUnit is added to them.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckUnit)
        );
    }

    /// <summary>
    /// Ensures the component is still present at execution, so WorldEid can be read without
    /// failing.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckUnit;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // The unit component is captured before the loops. Every listener entity sees the
            // WorldEid as it stood when this entity's loop began.
            var component = e.battleDeckUnit;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copies this listener entity's own listener list into the shared buffer, which
                // the previous clear has emptied.
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyUnitListener.value);
                foreach (var listener in _listenerBuffer) {
                    // The second argument is the unit's WorldEid from the component, not an
                    // identifier of the listener entity.
                    listener.OnBattleDeckAnyUnit(e, component.WorldEid);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts hit-point changes recorded in BattleDeckUnitHP to all Any HP listeners, using the
/// same snapshot-and-copy loop as the systems above.
/// </summary>
sealed public class BattleDeckAnyUnitHPEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleDeckAnyUnitHPListener> _listenerBuffer;

    public BattleDeckAnyUnitHPEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyUnitHPListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyUnitHPListener>();
    }

    /// <summary>
    /// Collected when BattleDeckUnitHP is added. Maximum HP has its own system, so a maximum-HP
    /// change alone does not reach these listeners.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckUnitHP)
        );
    }

    /// <summary>
    /// Skips collected entities whose HP component was removed before execution.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckUnitHP;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleDeckUnitHP;
            // With no listener entity in the group, the snapshot is empty and no callbacks run,
            // but the entity is still consumed from the collector.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyUnitHPListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the HP component's Value together with the entity it belongs to.
                    listener.OnBattleDeckAnyUnitHP(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts BattleDeckUnitMaxHP additions to all Any max-HP listeners. It is kept separate from
/// the HP system, so listeners subscribe to each value on its own.
/// </summary>
sealed public class BattleDeckAnyUnitMaxHPEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleDeckAnyUnitMaxHPListener> _listenerBuffer;

    public BattleDeckAnyUnitMaxHPEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyUnitMaxHPListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyUnitMaxHPListener>();
    }

    /// <summary>
    /// Collected when BattleDeckUnitMaxHP is added.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckUnitMaxHP)
        );
    }

    /// <summary>
    /// Entities that no longer hold a max-HP component at execution are excluded.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckUnitMaxHP;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleDeckUnitMaxHP;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copying the list protects this loop if a callback unsubscribes a max-HP
                // listener.
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyUnitMaxHPListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the maximum-HP Value read at the start of this entity's loop.
                    listener.OnBattleDeckAnyUnitMaxHP(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts BattleDeckUserTimerGlobalJoinCooltime additions to every Any listener of that
/// component, with the same nested snapshot loops.
/// </summary>
sealed public class BattleDeckAnyUserTimerGlobalJoinCooltimeEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleDeckAnyUserTimerGlobalJoinCooltimeListener> _listenerBuffer;

    public BattleDeckAnyUserTimerGlobalJoinCooltimeEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleDeckAnyUserTimerGlobalJoinCooltimeListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDeckAnyUserTimerGlobalJoinCooltimeListener>();
    }

    /// <summary>
    /// Collected when BattleDeckUserTimerGlobalJoinCooltime is added. This is a different component
    /// from BattleDeckTimerJoinCooltime, so the two systems fire independently.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDeckUserTimerGlobalJoinCooltime)
        );
    }

    /// <summary>
    /// Excludes entities whose global join-cooltime component was removed before execution.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleDeckUserTimerGlobalJoinCooltime;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleDeckUserTimerGlobalJoinCooltime;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Loads the listeners of one listener entity into the cleared buffer.
                _listenerBuffer.AddRange(listenerEntity.battleDeckAnyUserTimerGlobalJoinCooltimeListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes the collected entity and the global join-cooltime Value.
                    listener.OnBattleDeckAnyUserTimerGlobalJoinCooltime(e, component.Value);
                }
            }
        }
    }
}
/// <summary>
/// Notifies only listeners stored on the entity that was flagged BattleDestroyed. There is no
/// listener group, so an entity without its own listener component produces no callback.
/// </summary>
sealed public class BattleDestroyedEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    /// <summary>
    /// Reusable copy of the destroyed entity's listener list, so a callback may change that list
    /// while the loop runs.
    /// </summary>
    readonly System.Collections.Generic.List<global::IBattleDestroyedListener> _listenerBuffer;

    public BattleDestroyedEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDestroyedListener>();
    }

    /// <summary>
    /// Collected when the BattleDestroyed flag is set on an entity.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDestroyed)
        );
    }

    /// <summary>
    /// Requires two things at execution: the flag is still set, and the entity still has its own
    /// listener component. Either missing drops the entity with no callback.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.isBattleDestroyed && entity.hasBattleDestroyedListener;
    }

    /// <summary>
    /// One loop level fewer than the Any systems: each collected entity notifies only its own
    /// listeners.
    /// </summary>
    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Cleared for each entity so one entity's listeners are never called for another
            // entity.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleDestroyedListener.value);
            foreach (var listener in _listenerBuffer) {
                // A flag component carries no data, so the callback receives only the entity.
                listener.OnBattleDestroyed(e);
            }
        }
    }
}
/// <summary>
/// Delivers BattleDropFireAttack additions to the listener list on the same entity, forwarding the
/// component's FlyingTime.
/// </summary>
sealed public class BattleDropFireAttackEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleDropFireAttackListener> _listenerBuffer;

    public BattleDropFireAttackEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleDropFireAttackListener>();
    }

    /// <summary>
    /// Collected when BattleDropFireAttack is added.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleDropFireAttack)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // Both the component and the entity's own listener component must still be present at
        // execution. Otherwise the entity is skipped.
        return entity.hasBattleDropFireAttack && entity.hasBattleDropFireAttackListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // FlyingTime is read from this component once, before any listener runs.
            var component = e.battleDropFireAttack;
            _listenerBuffer.Clear();
            // Copies the entity's own listeners into the shared buffer.
            _listenerBuffer.AddRange(e.battleDropFireAttackListener.value);
            foreach (var listener in _listenerBuffer) {
                // Passes the entity and its FlyingTime.
                listener.OnBattleDropFireAttack(e, component.FlyingTime);
            }
        }
    }
}
/// <summary>
/// Broadcasts damage-number events to every Any damage-number listener. Four component fields are
/// forwarded per callback instead of one value.
/// </summary>
sealed public class BattleEventAnyDamageNumEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleEventAnyDamageNumListener> _listenerBuffer;

    public BattleEventAnyDamageNumEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleEventAnyDamageNumListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventAnyDamageNumListener>();
    }

    /// <summary>
    /// Collected when BattleEventDamageNum is added to an entity.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventDamageNum)
        );
    }

    /// <summary>
    /// Excludes entities that lost the damage-number component before execution.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleEventDamageNum;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Component captured once, so all four forwarded fields come from the same component
            // instance for every listener.
            var component = e.battleEventDamageNum;
            // A listener entity destroyed during an earlier callback is still in this snapshot and
            // is reached in this pass.
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                _listenerBuffer.AddRange(listenerEntity.battleEventAnyDamageNumListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Forwards OwnerEid, IsHeal, DamageValue and IsCritical in that order. The
                    // listener interface must accept them in the same order.
                    listener.OnBattleEventAnyDamageNum(e, component.OwnerEid, component.IsHeal, component.DamageValue, component.IsCritical);
                }
            }
        }
    }
}
/// <summary>
/// Broadcasts BattleEventGlobalSkillFinished additions to all Any listeners, forwarding the skill
/// identifier and team.
/// </summary>
sealed public class BattleEventAnyGlobalSkillFinishedEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleEventAnyGlobalSkillFinishedListener> _listenerBuffer;

    public BattleEventAnyGlobalSkillFinishedEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleEventAnyGlobalSkillFinishedListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventAnyGlobalSkillFinishedListener>();
    }

    /// <summary>
    /// Collected when BattleEventGlobalSkillFinished is added. The matching triggered event is
    /// handled by the next system.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventGlobalSkillFinished)
        );
    }

    /// <summary>
    /// Excludes entities whose finished component was removed before execution.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleEventGlobalSkillFinished;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleEventGlobalSkillFinished;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copies one listener entity's listeners before calling them.
                _listenerBuffer.AddRange(listenerEntity.battleEventAnyGlobalSkillFinishedListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes SkillID and Team from the finished component.
                    listener.OnBattleEventAnyGlobalSkillFinished(e, component.SkillID, component.Team);
                }
            }
        }
    }
}
/// <summary>
/// Counterpart of the finished-skill system: it broadcasts BattleEventGlobalSkillTriggered
/// additions with the same two fields.
/// </summary>
sealed public class BattleEventAnyGlobalSkillTriggeredEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly Entitas.IGroup<global::BattleEntity> _listeners;
    readonly System.Collections.Generic.List<global::BattleEntity> _entityBuffer;
    readonly System.Collections.Generic.List<global::IBattleEventAnyGlobalSkillTriggeredListener> _listenerBuffer;

    public BattleEventAnyGlobalSkillTriggeredEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listeners = context.GetGroup(BattleMatcher.BattleEventAnyGlobalSkillTriggeredListener);
        _entityBuffer = new System.Collections.Generic.List<global::BattleEntity>();
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventAnyGlobalSkillTriggeredListener>();
    }

    /// <summary>
    /// Collected when BattleEventGlobalSkillTriggered is added. If both triggered and finished
    /// components are added to the same entity, each system collects it separately.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventGlobalSkillTriggered)
        );
    }

    /// <summary>
    /// Excludes entities that lost the triggered component before execution.
    /// </summary>
    protected override bool Filter(global::BattleEntity entity) {
        return entity.hasBattleEventGlobalSkillTriggered;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            var component = e.battleEventGlobalSkillTriggered;
            foreach (var listenerEntity in _listeners.GetEntities(_entityBuffer)) {
                _listenerBuffer.Clear();
                // Copies one listener entity's listeners before calling them.
                _listenerBuffer.AddRange(listenerEntity.battleEventAnyGlobalSkillTriggeredListener.value);
                foreach (var listener in _listenerBuffer) {
                    // Passes SkillID and Team from the triggered component.
                    listener.OnBattleEventAnyGlobalSkillTriggered(e, component.SkillID, component.Team);
                }
            }
        }
    }
}
/// <summary>
/// Delivers BattleEventGlow additions only to the listeners stored on the same entity, forwarding
/// the damage color and the critical flag.
/// </summary>
sealed public class BattleEventGlowEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventGlowListener> _listenerBuffer;

    public BattleEventGlowEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventGlowListener>();
    }

    /// <summary>
    /// Collected when BattleEventGlow is added.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventGlow)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // Needs the glow component and the entity's own listener component at execution time. An
        // entity with no glow listener is consumed without a callback.
        return entity.hasBattleEventGlow && entity.hasBattleEventGlowListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Glow data is captured before the listeners run.
            var component = e.battleEventGlow;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleEventGlowListener.value);
            foreach (var listener in _listenerBuffer) {
                // Passes DamageColor and IsCritical from the glow component.
                listener.OnBattleEventGlow(e, component.DamageColor, component.IsCritical);
            }
        }
    }
}
/// <summary>
/// Notifies the entity's own listeners when the BattleEventUnitAirborne flag is set.
/// </summary>
sealed public class BattleEventUnitAirborneEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventUnitAirborneListener> _listenerBuffer;

    public BattleEventUnitAirborneEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventUnitAirborneListener>();
    }

    /// <summary>
    /// Collected when the airborne flag is set.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventUnitAirborne)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // The flag must still be set and the entity must hold its airborne listener component, or
        // no callback is made.
        return entity.isBattleEventUnitAirborne && entity.hasBattleEventUnitAirborneListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            // Copies the entity's airborne listeners into the buffer cleared just above.
            _listenerBuffer.AddRange(e.battleEventUnitAirborneListener.value);
            foreach (var listener in _listenerBuffer) {
                // The flag carries no data, so only the entity is passed.
                listener.OnBattleEventUnitAirborne(e);
            }
        }
    }
}
/// <summary>
/// Delivers BattleEventUnitAnimCommand additions to the listener list on the same entity,
/// forwarding the command's Value.
/// </summary>
sealed public class BattleEventUnitAnimCommandEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventUnitAnimCommandListener> _listenerBuffer;

    public BattleEventUnitAnimCommandEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventUnitAnimCommandListener>();
    }

    /// <summary>
    /// Collected when BattleEventUnitAnimCommand is added.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventUnitAnimCommand)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // Requires the command component and the entity's own listener component at execution.
        return entity.hasBattleEventUnitAnimCommand && entity.hasBattleEventUnitAnimCommandListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // The command is read once, so every listener on the entity gets the same Value.
            var component = e.battleEventUnitAnimCommand;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleEventUnitAnimCommandListener.value);
            foreach (var listener in _listenerBuffer) {
                // Passes the entity and the command Value.
                listener.OnBattleEventUnitAnimCommand(e, component.Value);
            }
        }
    }
}
/// <summary>
/// Delivers BattleEventUnitAssassinMoved additions to the entity's own listeners, forwarding a
/// start position and an end position.
/// </summary>
sealed public class BattleEventUnitAssassinMovedEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventUnitAssassinMovedListener> _listenerBuffer;

    public BattleEventUnitAssassinMovedEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventUnitAssassinMovedListener>();
    }

    /// <summary>
    /// Collected when BattleEventUnitAssassinMoved is added.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventUnitAssassinMoved)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // Requires the moved component and the entity's own listener component at execution.
        return entity.hasBattleEventUnitAssassinMoved && entity.hasBattleEventUnitAssassinMovedListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Both positions are read from the same captured component.
            var component = e.battleEventUnitAssassinMoved;
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleEventUnitAssassinMovedListener.value);
            foreach (var listener in _listenerBuffer) {
                // Forwards FromPos before ToPos. Listeners depend on that argument order.
                listener.OnBattleEventUnitAssassinMoved(e, component.FromPos, component.ToPos);
            }
        }
    }
}
/// <summary>
/// Notifies the entity's own listeners when the BattleEventUnitBanish flag is set.
/// </summary>
sealed public class BattleEventUnitBanishEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventUnitBanishListener> _listenerBuffer;

    public BattleEventUnitBanishEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventUnitBanishListener>();
    }

    /// <summary>
    /// Collected when the banish flag is set.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventUnitBanish)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // The flag must still be set and the entity must hold its banish listener component at
        // execution.
        return entity.isBattleEventUnitBanish && entity.hasBattleEventUnitBanishListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleEventUnitBanishListener.value);
            foreach (var listener in _listenerBuffer) {
                // Only the entity is passed, because the flag has no fields.
                listener.OnBattleEventUnitBanish(e);
            }
        }
    }
}
/// <summary>
/// Notifies the entity's own listeners when the BattleEventUnitCharm flag is set.
/// </summary>
sealed public class BattleEventUnitCharmEventSystem : Entitas.ReactiveSystem<global::BattleEntity> {
    readonly System.Collections.Generic.List<global::IBattleEventUnitCharmListener> _listenerBuffer;

    public BattleEventUnitCharmEventSystem(Entitas.IContext<global::BattleEntity> context) : base(context) {
        _listenerBuffer = new System.Collections.Generic.List<global::IBattleEventUnitCharmListener>();
    }

    /// <summary>
    /// Collected when the charm flag is set.
    /// </summary>
    protected override Entitas.ICollector<global::BattleEntity> GetTrigger(Entitas.IContext<global::BattleEntity> context) {
        return Entitas.CollectorContextExtension.CreateCollector(
            context, Entitas.TriggerOnEventMatcherExtension.Added(global::BattleMatcher.BattleEventUnitCharm)
        );
    }

    protected override bool Filter(global::BattleEntity entity) {
        // The flag must still be set and the entity must hold its charm listener component,
        // otherwise the entity is skipped.
        return entity.isBattleEventUnitCharm && entity.hasBattleEventUnitCharmListener;
    }

    protected override void Execute(System.Collections.Generic.List<global::BattleEntity> entities) {
        foreach (var e in entities) {
            // Cleared for each entity so one entity's charm listeners are never called for another
            // entity.
            _listenerBuffer.Clear();
            _listenerBuffer.AddRange(e.battleEventUnitCharmListener.value);
            foreach (var listener in _listenerBuffer) {
                // Only the charmed entity is passed to each listener.
                listener.OnBattleEventUnitCharm(e);
            }
        }
    }
}
