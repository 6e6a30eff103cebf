/*
 * Keeps one prebuilt instance of each of a set of component types as private static readonly
 * fields of BattleEntity, created once when the class's static fields are initialized and shared
 * by every BattleEntity instead of being built per entity. Since the fields are private, only
 * members of BattleEntity, in any part of this partial class, can reach them; nothing in this part
 * reads them. The readonly modifier stops a reference from being replaced after initialization,
 * but it does not stop a change to an instance's own state, and such a change would show on every
 * entity holding that instance.
 */
using Entitas;

public sealed partial class BattleEntity : Entity, IBattleNameEntity, IDontDestroyOnResetEntity, IIdEntity, IReadyToDeactivateEntity, ITimerEntity
{
    /// <summary>
    /// Each field name is the type's full dotted name in camel case with the dots dropped, so
    /// Battle.ActiveSkill.EffectInstComponent becomes battleActiveSkillEffectInstComponent; keeping
    /// to that rule lets a maintainer find the field for a type, or name a new one, without
    /// guessing.
    /// </summary>
    private static readonly Battle.ActiveSkill.EffectInstComponent battleActiveSkillEffectInstComponent = new Battle.ActiveSkill.EffectInstComponent();
    private static readonly Battle.ActiveSkill.IsGoodEffectComponent battleActiveSkillIsGoodEffectComponent = new Battle.ActiveSkill.IsGoodEffectComponent();
    private static readonly Battle.ActiveSkill.PermanentComponent battleActiveSkillPermanentComponent = new Battle.ActiveSkill.PermanentComponent();
    /// <summary>
    /// Where the type name lacks the Component ending, as Battle.Arena.Bazaar does, the field name
    /// still gains it, giving battleArenaBazaarComponent, so searching for the type name alone will
    /// not match such fields exactly.
    /// </summary>
    private static readonly Battle.Arena.Bazaar battleArenaBazaarComponent = new Battle.Arena.Bazaar();
    /// <summary>
    /// Each initializer calls a parameterless constructor, so every type listed here must keep an
    /// accessible one; giving a type a required constructor argument would stop this class from
    /// compiling.
    /// </summary>
    private static readonly Battle.AttackAlwaysCriticalComponent battleAttackAlwaysCriticalComponent = new Battle.AttackAlwaysCriticalComponent();
    private static readonly Battle.AttackCancellableComponent battleAttackCancellableComponent = new Battle.AttackCancellableComponent();
    private static readonly Battle.AttackDodgedComponent battleAttackDodgedComponent = new Battle.AttackDodgedComponent();
    private static readonly Battle.AttackForceCreateMissileComponent battleAttackForceCreateMissileComponent = new Battle.AttackForceCreateMissileComponent();
    private static readonly Battle.AttackHANNAHTypeCNormalComponent battleAttackHANNAHTypeCNormalComponent = new Battle.AttackHANNAHTypeCNormalComponent();
    private static readonly Battle.AttackIgnoreDefComponent battleAttackIgnoreDefComponent = new Battle.AttackIgnoreDefComponent();
    private static readonly Battle.AttackTriggerActiveSkillBuffComponent battleAttackTriggerActiveSkillBuffComponent = new Battle.AttackTriggerActiveSkillBuffComponent();
    /// <summary>
    /// Same suffix rule as the Bazaar field: Battle.BEATRICEAnchorAttackTargetDodged has no
    /// Component ending, yet its field adds one.
    /// </summary>
    private static readonly Battle.BEATRICEAnchorAttackTargetDodged battleBEATRICEAnchorAttackTargetDodgedComponent = new Battle.BEATRICEAnchorAttackTargetDodged();
    private static readonly Battle.BackgroundComponent battleBackgroundComponent = new Battle.BackgroundComponent();
    private static readonly Battle.BossComponent battleBossComponent = new Battle.BossComponent();
    private static readonly Battle.CarmelitaHealComponent battleCarmelitaHealComponent = new Battle.CarmelitaHealComponent();
    private static readonly Battle.Deck.OutFieldComponent battleDeckOutFieldComponent = new Battle.Deck.OutFieldComponent();
    private static readonly Battle.Deck.PassiveEffect.OutFieldInstComponent battleDeckPassiveEffectOutFieldInstComponent = new Battle.Deck.PassiveEffect.OutFieldInstComponent();
    private static readonly Battle.DefaultSpawnerComponent battleDefaultSpawnerComponent = new Battle.DefaultSpawnerComponent();
    private static readonly Battle.DestroyedComponent battleDestroyedComponent = new Battle.DestroyedComponent();
    private static readonly Battle.DisableSteeringComponent battleDisableSteeringComponent = new Battle.DisableSteeringComponent();
    private static readonly Battle.DummyAttackComponent battleDummyAttackComponent = new Battle.DummyAttackComponent();
    /// <summary>
    /// The Battle.Event instances run from here down to the taunt field; like the rest, each is a
    /// single object, so two entities given the same event instance refer to the identical object
    /// and a reference comparison between them is true.
    /// </summary>
    private static readonly Battle.Event.UnitAirborneComponent battleEventUnitAirborneComponent = new Battle.Event.UnitAirborneComponent();
    private static readonly Battle.Event.UnitBanishComponent battleEventUnitBanishComponent = new Battle.Event.UnitBanishComponent();
    private static readonly Battle.Event.UnitCharmComponent battleEventUnitCharmComponent = new Battle.Event.UnitCharmComponent();
    private static readonly Battle.Event.UnitCurseComponent battleEventUnitCurseComponent = new Battle.Event.UnitCurseComponent();
    private static readonly Battle.Event.UnitDisarmComponent battleEventUnitDisarmComponent = new Battle.Event.UnitDisarmComponent();
    private static readonly Battle.Event.UnitDmgAccRemoveComponent battleEventUnitDmgAccRemoveComponent = new Battle.Event.UnitDmgAccRemoveComponent();
    private static readonly Battle.Event.UnitDmgRestoreRemoveComponent battleEventUnitDmgRestoreRemoveComponent = new Battle.Event.UnitDmgRestoreRemoveComponent();
    private static readonly Battle.Event.UnitDodgeComponent battleEventUnitDodgeComponent = new Battle.Event.UnitDodgeComponent();
    private static readonly Battle.Event.UnitEnlargeComponent battleEventUnitEnlargeComponent = new Battle.Event.UnitEnlargeComponent();
    private static readonly Battle.Event.UnitFearComponent battleEventUnitFearComponent = new Battle.Event.UnitFearComponent();
    private static readonly Battle.Event.UnitGrabbedComponent battleEventUnitGrabbedComponent = new Battle.Event.UnitGrabbedComponent();
    private static readonly Battle.Event.UnitHILLStunComponent battleEventUnitHILLStunComponent = new Battle.Event.UnitHILLStunComponent();
    private static readonly Battle.Event.UnitHILLStunFailedComponent battleEventUnitHILLStunFailedComponent = new Battle.Event.UnitHILLStunFailedComponent();
    private static readonly Battle.Event.UnitMissComponent battleEventUnitMissComponent = new Battle.Event.UnitMissComponent();
    private static readonly Battle.Event.UnitPersevereRemoveComponent battleEventUnitPersevereRemoveComponent = new Battle.Event.UnitPersevereRemoveComponent();
    private static readonly Battle.Event.UnitTauntComponent battleEventUnitTauntComponent = new Battle.Event.UnitTauntComponent();
    private static readonly Battle.FiredMissileComponent battleFiredMissileComponent = new Battle.FiredMissileComponent();
    private static readonly Battle.GlobalSkill.PlayingEffectComponent battleGlobalSkillPlayingEffectComponent = new Battle.GlobalSkill.PlayingEffectComponent();
    private static readonly Battle.HILLAttackComponent battleHILLAttackComponent = new Battle.HILLAttackComponent();
    private static readonly Battle.HILLStunAttackComponent battleHILLStunAttackComponent = new Battle.HILLStunAttackComponent();
    private static readonly Battle.HealComponent battleHealComponent = new Battle.HealComponent();
    /// <summary>
    /// Because this instance lives in a static field, it is created once for the whole run and is
    /// not rebuilt when an entity is reset or reused.
    /// </summary>
    private static readonly Battle.Listener.UIComponent battleListenerUIComponent = new Battle.Listener.UIComponent();
    private static readonly Battle.MainAttackComponent battleMainAttackComponent = new Battle.MainAttackComponent();
    private static readonly Battle.MeleeAttackComponent battleMeleeAttackComponent = new Battle.MeleeAttackComponent();
    private static readonly Battle.MeleeUnitComponent battleMeleeUnitComponent = new Battle.MeleeUnitComponent();
    private static readonly Battle.PortalComponent battlePortalComponent = new Battle.PortalComponent();
    /// <summary>
    /// Battle.PortalState.CombatComponent and Battle.UnitState.CombatComponent, like the two
    /// DeadComponent types, are different types in different namespaces; only the namespace part of
    /// the field name keeps battlePortalStateCombatComponent apart from
    /// battleUnitStateCombatComponent.
    /// </summary>
    private static readonly Battle.PortalState.CombatComponent battlePortalStateCombatComponent = new Battle.PortalState.CombatComponent();
    private static readonly Battle.PortalState.DeadComponent battlePortalStateDeadComponent = new Battle.PortalState.DeadComponent();
    private static readonly Battle.Proxy.DamageByCurseComponent battleProxyDamageByCurseComponent = new Battle.Proxy.DamageByCurseComponent();
    private static readonly Battle.Proxy.TrueDamageComponent battleProxyTrueDamageComponent = new Battle.Proxy.TrueDamageComponent();
    private static readonly Battle.RangeUnitComponent battleRangeUnitComponent = new Battle.RangeUnitComponent();
    private static readonly Battle.ResetCmdComponent battleResetCmdComponent = new Battle.ResetCmdComponent();
    /// <summary>
    /// The three Battle.Unit.D9 types follow the usual naming rule, so
    /// Battle.Unit.D9.DiggingInComponent maps to battleUnitD9DiggingInComponent with the namespace
    /// segment kept as written.
    /// </summary>
    private static readonly Battle.Unit.D9.DiggingInComponent battleUnitD9DiggingInComponent = new Battle.Unit.D9.DiggingInComponent();
    private static readonly Battle.Unit.D9.DiggingOutComponent battleUnitD9DiggingOutComponent = new Battle.Unit.D9.DiggingOutComponent();
    private static readonly Battle.Unit.D9.OnSkillComponent battleUnitD9OnSkillComponent = new Battle.Unit.D9.OnSkillComponent();
    private static readonly Battle.Unit.DroppedComponent battleUnitDroppedComponent = new Battle.Unit.DroppedComponent();
    private static readonly Battle.Unit.EnlargeWhenAppearComponent battleUnitEnlargeWhenAppearComponent = new Battle.Unit.EnlargeWhenAppearComponent();
    private static readonly Battle.Unit.ForceUnlockAggroComponent battleUnitForceUnlockAggroComponent = new Battle.Unit.ForceUnlockAggroComponent();
    private static readonly Battle.Unit.HANNAH.TypeCSkillAttackTriggeredComponent battleUnitHANNAHTypeCSkillAttackTriggeredComponent = new Battle.Unit.HANNAH.TypeCSkillAttackTriggeredComponent();
    private static readonly Battle.Unit.HighlightWhenPausedComponent battleUnitHighlightWhenPausedComponent = new Battle.Unit.HighlightWhenPausedComponent();
    /// <summary>
    /// Battle.Unit.IgnoreSpearheadUnitPick is another type without the Component ending whose field
    /// adds it, giving battleUnitIgnoreSpearheadUnitPickComponent.
    /// </summary>
    private static readonly Battle.Unit.IgnoreSpearheadUnitPick battleUnitIgnoreSpearheadUnitPickComponent = new Battle.Unit.IgnoreSpearheadUnitPick();
    private static readonly Battle.Unit.IncidentDpsBossComponent battleUnitIncidentDpsBossComponent = new Battle.Unit.IncidentDpsBossComponent();
    private static readonly Battle.Unit.IncidentSlimeComponent battleUnitIncidentSlimeComponent = new Battle.Unit.IncidentSlimeComponent();
    private static readonly Battle.Unit.PassiveEffect.GlobalApplyTypeComponent battleUnitPassiveEffectGlobalApplyTypeComponent = new Battle.Unit.PassiveEffect.GlobalApplyTypeComponent();
    private static readonly Battle.Unit.PersevereComponent battleUnitPersevereComponent = new Battle.Unit.PersevereComponent();
    private static readonly Battle.Unit.RetreatComponent battleUnitRetreatComponent = new Battle.Unit.RetreatComponent();
    private static readonly Battle.Unit.ScarecrowTypeComponent battleUnitScarecrowTypeComponent = new Battle.Unit.ScarecrowTypeComponent();
    /// <summary>
    /// These six Battle.UnitState instances are separate objects, one per type; nothing here ties
    /// them together, so any rule about which of them an entity may hold at the same time is not
    /// enforced by these fields.
    /// </summary>
    private static readonly Battle.UnitState.AppearComponent battleUnitStateAppearComponent = new Battle.UnitState.AppearComponent();
    private static readonly Battle.UnitState.CombatComponent battleUnitStateCombatComponent = new Battle.UnitState.CombatComponent();
    private static readonly Battle.UnitState.DeadComponent battleUnitStateDeadComponent = new Battle.UnitState.DeadComponent();
    private static readonly Battle.UnitState.InitComponent battleUnitStateInitComponent = new Battle.UnitState.InitComponent();
    private static readonly Battle.UnitState.RetreatComponent battleUnitStateRetreatComponent = new Battle.UnitState.RetreatComponent();
    private static readonly Battle.UnitState.VictoryComponent battleUnitStateVictoryComponent = new Battle.UnitState.VictoryComponent();
    /// <summary>
    /// This type sits in Battle.Unit.Status, not Battle.UnitState, even though it follows the
    /// UnitState group; its field name accordingly starts with battleUnitStatus.
    /// </summary>
    private static readonly Battle.Unit.Status.StaticImmuneForBossComponent battleUnitStatusStaticImmuneForBossComponent = new Battle.Unit.Status.StaticImmuneForBossComponent();
    /// <summary>
    /// Battle.Unit.SyncCameraPosition also lacks the Component ending, so its field is
    /// battleUnitSyncCameraPositionComponent.
    /// </summary>
    private static readonly Battle.Unit.SyncCameraPosition battleUnitSyncCameraPositionComponent = new Battle.Unit.SyncCameraPosition();
    private static readonly Battle.Unit.UsingNormalAttackComponent battleUnitUsingNormalAttackComponent = new Battle.Unit.UsingNormalAttackComponent();
    private static readonly Battle.Unit.UsingSkillComponent battleUnitUsingSkillComponent = new Battle.Unit.UsingSkillComponent();
    /// <summary>
    /// The last two types are outside the Battle namespace, so their field names carry no battle
    /// prefix; their names match the IDontDestroyOnResetEntity and IReadyToDeactivateEntity
    /// interfaces listed on the class declaration.
    /// </summary>
    private static readonly DontDestroyOnResetComponent dontDestroyOnResetComponent = new DontDestroyOnResetComponent();
    /// <summary>
    /// Static field initializers run in the order written, this one last; since no initializer
    /// reads another field, reordering these lines or adding new ones changes no result.
    /// </summary>
    private static readonly ReadyToDeactivateComponent readyToDeactivateComponent = new ReadyToDeactivateComponent();
}
