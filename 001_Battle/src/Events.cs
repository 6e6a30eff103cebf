/// <summary>
/// Relays battle entity component changes to listener objects. Each reactive system builds a
/// collector on one component's Added event, filters the collected entities when it runs, and then
/// calls every listener registered for that event. Most systems read listeners from a listener
/// component on the changed entity itself, so only objects attached to that entity are told. The
/// two Any systems instead read listeners from every entity in a listener group, so one change
/// reaches all of them. For flag components the callback receives only the entity; for data
/// components the component is read once per entity and its fields are passed along.
/// </summary>
public sealed class BattleEventUnitPuppetEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 /// <summary>
 /// Scratch list shared by every Execute call of this system. It holds a copy of one entity's
 /// listeners at a time, so its contents mean something only inside the loop that filled it.
 /// </summary>
 private readonly System.Collections.Generic.List<IBattleEventUnitPuppetListener> _listenerBuffer;
 /// <summary>
 /// The base constructor calls GetTrigger before this body assigns the buffer, so GetTrigger must
 /// not read instance fields. The buffer is created once here and never replaced.
 /// </summary>
 public BattleEventUnitPuppetEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitPuppetListener>();
 }
 /// <summary>
 /// Collects an entity when the BattleEventUnitPuppet flag is added to it. An entity collected
 /// several times before the system runs is handed to Execute once.
 /// </summary>
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitPuppet)});
 }
 /// <summary>
 /// Runs when the system executes, not when the trigger fired. An entity whose flag was cleared in
 /// between, or that carries no puppet listener component, is dropped and gets no callback.
 /// </summary>
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitPuppet && entity.hasBattleEventUnitPuppetListener;
 }
 /// <summary>
 /// Entities are handled one at a time, so all listeners of one entity finish before the next
 /// entity's listeners start.
 /// </summary>
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         // The buffer still holds the previous entity's listeners. Without this clear, those
         // listeners would be called again for this entity.
         _listenerBuffer.Clear();
         // Copies the listeners out of the entity's listener component, and the loop below
         // iterates only this copy. A listener that adds or removes listeners on the entity during
         // its callback changes later dispatches, not this loop. An empty listener collection
         // copies nothing and makes no calls.
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitPuppetListener>)entity.battleEventUnitPuppetListener.value);
         // Listeners are called in the order the listener component's value enumerates them, and
         // each receives the same entity.
         foreach (IBattleEventUnitPuppetListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitPuppet(entity);
         }
     }
 }
}
/// <summary>
/// Same per-entity dispatch as the puppet system, keyed to the BattleEventUnitShackle flag. The
/// callback gets only the entity, since a flag carries no data.
/// </summary>
public sealed class BattleEventUnitShackleEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitShackleListener> _listenerBuffer;
 public BattleEventUnitShackleEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitShackleListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitShackle)});
 }
 protected override bool Filter(BattleEntity entity) {
     // Both checks are needed: the flag may have been cleared after collection, and an entity with
     // the flag but no shackle listener component would fail at the read below.
     return entity.isBattleEventUnitShackle && entity.hasBattleEventUnitShackleListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitShackleListener>)entity.battleEventUnitShackleListener.value);
         foreach (IBattleEventUnitShackleListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitShackle(entity);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleEventUnitShrink flag to the listeners stored on the same entity, with the
/// same clear-then-copy buffer handling.
/// </summary>
public sealed class BattleEventUnitShrinkEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitShrinkListener> _listenerBuffer;
 public BattleEventUnitShrinkEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitShrinkListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitShrink)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitShrink && entity.hasBattleEventUnitShrinkListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         // Clearing per entity rather than once per Execute keeps one entity's shrink listeners
         // from being called for the next entity.
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitShrinkListener>)entity.battleEventUnitShrinkListener.value);
         foreach (IBattleEventUnitShrinkListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitShrink(entity);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleEventUnitSilence flag to the listeners on the flagged entity. Entities
/// without a silence listener component are collected but skipped by Filter.
/// </summary>
public sealed class BattleEventUnitSilenceEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitSilenceListener> _listenerBuffer;
 public BattleEventUnitSilenceEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitSilenceListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitSilence)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitSilence && entity.hasBattleEventUnitSilenceListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitSilenceListener>)entity.battleEventUnitSilenceListener.value);
         foreach (IBattleEventUnitSilenceListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitSilence(entity);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleEventUnitSleep flag. As in the other flag systems, nothing but the entity
/// is passed, so a listener that needs more state must read it from the entity.
/// </summary>
public sealed class BattleEventUnitSleepEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitSleepListener> _listenerBuffer;
 public BattleEventUnitSleepEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitSleepListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitSleep)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitSleep && entity.hasBattleEventUnitSleepListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         // Copying first means the loop is not affected if a sleep listener removes itself from
         // the entity during its callback.
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitSleepListener>)entity.battleEventUnitSleepListener.value);
         foreach (IBattleEventUnitSleepListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitSleep(entity);
         }
     }
 }
}
/// <summary>
/// First data-carrying system in this set. Besides the entity, each listener receives the SoundID
/// read from the BattleEventUnitSoundEffect component.
/// </summary>
public sealed class BattleEventUnitSoundEffectEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitSoundEffectListener> _listenerBuffer;
 public BattleEventUnitSoundEffectEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitSoundEffectListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitSoundEffect)});
 }
 protected override bool Filter(BattleEntity entity) {
     // Uses has rather than is because this component holds data. A component removed between
     // trigger and execution drops the entity here, before the component getter below is reached.
     return entity.hasBattleEventUnitSoundEffect && entity.hasBattleEventUnitSoundEffectListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         // Read once per entity before the loop, so every listener of this entity takes SoundID
         // from this one reference rather than fetching the component again.
         Battle.Event.UnitSoundEffectComponent component = entity.battleEventUnitSoundEffect;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitSoundEffectListener>)entity.battleEventUnitSoundEffectListener.value);
         foreach (IBattleEventUnitSoundEffectListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitSoundEffect(entity, component.SoundID);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleEventUnitStun flag to the stun listeners on the same entity.
/// </summary>
public sealed class BattleEventUnitStunEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitStunListener> _listenerBuffer;
 public BattleEventUnitStunEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitStunListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitStun)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitStun && entity.hasBattleEventUnitStunListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitStunListener>)entity.battleEventUnitStunListener.value);
         foreach (IBattleEventUnitStunListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitStun(entity);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleEventUnitTaunt flag to the taunt listeners on the same entity. Its Filter,
/// buffer and loop follow the stun system step for step.
/// </summary>
public sealed class BattleEventUnitTauntEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleEventUnitTauntListener> _listenerBuffer;
 public BattleEventUnitTauntEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleEventUnitTauntListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleEventUnitTaunt)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleEventUnitTaunt && entity.hasBattleEventUnitTauntListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleEventUnitTauntListener>)entity.battleEventUnitTauntListener.value);
         foreach (IBattleEventUnitTauntListener listener in _listenerBuffer) {
             listener.OnBattleEventUnitTaunt(entity);
         }
     }
 }
}
/// <summary>
/// Passes the entity's FaceDir Value to the listeners attached to that entity whenever the FaceDir
/// component is added.
/// </summary>
public sealed class BattleFaceDirEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleFaceDirListener> _listenerBuffer;
 public BattleFaceDirEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleFaceDirListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleFaceDir)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleFaceDir && entity.hasBattleFaceDirListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         // Fetched before the listener loop, so each listener reads Value from the same component
         // reference. Any listener that needs the value again later must keep it itself.
         Battle.FaceDirComponent component = entity.battleFaceDir;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleFaceDirListener>)entity.battleFaceDirListener.value);
         foreach (IBattleFaceDirListener listener in _listenerBuffer) {
             listener.OnBattleFaceDir(entity, component.Value);
         }
     }
 }
}
/// <summary>
/// Passes the FinalStat HP Value to the entity's own HP listeners when that component is added. No
/// listener on another entity is notified.
/// </summary>
public sealed class BattleFinalStatHPEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleFinalStatHPListener> _listenerBuffer;
 public BattleFinalStatHPEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleFinalStatHPListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleFinalStatHP)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleFinalStatHP && entity.hasBattleFinalStatHPListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         // Holds the HP component for this entity only; it is reassigned on the next pass of the
         // outer loop.
         Battle.FinalStat.HPComponent component = entity.battleFinalStatHP;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleFinalStatHPListener>)entity.battleFinalStatHPListener.value);
         foreach (IBattleFinalStatHPListener listener in _listenerBuffer) {
             listener.OnBattleFinalStatHP(entity, component.Value);
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleFiredMissile flag to the listeners on the missile entity itself. The
/// callback carries no target or owner data.
/// </summary>
public sealed class BattleFiredMissileEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleFiredMissileListener> _listenerBuffer;
 public BattleFiredMissileEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleFiredMissileListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleFiredMissile)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleFiredMissile && entity.hasBattleFiredMissileListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleFiredMissileListener>)entity.battleFiredMissileListener.value);
         foreach (IBattleFiredMissileListener listener in _listenerBuffer) {
             listener.OnBattleFiredMissile(entity);
         }
     }
 }
}
/// <summary>
/// Passes three fields of the FixedDestinationMissile component to the entity's own listeners:
/// FlyingTime, DestPos and OwnerEid.
/// </summary>
public sealed class BattleFixedDestinationMissileEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleFixedDestinationMissileListener> _listenerBuffer;
 public BattleFixedDestinationMissileEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleFixedDestinationMissileListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleFixedDestinationMissile)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleFixedDestinationMissile && entity.hasBattleFixedDestinationMissileListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.FixedDestinationMissileComponent component = entity.battleFixedDestinationMissile;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleFixedDestinationMissileListener>)entity.battleFixedDestinationMissileListener.value);
         foreach (IBattleFixedDestinationMissileListener listener in _listenerBuffer) {
             // All three arguments come from the single component read above, in the order
             // FlyingTime, DestPos, OwnerEid. Reordering them here would mismatch the listener
             // signature's parameters only if their types also matched.
             listener.OnBattleFixedDestinationMissile(entity, component.FlyingTime, component.DestPos, component.OwnerEid);
         }
     }
 }
}
/// <summary>
/// Passes TargetHit and TargetPos from the FollowFireAttack component to the listeners on the
/// attacking entity.
/// </summary>
public sealed class BattleFollowFireAttackEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleFollowFireAttackListener> _listenerBuffer;
 public BattleFollowFireAttackEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleFollowFireAttackListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleFollowFireAttack)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleFollowFireAttack && entity.hasBattleFollowFireAttackListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.FollowFireAttackComponent component = entity.battleFollowFireAttack;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleFollowFireAttackListener>)entity.battleFollowFireAttackListener.value);
         foreach (IBattleFollowFireAttackListener listener in _listenerBuffer) {
             // Both values are read from the component captured before the loop, so each listener
             // of this entity receives them from the same reference.
             listener.OnBattleFollowFireAttack(entity, component.TargetHit, component.TargetPos);
         }
     }
 }
}
/// <summary>
/// Passes the Order field of the HelenaAttack component to the listeners attached to the entity
/// that received it.
/// </summary>
public sealed class BattleHelenaAttackEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleHelenaAttackListener> _listenerBuffer;
 public BattleHelenaAttackEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleHelenaAttackListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleHelenaAttack)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleHelenaAttack && entity.hasBattleHelenaAttackListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.HelenaAttackComponent component = entity.battleHelenaAttack;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleHelenaAttackListener>)entity.battleHelenaAttackListener.value);
         foreach (IBattleHelenaAttackListener listener in _listenerBuffer) {
             listener.OnBattleHelenaAttack(entity, component.Order);
         }
     }
 }
}
/// <summary>
/// Broadcast variant: when any entity gains a BattleLoggerData component, every listener on every
/// entity in the BattleLoggerAnyDataListener group is called with that entity and its Level. The
/// changed entity needs no listener of its own.
/// </summary>
public sealed class BattleLoggerAnyDataEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 /// <summary>
 /// Group of listening entities, obtained once from the context. The context keeps it current as
 /// entities gain or lose the listener component, so it is not rebuilt per call.
 /// </summary>
 private readonly Entitas.IGroup<BattleEntity> _listeners;
 /// <summary>
 /// Receives a snapshot of the group members on each pass, so the iteration is not tied to the live
 /// group.
 /// </summary>
 private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
 private readonly System.Collections.Generic.List<IBattleLoggerAnyDataListener> _listenerBuffer;
 public BattleLoggerAnyDataEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     // Fetched in the constructor after the base has already built the trigger collector;
     // GetTrigger does not depend on this field.
     _listeners = context.GetGroup(BattleMatcher.BattleLoggerAnyDataListener);
     _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
     _listenerBuffer = new System.Collections.Generic.List<IBattleLoggerAnyDataListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     // Triggers on the data component itself, not on a listener component, because listeners live
     // on other entities.
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleLoggerData)});
 }
 protected override bool Filter(BattleEntity entity) {
     // Checks only that the data is still present. Listeners are found through the group, so a
     // source entity without listeners still dispatches.
     return entity.hasBattleLoggerData;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.Logger.DataComponent component = entity.battleLoggerData;
         // Fills the entity buffer with the group's current members and loops over it, so one
         // source entity reaches all listening entities. For example, 2 source entities, 3
         // listening entities and 2 listeners each give 2 × 3 × 2 = 12 calls. With an empty group
         // there are no calls, but the collected entities are still consumed.
         foreach (BattleEntity listeningEntity in _listeners.GetEntities(_entityBuffer)) {
             // Cleared per listening entity, so each one's listeners are called once per source
             // entity, not again for the next listening entity.
             _listenerBuffer.Clear();
             _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleLoggerAnyDataListener>)listeningEntity.battleLoggerAnyDataListener.value);
             foreach (IBattleLoggerAnyDataListener listener in _listenerBuffer) {
                 // Passes the source entity, not the listening one, together with the source's
                 // Level.
                 listener.OnBattleLoggerAnyData(entity, component.Level);
             }
         }
     }
 }
}
/// <summary>
/// Dispatches the BattleMeleeAttack flag to the attacker entity's own melee listeners.
/// </summary>
public sealed class BattleMeleeAttackEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleMeleeAttackListener> _listenerBuffer;
 public BattleMeleeAttackEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleMeleeAttackListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleMeleeAttack)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.isBattleMeleeAttack && entity.hasBattleMeleeAttackListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleMeleeAttackListener>)entity.battleMeleeAttackListener.value);
         foreach (IBattleMeleeAttackListener listener in _listenerBuffer) {
             listener.OnBattleMeleeAttack(entity);
         }
     }
 }
}
/// <summary>
/// Passes the three MissileResult flags to the listeners on the missile entity.
/// </summary>
public sealed class BattleMissileResultEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleMissileResultListener> _listenerBuffer;
 public BattleMissileResultEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleMissileResultListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleMissileResult)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleMissileResult && entity.hasBattleMissileResultListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.MissileResultComponent component = entity.battleMissileResult;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleMissileResultListener>)entity.battleMissileResultListener.value);
         foreach (IBattleMissileResultListener listener in _listenerBuffer) {
             // The arguments are IsCritical, IsHitShield and IsSkill in that order. All three are
             // bools, so swapping two would still compile but deliver the wrong flag.
             listener.OnBattleMissileResult(entity, component.IsCritical, component.IsHitShield, component.IsSkill);
         }
     }
 }
}
/// <summary>
/// Passes the ParentUnitDOPEEid Value to the listeners attached to the entity that received it.
/// </summary>
public sealed class BattleParentUnitDOPEEidEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattleParentUnitDOPEEidListener> _listenerBuffer;
 public BattleParentUnitDOPEEidEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattleParentUnitDOPEEidListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleParentUnitDOPEEid)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattleParentUnitDOPEEid && entity.hasBattleParentUnitDOPEEidListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.ParentUnitDOPEEidComponent component = entity.battleParentUnitDOPEEid;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleParentUnitDOPEEidListener>)entity.battleParentUnitDOPEEidListener.value);
         foreach (IBattleParentUnitDOPEEidListener listener in _listenerBuffer) {
             listener.OnBattleParentUnitDOPEEid(entity, component.Value);
         }
     }
 }
}
/// <summary>
/// Passes TransitFrom and TransitTo from the PortalState Transition component to the portal
/// entity's own listeners.
/// </summary>
public sealed class BattlePortalStateTransitionEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 private readonly System.Collections.Generic.List<IBattlePortalStateTransitionListener> _listenerBuffer;
 public BattlePortalStateTransitionEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listenerBuffer = new System.Collections.Generic.List<IBattlePortalStateTransitionListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattlePortalStateTransition)});
 }
 protected override bool Filter(BattleEntity entity) {
     return entity.hasBattlePortalStateTransition && entity.hasBattlePortalStateTransitionListener;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.PortalState.TransitionComponent component = entity.battlePortalStateTransition;
         _listenerBuffer.Clear();
         _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattlePortalStateTransitionListener>)entity.battlePortalStateTransitionListener.value);
         foreach (IBattlePortalStateTransitionListener listener in _listenerBuffer) {
             // Both states come from the one component read before the loop, so every listener of
             // this entity sees the same pair.
             listener.OnBattlePortalStateTransition(entity, component.TransitFrom, component.TransitTo);
         }
     }
 }
}
/// <summary>
/// Broadcast variant for Proxy JoinUnit: each entity gaining that component is reported to every
/// listener on every entity in the BattleProxyAnyJoinUnitListener group.
/// </summary>
public sealed class BattleProxyAnyJoinUnitEventSystem : Entitas.ReactiveSystem<BattleEntity> {
 /// <summary>
 /// Group of listening entities, kept current by the context, so listeners added between executions
 /// are picked up on the next pass.
 /// </summary>
 private readonly Entitas.IGroup<BattleEntity> _listeners;
 private readonly System.Collections.Generic.List<BattleEntity> _entityBuffer;
 private readonly System.Collections.Generic.List<IBattleProxyAnyJoinUnitListener> _listenerBuffer;
 public BattleProxyAnyJoinUnitEventSystem(Entitas.IContext<BattleEntity> context) : base(context) {
     _listeners = context.GetGroup(BattleMatcher.BattleProxyAnyJoinUnitListener);
     _entityBuffer = new System.Collections.Generic.List<BattleEntity>();
     _listenerBuffer = new System.Collections.Generic.List<IBattleProxyAnyJoinUnitListener>();
 }
 protected override Entitas.ICollector<BattleEntity> GetTrigger(Entitas.IContext<BattleEntity> context) {
     return Entitas.CollectorContextExtension.CreateCollector<BattleEntity>(context, new Entitas.TriggerOnEvent<BattleEntity>[]{Entitas.TriggerOnEventMatcherExtension.Added<BattleEntity>(BattleMatcher.BattleProxyJoinUnit)});
 }
 protected override bool Filter(BattleEntity entity) {
     // Only the join data is checked. The listeners are found through the group below, not on the
     // joining entity.
     return entity.hasBattleProxyJoinUnit;
 }
 protected override void Execute(System.Collections.Generic.List<BattleEntity> entities) {
     foreach (BattleEntity entity in entities) {
         Battle.Proxy.JoinUnitComponent component = entity.battleProxyJoinUnit;
         // Iterates a fresh snapshot of the listening entities for each joining entity, so group
         // changes during a callback do not disturb this loop.
         foreach (BattleEntity listeningEntity in _listeners.GetEntities(_entityBuffer)) {
             _listenerBuffer.Clear();
             _listenerBuffer.AddRange((System.Collections.Generic.IEnumerable<IBattleProxyAnyJoinUnitListener>)listeningEntity.battleProxyAnyJoinUnitListener.value);
             foreach (IBattleProxyAnyJoinUnitListener listener in _listenerBuffer) {
                 // Passes the joining entity with WorldUnitEid, SlotIdx and Team, all read from
                 // the component captured before the inner loops.
                 listener.OnBattleProxyAnyJoinUnit(entity, component.WorldUnitEid, component.SlotIdx, component.Team);
             }
         }
     }
 }
}
