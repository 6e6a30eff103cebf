using Entitas;

public sealed partial class BattleMatcher {

    /// <summary>
    /// Every field here is private, since no modifier is given, and static but not readonly. Each
    /// starts as null, and one copy is shared by every caller in the application domain. Only code
    /// inside BattleMatcher, in any of its partial declarations, can read or replace it. None has
    /// an initializer, so the order of declaration sets up no initialization sequence, and moving a
    /// line changes nothing at run time.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherAcceleration;
    /// <summary>
    /// The field type IMatcher&lt;BattleEntity&gt; ties each value to BattleEntity at compile time.
    /// A matcher built for another entity type cannot be stored here, and a value from here cannot
    /// be passed where a matcher for another entity type is expected.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherAirborneAccel;
    /// <summary>
    /// Entries run in ordinal, case-sensitive order of each name with "Component" appended. Keeping
    /// to that rule shows where a new field goes and where to look for an existing one. A stem and
    /// its longer names therefore stay together, except that a longer name whose next character
    /// sorts below 'C' comes before the bare stem.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAccumHP;
    /// <summary>
    /// The names with "Any" placed after the "BattleActiveSkill" stem cluster here, away from the
    /// names they extend. The DmgAcc entry, for instance, sits further down with the other
    /// ActiveSkill names. A search for everything tied to one state has to cover both spellings.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyAccumHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyAuraListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyBuffDebuffInstListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgAccListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgImmuneListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDmgRestoreListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotDamageListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotHealListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBleedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBuffListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveBurnListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemoveDebuffListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAnyDotRemovePoisonListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillAura;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillBonus;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillBuffDebuffInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillCarawayAura;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillCurrentID;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDmgAcc;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDmgImmune;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDmgRestore;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotDuration;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBleed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBuff;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveBurn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemoveDebuff;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillDotRemovePoison;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillEffectInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillEffectOverride;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillIsGoodEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillPermanent;
    static Entitas.IMatcher<BattleEntity> _matcherBattleActiveSkillTriggered;
    /// <summary>
    /// Names that start "BattleAny" sort under 'A', ahead of most other Battle names, so
    /// BattleAnyAssetListener lies well before BattleAsset. Look for these by the "Any" stem rather
    /// than next to their subject.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleAnyAssetListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAnyPenetrationAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAnyProtectorInstListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAnySplashAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAnyTimerInciEsncEnemySpawnListGenListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleArealEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleArenaBazaar;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAsset;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackActionID;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackAirborne;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackAlwaysCritical;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackAttenuation;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackBanish;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackBuffData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackBuffDataLink;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCancellable;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCharm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCooltimeReset;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCurse;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCustomCCEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCustomFollowFireProjectile;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCustomStartBone;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackCustomStartPos;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDamageDivider;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDebuffBonusDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDisarm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDispel;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDodged;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackDotPoisonBonusDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackEnlarge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackFear;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackForceCreateMissile;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackGlowEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackGroup;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackGroupEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackHANNAHTypeCNormal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackHILLStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackHitSound;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackIgnoreDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackLogicExtension;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackMaxHPProportionDmg;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackMode;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackProtector;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackPuppet;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackPushUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackRecovery;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackShackle;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackShrink;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackSilence;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackSleep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackTaunt;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackTriggerActiveSkillBuff;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackUnitHitEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackVamp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackViewExtension;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAttackerInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAuraEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleAutoTargetChangeAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorAttackState;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorAttackStateListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorAttackTargetDodged;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorShotHitInterpolate;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBEATRICEAnchorShotHitInterpolateListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBackground;
    /// <summary>
    /// As an example of the ordering, "BattleBaseStatADAmpComponent" and
    /// "BattleBaseStatADComponent" first differ at 'A' against 'C', so ADAmp comes before plain AD.
    /// ADDef follows AD because 'C' precedes 'D'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADAmp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAD;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADDmgReduce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADDod;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADIgnoreDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADPene;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatADRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPAmp;
    /// <summary>
    /// The AP names follow the same rule as the AD names, so APAmp comes before AP and AP before
    /// APDef.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPDmgReduce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPDod;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPIgnoreDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPPene;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAPRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAtkDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatAtkRange;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatCriDmg;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatCriRate;
    /// <summary>
    /// Ordinal order puts uppercase before lowercase. "CriR" sorts before "Crid" because 'R' is
    /// 0x52 and 'd' is 0x64, so CridRes follows CriRate.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatCridRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatHPRestore;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatHealInc;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBaseStatMoveSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleBoss;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCarmelitaHeal;
    /// <summary>
    /// A name that is another name plus "Listener" lands right after it, because the 'C' of
    /// "Component" precedes 'L'. CurHP and CurHPListener show this, and the same holds for every
    /// such pair below.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurProtectorCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurveFireAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurveFireAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurveFireHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleCurveFireHealListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyInFieldUnitsListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyOutFieldUnitsListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyTimerJoinCooltimeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyTimerSkillCooltimeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyUnitHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyUnitListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyUnitMaxHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckAnyUserTimerGlobalJoinCooltimeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckEnemyMaxGlobalJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckEnemyTimerGlobalJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckInFieldUnits;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckMaxJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckMaxSkillCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckOutField;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckOutFieldUnits;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldCoolReduce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldHPRecover;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldRevive;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckPassiveEffectOutFieldReviveInterval;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckTimerJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckTimerOFDReviveCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckTimerSkillCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUnitHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUnitMaxHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUnitRemainHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUserMaxGlobalJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDeckUserTimerGlobalJoinCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDefaultSpawner;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDestroyed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDestroyedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDisableSteering;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDropFireAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDropFireAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDropItem;
    static Entitas.IMatcher<BattleEntity> _matcherBattleDummyAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEndlessSpawner;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEnemyGroupSpawnerGroupWorldEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEnemyGroupUnitLeftCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEntityManageService;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventAnyDamageNumListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventAnyGlobalSkillFinishedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventAnyGlobalSkillTriggeredListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventDamageNum;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventGlobalSkillFinished;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventGlobalSkillTriggered;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventGlow;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventGlowListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAirborne;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAirborneListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAnimCommand;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAnimCommandListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAnimTriggeredSkillIdx;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAssassinMoved;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitAssassinMovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitBanish;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitBanishListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitCharm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitCharmListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitCurse;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitCurseListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDisarm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDisarmListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgAccGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgAccGenListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgAccRemove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgAccRemoveListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgRestoreGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgRestoreGenListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgRestoreRemove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDmgRestoreRemoveListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDodge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitDodgeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitEnlarge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitEnlargeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitFear;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitFearListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitGrabbed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitGrabbedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHILLStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHILLStunFailed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHILLStunFailedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHILLStunListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHitEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitHitEffectListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitImmuneCC;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitImmuneCCListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitMiss;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitMissListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPersevereGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPersevereGenListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPersevereRemove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPersevereRemoveListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorGenListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorHitListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorRemove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitProtectorRemoveListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPuppet;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitPuppetListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitShackle;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitShackleListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitShrink;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitShrinkListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSilence;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSilenceListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSleep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSleepListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSoundEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitSoundEffectListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitStunListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitTaunt;
    static Entitas.IMatcher<BattleEntity> _matcherBattleEventUnitTauntListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFaceDir;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFaceDirListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADAmp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAD;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADDmgReduce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADDod;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADIgnoreDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADPene;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatADRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPAmp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPDmgReduce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPDod;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPIgnoreDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPPene;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAPRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAtkDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatAtkRange;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatCriDmg;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatCriRate;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatCridRes;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatHPRestore;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatHealInc;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFinalStatMoveSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFiredMissile;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFiredMissileListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFixedDestinationMissile;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFixedDestinationMissileListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFollowFireAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleFollowFireAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGDUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGameData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGlobalSkillEntryTypeTriggered;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGlobalSkillInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGlobalSkillPlayingEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGlobalSkillTimer;
    static Entitas.IMatcher<BattleEntity> _matcherBattleGlobalSkillTriggered;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHILLAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHILLStunAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHILLStunSplashAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHelenaAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleHelenaAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleIncidentSlimeSpawnerStep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleListenerUI;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerAnyDataListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerDataInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerDodge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerMiss;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerMonsterStat;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLoggerProtect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleLogicService;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMainAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMeleeAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMeleeAttackListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMeleeUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMissileResult;
    static Entitas.IMatcher<BattleEntity> _matcherBattleMissileResultListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleName;
    static Entitas.IMatcher<BattleEntity> _matcherBattleNoDamageAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleNonTargetAttackEffectType;
    static Entitas.IMatcher<BattleEntity> _matcherBattleObjectLookupService;
    static Entitas.IMatcher<BattleEntity> _matcherBattleOwnerUnitEID;
    static Entitas.IMatcher<BattleEntity> _matcherBattleParentUnitDOPEEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleParentUnitDOPEEidListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePeneAttackAttachedUnitEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePeneAttackDistance;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePenetrationAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePenetrationAttackExcludeUnitEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePenetrationAttackOnlyForUnitEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePersevereTriggeredWorldUnitEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePortal;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePortalStateCombat;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePortalStateDead;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePortalStateTransition;
    static Entitas.IMatcher<BattleEntity> _matcherBattlePortalStateTransitionListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProtectorInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyAddHealBonusPct;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyAnyJoinUnitListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyAnySwapUnitListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyCCCastUnitEid;
    /// <summary>
    /// "CCCast" and "CCComponent" first differ at 'a' against 'o', so CCCastUnitEid comes before
    /// plain CC. CurseCastUnitData then follows because 'C' precedes 'u'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyCC;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyCurseCastUnitData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyDamageByCurse;
    /// <summary>
    /// DamageByCurse comes before plain Damage because 'B' precedes 'C'. DamageIncidentGroupIndex
    /// follows it because 'C' precedes 'I'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyDamageIncidentGroupIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyDispel;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyDrop;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyGrabberMissileEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyHILLStunOwnerEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyJoinUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyPush;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyRecovery;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyRetreatUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxySwapUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyTrueDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleProxyUnitRevive;
    static Entitas.IMatcher<BattleEntity> _matcherBattleRangeUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleResetCmd;
    static Entitas.IMatcher<BattleEntity> _matcherBattleShieldInst;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSingleAtkToSplashAtkInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSoundAnyEffectListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSoundEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSpawnerIncidentDefGroupIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSpawnerSpawnGroupIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashAttackActionLimitInfo;
    /// <summary>
    /// SplashAttackActionLimitInfo comes before plain SplashAttack because its 'A' precedes the 'C'
    /// of "Component".
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSplashExcludeTarget;
    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsDeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsSkillCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleStatisticsUnitID;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPE;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPEEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleSubUnitDOPEEidListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTargetInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTeam;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestAnyEffectiveAreaListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestConfigSuppressBattleViewDamageNum;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestEffectiveArea;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestFreezeDodge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestFreezeSkillCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestRandomValue;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeMove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeNormalAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeSkillAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTestUnitFreezeSkillCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerClashBossActivationDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerGlobalSkillPreDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerGroupEnemySpawnListGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerInciEsncEnemySpawnListGen;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerPreAtkDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerPreSkillDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitAppearDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitAtkDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitDeadDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitForceKillDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitRetreatDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleTimerUnitSkillDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAIAggroChangeHitCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAIAggroChangeTime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitActivatedSkillIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAffectedAuraEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAggroEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAggroLocked;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAnyPortalHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitArtInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAtkCooltimeResetOn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAtkSpeedRate;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAtkSpeedRateListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAttackSequence;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAttackSequenceD9TargetUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitAttenuationAttackHitInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARAWAYSkillHitDispel1;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARAWAYSkillInvincible;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARMELITAGangEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARMELITAJumpDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARMELITANormalAttackTarget;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARMELITAPrevYPos;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARMELITAReturnDist;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCARTERTimerSkillHealEffectDuration;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCameraPosition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateD9Digging;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateD9DiggingListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateDisabled;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateJump;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateJumpListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateMove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateScarecrow;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateScarecrowListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateSlotPointMove;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateTransition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCombatStateTransitionListener;
    /// <summary>
    /// Plain BattleUnit sits in the middle of the BattleUnit block, not at its head.
    /// "BattleUnitCom" is shared with the CombatState names, and the next letters are 'b' against
    /// 'p', so those names come first. "Com" then precedes "Coo", so CooltimeReset follows it.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCooltimeReset;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitCreatedFromOutField;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9AttackProcessed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9DiggedIn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9DiggedOut;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9DiggingIn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9DiggingOut;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9OnSkill;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9ReturnPosition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9ReturnPositionListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitD9TimerDigDelay;
    /// <summary>
    /// Uppercase sorts first, so DOPESelectedSkillIndex ('O') comes before DeadTick ('e').
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitDOPESelectedSkillIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitDeadTick;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitDeckSkillBonus;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitDropped;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitDropper;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitERIKANormalAttackTarget;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitERIKAReturnPosition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitEnlargeWhenAppear;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitForceUnlockAggro;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitGDAI;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHANNAHTypeASkillAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHANNAHTypeASkillTargetList;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHANNAHTypeCSkillAttackTriggered;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHELENATimerSkillHealDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHPRestore;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitHighlightWhenPaused;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIgnoreSpearheadUnitPick;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIncidentDefGroupIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIncidentDpsBoss;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitIncidentSlime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitInitialMoveSpeedBoost;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitJumpSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitJumped;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKATEStackCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKATEStackCountListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGNormalAtkAggro;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerReturnPos;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillFinished;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillHit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillReturn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitKING_LANGTimerSkillStart;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLEONIDASTimerSkillHealDebuffDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLEONIDASTimerStatueDuration;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitLanded;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWADishIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWAEventWardPlaced;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWAEventWardPlacedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMORIHWATimerWardBounce;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveForbidden;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveSpeedRate;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveSpeedRateListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitMoveTargetEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOFireSkillMissileIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOPlantAttacked;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOSkillIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNKAHOTimerSkillStart;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNonPausable;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitNormalAttackForbidden;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitOJUsingSkillToEnemy;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectActiveType;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAnyActiveTypeListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkActiveEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAddAD;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAddAP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkAllRemoveBuff;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkCC;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkCooltimeReset;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkHPBelow;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkHPTrueDmg;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreADDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreAPDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkIgnoreTotalDef;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkPush;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkRcvyDsp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkTwice;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAtkVamp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectAura;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectBuffTime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCCTime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCridDecrease;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectCrirDecrease;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectDebuffTime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectDeckCooltime;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectGlobalApplyType;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectHitActiveEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectHitCC;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectHitHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectHitStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectHitThorn;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectImmuneTo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectLastingHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectLoseHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectLoseHPCurStep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectNKAHOToken;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectOwnerEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectOwnerPartyTeam;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectOwnerWorldEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectPersevere;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectPushDecrease;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectStunDecrease;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTargetType;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTrigger;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerCountStash;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerRelicSetData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerTimer;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerTimerStash;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerUnitWorldEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPassiveEffectTriggerUnitWorldEidStash;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPersevere;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPortalHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPortalMaxHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPrevNormalAggroEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertyBoxArea;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertyPreAtkDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertyPreSkillDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertyRadius;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertySkillDelays;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPropertySpineInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitPuppetAccumAtkCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitRetreat;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitReturnJumpPosition;
    /// <summary>
    /// The SHI_YAN names come before ScarecrowType because their second letter, 'H', is uppercase
    /// and the 'c' of ScarecrowType is lowercase.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSHI_YANNormalAttackDeliver;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSHI_YANNormalAttackDeliverRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitScarecrowType;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSelectedGDAI;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldEIDs;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldEIDsListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldTotalCurHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldTotalCurHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldTotalMaxHP;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitShieldTotalMaxHPListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSkillAttackForbidden;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSkillCooltimeBonus;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSkillSelectTypeIDs;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSkillSpeedRate;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSkillSpeedRateListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSleepAccumAtkCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSoundInfo;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSpawnGroupIndex;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSpawnList;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSpawnedCount;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSpawner;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSpawnerSpeedBoost;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatStash;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateAnyAppearListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateAnyDeadListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateAnyRetreatListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateAppear;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateCombat;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateDead;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateInit;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateInitListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateRetreat;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateTransition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateTransitionListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStateVictory;
    /// <summary>
    /// RemovedListener names also land directly after their subject, as
    /// StatusAirborneRemovedListener does after StatusAirborne, because 'C' precedes 'R'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusAirborne;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusAirborneRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusBanish;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusBanishRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusBanishSubStatusInstEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusBreakaway;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusCharm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusCharmRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusCharmSubStatusInstEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusCurse;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusCurseRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusDisarm;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusDisarmRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusEnlarge;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusEnlargeRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusFear;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusFearRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusGrabbed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusGrabbedRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusHILLStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusHILLStunRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToAllCC;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToBadEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToDamage;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToGoodEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToHeal;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusImmuneToRcvyDsp;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusNontargetableToAlly;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusNontargetableToOpponent;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusOwnerEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusPuppet;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusPuppetRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusShackle;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusShackleRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusShrink;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusShrinkRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSilence;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSilenceRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSleep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSleepRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStaticImmuneForBoss;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStun;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusStunRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSuperArmor;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusSuperArmorSubStatusInstEids;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusTaunt;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitStatusTauntRemovedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitSyncCameraPosition;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTeleporter;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerAggroInterval;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerAssassinUnitFirstWarpDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerJumpDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTimerReturnJumpDelay;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTokenParentEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitTutoEventProcessed;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitURYUBounceAttackBonus;
    /// <summary>
    /// URYUBounceAttackBonus comes before plain URYUBounceAttack because 'B' precedes 'C'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitURYUBounceAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitUsingNormalAttack;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitUsingSkill;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitWorldEid;
    static Entitas.IMatcher<BattleEntity> _matcherBattleUnitYUSNATimerEnhanceBuff;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyEffectDataListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyEffectGroupListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewAnyUnitBodyEffectListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewDispelHappened;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewDispelHappenedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewEffectData;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewEffectGroup;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewIncidentGoldHPStep;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewRecoveryHappened;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewRecoveryHappenedListener;
    static Entitas.IMatcher<BattleEntity> _matcherBattleViewUnitBodyEffect;
    static Entitas.IMatcher<BattleEntity> _matcherBattleWardAuraEid;
    /// <summary>
    /// WardAuraEid comes before plain Ward because 'A' precedes 'C'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherBattleWard;
    /// <summary>
    /// Names without the "Battle" stem come after the Battle block only because their first letters
    /// follow 'B'. Acceleration and AirborneAccel start with 'A', so they sit at the very top.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherDontDestroyOnReset;
    static Entitas.IMatcher<BattleEntity> _matcherFollowPosition;
    static Entitas.IMatcher<BattleEntity> _matcherId;
    static Entitas.IMatcher<BattleEntity> _matcherLastPosition;
    static Entitas.IMatcher<BattleEntity> _matcherOverrideSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherPosition;
    static Entitas.IMatcher<BattleEntity> _matcherPositionListener;
    static Entitas.IMatcher<BattleEntity> _matcherReadyToDeactivate;
    static Entitas.IMatcher<BattleEntity> _matcherSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherSpeedListener;
    static Entitas.IMatcher<BattleEntity> _matcherTimer;
    /// <summary>
    /// TimerOverrideSpeed follows Timer because 'C' precedes 'O'.
    /// </summary>
    static Entitas.IMatcher<BattleEntity> _matcherTimerOverrideSpeed;
    static Entitas.IMatcher<BattleEntity> _matcherVisible;
    static Entitas.IMatcher<BattleEntity> _matcherVisibleListener;
    static Entitas.IMatcher<BattleEntity> _matcherYAxisSpeed;
}
