/// <summary>
/// Gives every battle component type a fixed integer index and keeps, for each index, its name
/// string and its System.Type, so other code can move between an index, a name and a type. The
/// constants run from 0 to 695 without gaps. TotalComponents is their count, and componentNames and
/// componentTypes are parallel arrays in which position i belongs to the constant whose value is i.
/// The three parts agree only while they are edited together: inserting a component means adding
/// its constant, name and type at the same position, then renumbering every later constant and
/// TotalComponents. Lookups are plain array indexing, so going from index to name or type is
/// direct, while going from type to index needs a scan of componentTypes.
/// </summary>
public static class BattleComponentsLookup {
    /// <summary>
    /// Index 0 opens the range, with componentNames[0] = "Acceleration" and componentTypes[0] =
    /// AccelerationComponent. That type sits outside the Battle namespace, so the Battle prefix
    /// carried by most names is not shared by every entry.
    /// </summary>
    public const int Acceleration = 0;
    /// <summary>
    /// These are const fields, so the C# compiler copies each value into every place that uses it.
    /// An assembly built against an older numbering keeps its old numbers until it is recompiled,
    /// even after the values here change.
    /// </summary>
    public const int AirborneAccel = 1;
    /// <summary>
    /// Indices 2 to 24 map to types in the Battle.ActiveSkill namespace, and the flattened name
    /// puts ActiveSkill after Battle. For example, index 2 gives
    /// Battle.ActiveSkill.AccumHPComponent.
    /// </summary>
    public const int BattleActiveSkillAccumHP = 2;
    public const int BattleActiveSkillAura = 3;
    /// <summary>
    /// The name pairs Battle.ActiveSkill.BonusComponent with nothing else in this table.
    /// BattleUnitDeckSkillBonus (351) is a separate type, Battle.Unit.DeckSkillBonusComponent, so
    /// the two must not be treated as one index.
    /// </summary>
    public const int BattleActiveSkillBonus = 4;
    public const int BattleActiveSkillBuffDebuffInst = 5;
    /// <summary>
    /// The CarawayAura spelling here differs in case from the Battle.Unit.CARAWAY namespace used at
    /// 332 and 333. A search by the text CARAWAY that is case-sensitive finds only the later two.
    /// </summary>
    public const int BattleActiveSkillCarawayAura = 6;
    /// <summary>
    /// Maps to Battle.ActiveSkill.CooltimeComponent. Battle.BaseStat.CooltimeComponent (100) and
    /// Battle.FinalStat.CooltimeComponent (210) share the short type name, so only the full
    /// constant name or the full type name tells the three apart.
    /// </summary>
    public const int BattleActiveSkillCooltime = 7;
    public const int BattleActiveSkillCurrentID = 8;
    /// <summary>
    /// Index 9 has a companion listener name, BattleActiveSkillAnyDmgAccListener, at 554. The Event
    /// entries BattleEventUnitDmgAccGen (163) and BattleEventUnitDmgAccRemove (164) are distinct
    /// types in Battle.Event with their own listener names at 596 and 597.
    /// </summary>
    public const int BattleActiveSkillDmgAcc = 9;
    public const int BattleActiveSkillDmgImmune = 10;
    public const int BattleActiveSkillDmgRestore = 11;
    public const int BattleActiveSkillDotDamage = 12;
    /// <summary>
    /// DotDuration (13) is one of the ten ActiveSkill entries with no listener name in the 551–563
    /// range. The others are Bonus, CarawayAura, Cooltime, CurrentID, EffectInst, EffectOverride,
    /// IsGoodEffect, Permanent and Triggered. The remaining thirteen have one each.
    /// </summary>
    public const int BattleActiveSkillDotDuration = 13;
    public const int BattleActiveSkillDotHeal = 14;
    public const int BattleActiveSkillDotRemoveBleed = 15;
    public const int BattleActiveSkillDotRemoveBuff = 16;
    public const int BattleActiveSkillDotRemoveBurn = 17;
    public const int BattleActiveSkillDotRemoveDebuff = 18;
    public const int BattleActiveSkillDotRemovePoison = 19;
    public const int BattleActiveSkillEffectInst = 20;
    public const int BattleActiveSkillEffectOverride = 21;
    public const int BattleActiveSkillIsGoodEffect = 22;
    public const int BattleActiveSkillPermanent = 23;
    /// <summary>
    /// The last ActiveSkill entry, Battle.ActiveSkill.TriggeredComponent. It is distinct from
    /// Battle.GlobalSkill.TriggeredComponent at 227 and from the Event type
    /// Battle.Event.GlobalSkillTriggered at 153, although all three names end in Triggered.
    /// </summary>
    public const int BattleActiveSkillTriggered = 24;
    /// <summary>
    /// From here the types sit directly in the Battle namespace unless the flattened name hides a
    /// sub-namespace. Index 25 gives Battle.ArealEffectComponent.
    /// </summary>
    public const int BattleArealEffect = 25;
    /// <summary>
    /// Maps to Battle.Arena.Bazaar, a type with no Component suffix. Names in componentNames are
    /// therefore stored as literal strings and cannot be rebuilt by stripping a suffix from the
    /// type name.
    /// </summary>
    public const int BattleArenaBazaar = 26;
    public const int BattleAsset = 27;
    /// <summary>
    /// Maps to Battle.Attack.AttenuationComponent in a Battle.Attack namespace, while its neighbour
    /// at 29 is Battle.AttackActionIDComponent directly in Battle. The BattleAttack prefix alone
    /// does not show which namespace holds the type.
    /// </summary>
    public const int BattleAttackAttenuation = 28;
    /// <summary>
    /// Index 29 gives Battle.AttackActionIDComponent. From here to 76 the Attack entries, apart
    /// from 28, are plain Battle types whose class names begin with Attack.
    /// </summary>
    public const int BattleAttackActionID = 29;
    public const int BattleAttackAirborne = 30;
    public const int BattleAttackAlwaysCritical = 31;
    public const int BattleAttackBanish = 32;
    public const int BattleAttackBuffData = 33;
    public const int BattleAttackBuffDataLink = 34;
    public const int BattleAttackCancellable = 35;
    public const int BattleAttackCharm = 36;
    public const int BattleAttackCooltimeReset = 37;
    public const int BattleAttackCurse = 38;
    public const int BattleAttackCustomCCEffect = 39;
    public const int BattleAttackCustomFollowFireProjectile = 40;
    public const int BattleAttackCustomStartBone = 41;
    public const int BattleAttackCustomStartPos = 42;
    public const int BattleAttackDamageDivider = 43;
    public const int BattleAttackDebuffBonusDamage = 44;
    public const int BattleAttackDisarm = 45;
    public const int BattleAttackDispel = 46;
    public const int BattleAttackDodged = 47;
    public const int BattleAttackDotPoisonBonusDamage = 48;
    public const int BattleAttackEnlarge = 49;
    /// <summary>
    /// Maps to Battle.AttackerInfoComponent. It sits among the Attack entries, but its class name
    /// begins with Attacker rather than Attack plus a feature word.
    /// </summary>
    public const int BattleAttackerInfo = 50;
    public const int BattleAttackFear = 51;
    public const int BattleAttackForceCreateMissile = 52;
    public const int BattleAttackGlowEffect = 53;
    public const int BattleAttackGroup = 54;
    public const int BattleAttackGroupEid = 55;
    /// <summary>
    /// Maps to Battle.AttackHANNAHTypeCNormalComponent directly in Battle. The BattleUnitHANNAH
    /// entries at 359 to 361 instead map into the Battle.Unit.HANNAH namespace, so the same
    /// capitalised word lands in two different places.
    /// </summary>
    public const int BattleAttackHANNAHTypeCNormal = 56;
    /// <summary>
    /// Index 57 gives Battle.AttackHILLStunComponent. The HILL word recurs at 171, 172, 230 to 232,
    /// 274 and 476 in separate types and namespaces, each with its own index.
    /// </summary>
    public const int BattleAttackHILLStun = 57;
    public const int BattleAttackHitSound = 58;
    public const int BattleAttackIgnoreDef = 59;
    public const int BattleAttackLogicExtension = 60;
    public const int BattleAttackMaxHPProportionDmg = 61;
    public const int BattleAttackMode = 62;
    public const int BattleAttackProtector = 63;
    public const int BattleAttackPuppet = 64;
    public const int BattleAttackPushUnit = 65;
    public const int BattleAttackRecovery = 66;
    public const int BattleAttackShackle = 67;
    public const int BattleAttackShrink = 68;
    public const int BattleAttackSilence = 69;
    public const int BattleAttackSleep = 70;
    public const int BattleAttackStun = 71;
    public const int BattleAttackTaunt = 72;
    /// <summary>
    /// Index 73 gives Battle.AttackTriggerActiveSkillBuffComponent, a Battle type despite the
    /// ActiveSkill text in its name. It is not part of the Battle.ActiveSkill range 2 to 24.
    /// </summary>
    public const int BattleAttackTriggerActiveSkillBuff = 73;
    public const int BattleAttackUnitHitEffect = 74;
    public const int BattleAttackVamp = 75;
    public const int BattleAttackViewExtension = 76;
    /// <summary>
    /// Maps to Battle.AuraEidComponent. Battle.Ward.AuraEidComponent at 549 shares the short type
    /// name, so comparing Type.Name alone would confuse the two.
    /// </summary>
    public const int BattleAuraEid = 77;
    public const int BattleAutoTargetChangeAttack = 78;
    public const int BattleBackground = 79;
    /// <summary>
    /// Starts 28 Battle.BaseStat entries, 80 to 107. Battle.FinalStat at 190 to 217 lists the same
    /// stats in the same order, so each FinalStat index is its BaseStat index plus 110 under this
    /// numbering. For example, ADAmp is 80 and 190. Any insertion between the blocks changes that
    /// offset.
    /// </summary>
    public const int BattleBaseStatADAmp = 80;
    /// <summary>
    /// Index 81 gives Battle.BaseStat.ADComponent, which comes after ADAmp (80) in this table. Code
    /// should pick stats by their named constants rather than by assuming where a stat sits
    /// relative to its neighbours.
    /// </summary>
    public const int BattleBaseStatAD = 81;
    public const int BattleBaseStatADDef = 82;
    public const int BattleBaseStatADDmgReduce = 83;
    public const int BattleBaseStatADDod = 84;
    public const int BattleBaseStatADHit = 85;
    public const int BattleBaseStatADIgnoreDef = 86;
    public const int BattleBaseStatADPene = 87;
    public const int BattleBaseStatADRes = 88;
    public const int BattleBaseStatAPAmp = 89;
    public const int BattleBaseStatAP = 90;
    public const int BattleBaseStatAPDef = 91;
    public const int BattleBaseStatAPDmgReduce = 92;
    public const int BattleBaseStatAPDod = 93;
    public const int BattleBaseStatAPHit = 94;
    public const int BattleBaseStatAPIgnoreDef = 95;
    public const int BattleBaseStatAPPene = 96;
    public const int BattleBaseStatAPRes = 97;
    /// <summary>
    /// AtkDelay in BaseStat is 98, and 98 + 110 = 208 is BattleFinalStatAtkDelay. The same short
    /// type name, AtkDelayComponent, exists in both namespaces.
    /// </summary>
    public const int BattleBaseStatAtkDelay = 98;
    public const int BattleBaseStatAtkRange = 99;
    /// <summary>
    /// BaseStat Cooltime at 100 pairs with FinalStat Cooltime at 210 by the 110 offset. ActiveSkill
    /// Cooltime at 7 follows no such offset.
    /// </summary>
    public const int BattleBaseStatCooltime = 100;
    public const int BattleBaseStatCriDmg = 101;
    public const int BattleBaseStatCridRes = 102;
    public const int BattleBaseStatCriRate = 103;
    public const int BattleBaseStatHealInc = 104;
    /// <summary>
    /// Worked pairing: 105 + 110 = 215, BattleFinalStatHP. Of the FinalStat entries, only HP has a
    /// listener name in this table, BattleFinalStatHPListener at 623. No BaseStat entry has one.
    /// </summary>
    public const int BattleBaseStatHP = 105;
    public const int BattleBaseStatHPRestore = 106;
    /// <summary>
    /// The last BaseStat entry. 107 + 110 = 217 is the last FinalStat entry,
    /// BattleFinalStatMoveSpeed, which closes the FinalStat range.
    /// </summary>
    public const int BattleBaseStatMoveSpeed = 107;
    /// <summary>
    /// The BEATRICE entries run from 108 to 111 as types directly in Battle. Listener names exist
    /// at 569, 570 and 571 for 108, 109 and 111, but not for 110.
    /// </summary>
    public const int BattleBEATRICEAnchorAttack = 108;
    public const int BattleBEATRICEAnchorAttackState = 109;
    /// <summary>
    /// Maps to Battle.BEATRICEAnchorAttackTargetDodged, which has no Component suffix, unlike its
    /// three neighbours in the BEATRICE group.
    /// </summary>
    public const int BattleBEATRICEAnchorAttackTargetDodged = 110;
    public const int BattleBEATRICEAnchorShotHitInterpolate = 111;
    public const int BattleBoss = 112;
    /// <summary>
    /// Index 113 gives Battle.CarmelitaHealComponent, in mixed case and directly in Battle. The
    /// capitalised CARMELITA entries at 334 to 338 live in Battle.Unit.CARMELITA instead.
    /// </summary>
    public const int BattleCarmelitaHeal = 113;
    /// <summary>
    /// Maps to Battle.CurHPComponent. Its listener name BattleCurHPListener is at 572, 458 places
    /// later. The gap between a component and its listener differs from pair to pair, so a listener
    /// index cannot be worked out from its component index.
    /// </summary>
    public const int BattleCurHP = 114;
    public const int BattleCurProtectorCount = 115;
    public const int BattleCurveFireAttack = 116;
    public const int BattleCurveFireHeal = 117;
    /// <summary>
    /// Starts the Battle.Deck range, 118 to 140, which holds 23 entries. Indices 125 to 131 go one
    /// namespace deeper, into Battle.Deck.PassiveEffect.
    /// </summary>
    public const int BattleDeckEnemyMaxGlobalJoinCooltime = 118;
    public const int BattleDeckEnemyTimerGlobalJoinCooltime = 119;
    /// <summary>
    /// InFieldUnits (120) and OutFieldUnits (124) have listener names with Any inserted after Deck,
    /// at 575 and 576. They are BattleDeckAnyInFieldUnitsListener and
    /// BattleDeckAnyOutFieldUnitsListener, not the component name with Listener appended.
    /// </summary>
    public const int BattleDeckInFieldUnits = 120;
    public const int BattleDeckMaxJoinCooltime = 121;
    public const int BattleDeckMaxSkillCooltime = 122;
    public const int BattleDeckOutField = 123;
    public const int BattleDeckOutFieldUnits = 124;
    /// <summary>
    /// Maps to Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent. The BattleUnitPassiveEffect
    /// entries at 394 to 446 live in Battle.Unit.PassiveEffect, so the PassiveEffect word in a name
    /// does not by itself fix the parent namespace.
    /// </summary>
    public const int BattleDeckPassiveEffectOutFieldCoolReduce = 125;
    public const int BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval = 126;
    public const int BattleDeckPassiveEffectOutFieldHPRecover = 127;
    public const int BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval = 128;
    public const int BattleDeckPassiveEffectOutFieldInst = 129;
    public const int BattleDeckPassiveEffectOutFieldRevive = 130;
    public const int BattleDeckPassiveEffectOutFieldReviveInterval = 131;
    /// <summary>
    /// Index 132 gives Battle.Deck.TimerJoinCooltimeComponent, whose listener name is at 577. The
    /// neighbouring TimerOFDReviveCooltime (133) has no listener name in this table.
    /// </summary>
    public const int BattleDeckTimerJoinCooltime = 132;
    public const int BattleDeckTimerOFDReviveCooltime = 133;
    public const int BattleDeckTimerSkillCooltime = 134;
    /// <summary>
    /// Maps to Battle.Deck.UnitComponent. This is a different type from BattleUnit (520), which is
    /// Battle.UnitComponent, and from any Battle.Unit.* entry.
    /// </summary>
    public const int BattleDeckUnit = 135;
    public const int BattleDeckUnitHP = 136;
    public const int BattleDeckUnitMaxHP = 137;
    public const int BattleDeckUnitRemainHP = 138;
    /// <summary>
    /// The last Deck entry, Battle.Deck.UserTimerGlobalJoinCooltimeComponent, has a listener name
    /// at 582. Its Enemy counterpart at 119 has none.
    /// </summary>
    public const int BattleDeckUserMaxGlobalJoinCooltime = 139;
    public const int BattleDeckUserTimerGlobalJoinCooltime = 140;
    public const int BattleDefaultSpawner = 141;
    /// <summary>
    /// Maps to Battle.DestroyedComponent, with a listener name at 583. ReadyToDeactivate (688) and
    /// DontDestroyOnReset (681) are separate global types with their own indices.
    /// </summary>
    public const int BattleDestroyed = 142;
    public const int BattleDisableSteering = 143;
    public const int BattleDropFireAttack = 144;
    public const int BattleDropItem = 145;
    public const int BattleDummyAttack = 146;
    /// <summary>
    /// Index 147 gives Battle.EndlessSpawnerComponent and 141 gives Battle.DefaultSpawnerComponent.
    /// Both are distinct from the Battle.Spawner namespace entries at 287 and 288 and from
    /// Battle.UnitSpawnerComponent at 532.
    /// </summary>
    public const int BattleEndlessSpawner = 147;
    public const int BattleEnemyGroupSpawnerGroupWorldEids = 148;
    public const int BattleEnemyGroupUnitLeftCount = 149;
    public const int BattleEntityManageService = 150;
    /// <summary>
    /// Starts 38 Battle.Event entries, 151 to 188. Thirty-seven of them have a listener name in 585
    /// to 621. Only the first three listener names, for 151, 152 and 153, carry Any after Event.
    /// </summary>
    public const int BattleEventDamageNum = 151;
    /// <summary>
    /// Maps to Battle.Event.GlobalSkillFinished, and index 153 maps to
    /// Battle.Event.GlobalSkillTriggered. Neither type ends in Component, unlike the rest of the
    /// Event range.
    /// </summary>
    public const int BattleEventGlobalSkillFinished = 152;
    public const int BattleEventGlobalSkillTriggered = 153;
    public const int BattleEventGlow = 154;
    public const int BattleEventUnitAirborne = 155;
    public const int BattleEventUnitAnimCommand = 156;
    /// <summary>
    /// Index 157 gives Battle.Event.UnitAnimTriggeredSkillIdxComponent. It is the one Event entry
    /// without a listener name, while its neighbour UnitAnimCommand (156) has one at 590.
    /// </summary>
    public const int BattleEventUnitAnimTriggeredSkillIdx = 157;
    public const int BattleEventUnitAssassinMoved = 158;
    public const int BattleEventUnitBanish = 159;
    public const int BattleEventUnitCharm = 160;
    public const int BattleEventUnitCurse = 161;
    public const int BattleEventUnitDisarm = 162;
    public const int BattleEventUnitDmgAccGen = 163;
    public const int BattleEventUnitDmgAccRemove = 164;
    public const int BattleEventUnitDmgRestoreGen = 165;
    public const int BattleEventUnitDmgRestoreRemove = 166;
    public const int BattleEventUnitDodge = 167;
    public const int BattleEventUnitEnlarge = 168;
    public const int BattleEventUnitFear = 169;
    public const int BattleEventUnitGrabbed = 170;
    /// <summary>
    /// HILLStun is 171 and HILLStunFailed is 172, but their listener names appear in the reverse
    /// order, Failed at 604 and the other at 605. The listener range does not mirror component
    /// order, so each listener index must be read by its name.
    /// </summary>
    public const int BattleEventUnitHILLStun = 171;
    public const int BattleEventUnitHILLStunFailed = 172;
    public const int BattleEventUnitHitEffect = 173;
    public const int BattleEventUnitImmuneCC = 174;
    public const int BattleEventUnitMiss = 175;
    public const int BattleEventUnitPersevereGen = 176;
    public const int BattleEventUnitPersevereRemove = 177;
    public const int BattleEventUnitProtectorGen = 178;
    public const int BattleEventUnitProtectorHit = 179;
    public const int BattleEventUnitProtectorRemove = 180;
    public const int BattleEventUnitPuppet = 181;
    public const int BattleEventUnitShackle = 182;
    public const int BattleEventUnitShrink = 183;
    public const int BattleEventUnitSilence = 184;
    public const int BattleEventUnitSleep = 185;
    public const int BattleEventUnitSoundEffect = 186;
    public const int BattleEventUnitStun = 187;
    public const int BattleEventUnitTaunt = 188;
    /// <summary>
    /// Maps to Battle.FaceDirComponent, with a listener name at 622. This closes the gap between
    /// the Event range and FinalStat.
    /// </summary>
    public const int BattleFaceDir = 189;
    /// <summary>
    /// Starts the 28 Battle.FinalStat entries, 190 to 217, each 110 above its BaseStat partner.
    /// Example: 190 − 110 = 80, BattleBaseStatADAmp.
    /// </summary>
    public const int BattleFinalStatADAmp = 190;
    public const int BattleFinalStatAD = 191;
    public const int BattleFinalStatADDef = 192;
    public const int BattleFinalStatADDmgReduce = 193;
    public const int BattleFinalStatADDod = 194;
    public const int BattleFinalStatADHit = 195;
    public const int BattleFinalStatADIgnoreDef = 196;
    public const int BattleFinalStatADPene = 197;
    public const int BattleFinalStatADRes = 198;
    public const int BattleFinalStatAPAmp = 199;
    public const int BattleFinalStatAP = 200;
    public const int BattleFinalStatAPDef = 201;
    public const int BattleFinalStatAPDmgReduce = 202;
    public const int BattleFinalStatAPDod = 203;
    public const int BattleFinalStatAPHit = 204;
    public const int BattleFinalStatAPIgnoreDef = 205;
    public const int BattleFinalStatAPPene = 206;
    public const int BattleFinalStatAPRes = 207;
    public const int BattleFinalStatAtkDelay = 208;
    public const int BattleFinalStatAtkRange = 209;
    public const int BattleFinalStatCooltime = 210;
    public const int BattleFinalStatCriDmg = 211;
    public const int BattleFinalStatCridRes = 212;
    public const int BattleFinalStatCriRate = 213;
    public const int BattleFinalStatHealInc = 214;
    /// <summary>
    /// Maps to Battle.FinalStat.HPComponent. It is the one stat in either block whose listener
    /// name, BattleFinalStatHPListener at 623, appears in this table.
    /// </summary>
    public const int BattleFinalStatHP = 215;
    public const int BattleFinalStatHPRestore = 216;
    public const int BattleFinalStatMoveSpeed = 217;
    /// <summary>
    /// Index 218 gives Battle.FiredMissileComponent, with a listener name at 624. The next entry,
    /// FixedDestinationMissile at 219, has its own listener name at 625.
    /// </summary>
    public const int BattleFiredMissile = 218;
    public const int BattleFixedDestinationMissile = 219;
    public const int BattleFollowFireAttack = 220;
    /// <summary>
    /// Index 221 gives Battle.GameDataComponent, and 222 gives Battle.GDUnitComponent. Both are
    /// plain Battle types.
    /// </summary>
    public const int BattleGameData = 221;
    public const int BattleGDUnit = 222;
    /// <summary>
    /// Starts the Battle.GlobalSkill range, 223 to 227. Index 223 maps to
    /// Battle.GlobalSkill.EntryTypeTriggered, which has no Component suffix.
    /// </summary>
    public const int BattleGlobalSkillEntryTypeTriggered = 223;
    public const int BattleGlobalSkillInst = 224;
    public const int BattleGlobalSkillPlayingEffect = 225;
    /// <summary>
    /// Maps to Battle.GlobalSkill.TimerComponent. The global TimerComponent at 691 and the
    /// Battle.Timer namespace at 309 to 318 are separate types with the same or similar short
    /// names.
    /// </summary>
    public const int BattleGlobalSkillTimer = 226;
    public const int BattleGlobalSkillTriggered = 227;
    /// <summary>
    /// Maps to Battle.HealComponent. Battle.Proxy.HealComponent (273) and
    /// Battle.Statistics.HealComponent (293) share the short type name, which gives three
    /// HealComponent types with three indices.
    /// </summary>
    public const int BattleHeal = 228;
    public const int BattleHelenaAttack = 229;
    public const int BattleHILLAttack = 230;
    public const int BattleHILLStunAttack = 231;
    public const int BattleHILLStunSplashAttack = 232;
    /// <summary>
    /// Maps to Battle.IncidentSlimeSpawnerStep, another type without a Component suffix.
    /// BattleUnitIncidentSlime (368) is the separate Battle.Unit.IncidentSlimeComponent.
    /// </summary>
    public const int BattleIncidentSlimeSpawnerStep = 233;
    /// <summary>
    /// Maps to Battle.Listener.UIComponent in a Battle.Listener namespace. Despite the Listener
    /// word, it is not one of the global-namespace listener types gathered at 551 to 680.
    /// </summary>
    public const int BattleListenerUI = 234;
    /// <summary>
    /// Starts Battle.Logger, 235 to 241. Battle.Logger.DamageComponent shares its short name with
    /// Battle.Proxy.DamageComponent (268), so only the namespace distinguishes them. Only Data
    /// (236) has a listener name, BattleLoggerAnyDataListener at 628.
    /// </summary>
    public const int BattleLoggerDamage = 235;
    public const int BattleLoggerData = 236;
    public const int BattleLoggerDataInst = 237;
    public const int BattleLoggerDodge = 238;
    public const int BattleLoggerMiss = 239;
    public const int BattleLoggerMonsterStat = 240;
    public const int BattleLoggerProtect = 241;
    /// <summary>
    /// Index 242 gives Battle.LogicServiceComponent. EntityManageService (150) and
    /// ObjectLookupService (249) are its sibling types, each directly in Battle.
    /// </summary>
    public const int BattleLogicService = 242;
    public const int BattleMainAttack = 243;
    public const int BattleMeleeAttack = 244;
    public const int BattleMeleeUnit = 245;
    public const int BattleMissileResult = 246;
    public const int BattleNoDamageAttack = 247;
    public const int BattleNonTargetAttackEffectType = 248;
    public const int BattleObjectLookupService = 249;
    public const int BattleOwnerUnitEID = 250;
    public const int BattleParentUnitDOPEEid = 251;
    public const int BattlePeneAttackAttachedUnitEid = 252;
    public const int BattlePeneAttackDistance = 253;
    /// <summary>
    /// Index 254 gives Battle.PenetrationAttackComponent. Its listener name at 565,
    /// BattleAnyPenetrationAttackListener, places Any straight after Battle, unlike the Deck, Event
    /// and ActiveSkill listener names.
    /// </summary>
    public const int BattlePenetrationAttack = 254;
    public const int BattlePenetrationAttackExcludeUnitEids = 255;
    public const int BattlePenetrationAttackOnlyForUnitEids = 256;
    /// <summary>
    /// Maps to Battle.PersevereTriggeredWorldUnitEids, with no Component suffix. The
    /// related-looking Battle.Unit.PersevereComponent (447) and
    /// Battle.Unit.PassiveEffect.PersevereComponent (433) are separate types.
    /// </summary>
    public const int BattlePersevereTriggeredWorldUnitEids = 257;
    /// <summary>
    /// Index 258 gives Battle.PortalComponent. The next three, 259 to 261, move into
    /// Battle.PortalState even though their names only add State.
    /// </summary>
    public const int BattlePortal = 258;
    /// <summary>
    /// Maps to Battle.PortalState.CombatComponent. Battle.UnitState.CombatComponent (536) shares
    /// the short type name.
    /// </summary>
    public const int BattlePortalStateCombat = 259;
    /// <summary>
    /// Battle.PortalState.DeadComponent shares its short name with Battle.UnitState.DeadComponent
    /// at 537.
    /// </summary>
    public const int BattlePortalStateDead = 260;
    /// <summary>
    /// Maps to Battle.PortalState.TransitionComponent, with a listener name at 633.
    /// TransitionComponent also exists in Battle.UnitCombatState (519) and Battle.UnitState (540),
    /// which makes three types with that short name.
    /// </summary>
    public const int BattlePortalStateTransition = 261;
    public const int BattleProtectorInst = 262;
    /// <summary>
    /// Starts the 19 Battle.Proxy entries, 263 to 281. Only JoinUnit (275) and SwapUnit (279) have
    /// listener names, at 634 and 635, with Any after Proxy.
    /// </summary>
    public const int BattleProxyAddHealBonusPct = 263;
    public const int BattleProxyCCCastUnitEid = 264;
    public const int BattleProxyCC = 265;
    public const int BattleProxyCurseCastUnitData = 266;
    public const int BattleProxyDamageByCurse = 267;
    /// <summary>
    /// Maps to Battle.Proxy.DamageComponent. The neighbouring DamageByCurse (267) and
    /// DamageIncidentGroupIndex (269) are separate Proxy types.
    /// </summary>
    public const int BattleProxyDamage = 268;
    public const int BattleProxyDamageIncidentGroupIndex = 269;
    public const int BattleProxyDispel = 270;
    public const int BattleProxyDrop = 271;
    public const int BattleProxyGrabberMissileEid = 272;
    /// <summary>
    /// Maps to Battle.Proxy.HealComponent, one of three HealComponent types. The others are at 228
    /// and 293.
    /// </summary>
    public const int BattleProxyHeal = 273;
    public const int BattleProxyHILLStunOwnerEid = 274;
    public const int BattleProxyJoinUnit = 275;
    public const int BattleProxyPush = 276;
    public const int BattleProxyRecovery = 277;
    public const int BattleProxyRetreatUnit = 278;
    public const int BattleProxySwapUnit = 279;
    public const int BattleProxyTrueDamage = 280;
    public const int BattleProxyUnitRevive = 281;
    public const int BattleRangeUnit = 282;
    /// <summary>
    /// Index 283 gives Battle.ResetCmdComponent. DontDestroyOnReset at 681 is an unrelated global
    /// type with its own index.
    /// </summary>
    public const int BattleResetCmd = 283;
    /// <summary>
    /// Index 284 gives Battle.ShieldInstComponent. The Unit shield entries at 457 to 459 are
    /// separate Battle.Unit types, each with a listener name at 651 to 653.
    /// </summary>
    public const int BattleShieldInst = 284;
    public const int BattleSingleAtkToSplashAtkInfo = 285;
    /// <summary>
    /// Maps to Battle.Sound.EffectComponent. Its listener name at 636 is
    /// BattleSoundAnyEffectListener, with Any placed inside the name rather than before Listener.
    /// </summary>
    public const int BattleSoundEffect = 286;
    /// <summary>
    /// Index 287 gives Battle.Spawner.IncidentDefGroupIndexComponent.
    /// Battle.Unit.IncidentDefGroupIndexComponent at 366 shares the short type name.
    /// </summary>
    public const int BattleSpawnerIncidentDefGroupIndex = 287;
    /// <summary>
    /// Battle.Spawner.SpawnGroupIndexComponent shares its short name with
    /// Battle.Unit.SpawnGroupIndexComponent at 464.
    /// </summary>
    public const int BattleSpawnerSpawnGroupIndex = 288;
    public const int BattleSplashAttackActionLimitInfo = 289;
    public const int BattleSplashAttack = 290;
    public const int BattleSplashExcludeTarget = 291;
    /// <summary>
    /// Starts Battle.Statistics, 292 to 295. Statistics.HealComponent at 293 is the third
    /// HealComponent type.
    /// </summary>
    public const int BattleStatisticsDeal = 292;
    public const int BattleStatisticsHeal = 293;
    public const int BattleStatisticsSkillCount = 294;
    public const int BattleStatisticsUnitID = 295;
    /// <summary>
    /// Index 296 gives Battle.SubUnitDOPEComponent and 297 gives Battle.SubUnitDOPEEidComponent.
    /// Only the Eid entry has a listener name, at 637. BattleParentUnitDOPEEid (251) has one at
    /// 632.
    /// </summary>
    public const int BattleSubUnitDOPE = 296;
    public const int BattleSubUnitDOPEEid = 297;
    public const int BattleTargetInfo = 298;
    /// <summary>
    /// Index 299 gives Battle.TeamComponent. Battle.Unit.PassiveEffect.OwnerPartyTeamComponent
    /// (431) is a separate type.
    /// </summary>
    public const int BattleTeam = 299;
    /// <summary>
    /// Starts Battle.Test, 300 to 308. Only EffectiveArea (301) has a listener name,
    /// BattleTestAnyEffectiveAreaListener at 638.
    /// </summary>
    public const int BattleTestConfigSuppressBattleViewDamageNum = 300;
    public const int BattleTestEffectiveArea = 301;
    public const int BattleTestFreezeDodge = 302;
    public const int BattleTestFreezeSkillCooltime = 303;
    public const int BattleTestRandomValue = 304;
    public const int BattleTestUnitFreezeMove = 305;
    public const int BattleTestUnitFreezeNormalAttack = 306;
    public const int BattleTestUnitFreezeSkillAttack = 307;
    public const int BattleTestUnitFreezeSkillCooltime = 308;
    /// <summary>
    /// Starts Battle.Timer, 309 to 318. The entries at 319 and 320 also begin with BattleTimer but
    /// map to types directly in Battle.
    /// </summary>
    public const int BattleTimerClashBossActivationDelay = 309;
    public const int BattleTimerGlobalSkillPreDelay = 310;
    /// <summary>
    /// Maps to Battle.Timer.PreAtkDelayComponent. Battle.UnitProperty.PreAtkDelayComponent at 524
    /// shares the short name. Index 312 and index 525 pair up the same way for PreSkillDelay.
    /// </summary>
    public const int BattleTimerPreAtkDelay = 311;
    public const int BattleTimerPreSkillDelay = 312;
    public const int BattleTimerUnitAppearDelay = 313;
    public const int BattleTimerUnitAtkDelay = 314;
    public const int BattleTimerUnitDeadDelay = 315;
    public const int BattleTimerUnitForceKillDelay = 316;
    public const int BattleTimerUnitRetreatDelay = 317;
    public const int BattleTimerUnitSkillDelay = 318;
    /// <summary>
    /// Maps to Battle.TimerGroupEnemySpawnListGenComponent, directly in Battle, not in
    /// Battle.Timer, though the flattened name looks like the Timer range.
    /// </summary>
    public const int BattleTimerGroupEnemySpawnListGen = 319;
    /// <summary>
    /// Index 320 gives Battle.TimerInciEsncEnemySpawnListGenComponent. Its listener name at 568 is
    /// BattleAnyTimerInciEsncEnemySpawnListGenListener, with Any after Battle.
    /// </summary>
    public const int BattleTimerInciEsncEnemySpawnListGen = 320;
    /// <summary>
    /// Starts the Battle.Unit namespace range, 321 to 509. From 510 onward, names that still begin
    /// with BattleUnit map to types directly in Battle, so the prefix does not decide the
    /// namespace.
    /// </summary>
    public const int BattleUnitActivatedSkillIndex = 321;
    public const int BattleUnitAffectedAuraEids = 322;
    public const int BattleUnitAggroEid = 323;
    public const int BattleUnitAggroLocked = 324;
    public const int BattleUnitAIAggroChangeHitCount = 325;
    public const int BattleUnitAIAggroChangeTime = 326;
    public const int BattleUnitAtkCooltimeResetOn = 327;
    public const int BattleUnitAttackSequence = 328;
    /// <summary>
    /// Maps to Battle.Unit.AttackSequenceD9TargetUnitComponent, directly in Battle.Unit. The D9
    /// namespace entries are at 342 to 349.
    /// </summary>
    public const int BattleUnitAttackSequenceD9TargetUnit = 329;
    public const int BattleUnitAttenuationAttackHitInfo = 330;
    public const int BattleUnitCameraPosition = 331;
    /// <summary>
    /// Index 332 gives Battle.Unit.CARAWAY.SkillHitDispel1Component, and 333 gives the Invincible
    /// type in the same namespace.
    /// </summary>
    public const int BattleUnitCARAWAYSkillHitDispel1 = 332;
    public const int BattleUnitCARAWAYSkillInvincible = 333;
    /// <summary>
    /// Starts Battle.Unit.CARMELITA, 334 to 338. Battle.CarmelitaHealComponent (113) is outside
    /// this namespace.
    /// </summary>
    public const int BattleUnitCARMELITAGangEffect = 334;
    public const int BattleUnitCARMELITAJumpDelay = 335;
    /// <summary>
    /// Maps to Battle.Unit.CARMELITA.NormalAttackTargetComponent.
    /// Battle.Unit.ERIKA.NormalAttackTargetComponent at 355 shares the short name.
    /// </summary>
    public const int BattleUnitCARMELITANormalAttackTarget = 336;
    public const int BattleUnitCARMELITAPrevYPos = 337;
    public const int BattleUnitCARMELITAReturnDist = 338;
    public const int BattleUnitCARTERTimerSkillHealEffectDuration = 339;
    public const int BattleUnitCooltimeReset = 340;
    public const int BattleUnitCreatedFromOutField = 341;
    /// <summary>
    /// Starts Battle.Unit.D9, 342 to 349. The Digging combat state at 513 lives in a different
    /// namespace, Battle.UnitCombatState.D9.
    /// </summary>
    public const int BattleUnitD9AttackProcessed = 342;
    public const int BattleUnitD9DiggedIn = 343;
    public const int BattleUnitD9DiggedOut = 344;
    public const int BattleUnitD9DiggingIn = 345;
    public const int BattleUnitD9DiggingOut = 346;
    public const int BattleUnitD9OnSkill = 347;
    /// <summary>
    /// Maps to Battle.Unit.D9.ReturnPositionComponent, with a listener name at 645.
    /// Battle.Unit.ERIKA.ReturnPositionComponent (356) shares the short name and has no listener
    /// name here.
    /// </summary>
    public const int BattleUnitD9ReturnPosition = 348;
    public const int BattleUnitD9TimerDigDelay = 349;
    public const int BattleUnitDeadTick = 350;
    public const int BattleUnitDeckSkillBonus = 351;
    /// <summary>
    /// Maps to Battle.Unit.DOPE.SelectedSkillIndexComponent. The other DOPE-named entries, 251, 296
    /// and 297, are types directly in Battle.
    /// </summary>
    public const int BattleUnitDOPESelectedSkillIndex = 352;
    public const int BattleUnitDropped = 353;
    public const int BattleUnitEnlargeWhenAppear = 354;
    public const int BattleUnitERIKANormalAttackTarget = 355;
    public const int BattleUnitERIKAReturnPosition = 356;
    public const int BattleUnitForceUnlockAggro = 357;
    /// <summary>
    /// Index 358 gives Battle.Unit.GDAIComponent. The separate Battle.Unit.SelectedGDAIComponent
    /// sits at 455.
    /// </summary>
    public const int BattleUnitGDAI = 358;
    public const int BattleUnitHANNAHTypeASkillAttack = 359;
    public const int BattleUnitHANNAHTypeASkillTargetList = 360;
    public const int BattleUnitHANNAHTypeCSkillAttackTriggered = 361;
    public const int BattleUnitHELENATimerSkillHealDelay = 362;
    public const int BattleUnitHighlightWhenPaused = 363;
    public const int BattleUnitHPRestore = 364;
    /// <summary>
    /// Maps to Battle.Unit.IgnoreSpearheadUnitPick, which has no Component suffix.
    /// </summary>
    public const int BattleUnitIgnoreSpearheadUnitPick = 365;
    public const int BattleUnitIncidentDefGroupIndex = 366;
    public const int BattleUnitIncidentDpsBoss = 367;
    public const int BattleUnitIncidentSlime = 368;
    public const int BattleUnitInitialMoveSpeedBoost = 369;
    public const int BattleUnitJumped = 370;
    public const int BattleUnitJumpSpeed = 371;
    /// <summary>
    /// Index 372 gives Battle.Unit.KATE.StackCountComponent, with a listener name at 646.
    /// </summary>
    public const int BattleUnitKATEStackCount = 372;
    /// <summary>
    /// Starts Battle.Unit.KING_LANG, 373 to 378. The underscore is kept in both the namespace and
    /// the flattened constant name.
    /// </summary>
    public const int BattleUnitKING_LANGNormalAtkAggro = 373;
    public const int BattleUnitKING_LANGTimerReturnPos = 374;
    public const int BattleUnitKING_LANGTimerSkillFinished = 375;
    public const int BattleUnitKING_LANGTimerSkillHit = 376;
    public const int BattleUnitKING_LANGTimerSkillReturn = 377;
    /// <summary>
    /// Maps to Battle.Unit.KING_LANG.TimerSkillStartComponent.
    /// Battle.Unit.NKAHO.TimerSkillStartComponent (390) shares the short name.
    /// </summary>
    public const int BattleUnitKING_LANGTimerSkillStart = 378;
    public const int BattleUnitLanded = 379;
    public const int BattleUnitLEONIDASTimerSkillHealDebuffDelay = 380;
    public const int BattleUnitLEONIDASTimerStatueDuration = 381;
    /// <summary>
    /// Index 382 gives Battle.Unit.MORIHWA.DishIndexComponent. Of the three MORIHWA entries, only
    /// EventWardPlaced (383) has a listener name, at 647.
    /// </summary>
    public const int BattleUnitMORIHWADishIndex = 382;
    public const int BattleUnitMORIHWAEventWardPlaced = 383;
    public const int BattleUnitMORIHWATimerWardBounce = 384;
    /// <summary>
    /// Maps to Battle.Unit.MoveForbidden with no suffix. The same holds for NormalAttackForbidden
    /// (392) and SkillAttackForbidden (460).
    /// </summary>
    public const int BattleUnitMoveForbidden = 385;
    public const int BattleUnitMoveTargetEid = 386;
    /// <summary>
    /// Starts Battle.Unit.NKAHO, 387 to 390. BattleUnitPassiveEffectNKAHOToken (429) is in
    /// Battle.Unit.PassiveEffect instead.
    /// </summary>
    public const int BattleUnitNKAHOFireSkillMissileIndex = 387;
    public const int BattleUnitNKAHOPlantAttacked = 388;
    public const int BattleUnitNKAHOSkillIndex = 389;
    public const int BattleUnitNKAHOTimerSkillStart = 390;
    public const int BattleUnitNonPausable = 391;
    public const int BattleUnitNormalAttackForbidden = 392;
    public const int BattleUnitOJUsingSkillToEnemy = 393;
    /// <summary>
    /// Starts 53 Battle.Unit.PassiveEffect entries, 394 to 446. Only ActiveType (394) has a
    /// listener name, BattleUnitPassiveEffectAnyActiveTypeListener at 649.
    /// </summary>
    public const int BattleUnitPassiveEffectActiveType = 394;
    public const int BattleUnitPassiveEffectAtkActiveEffect = 395;
    public const int BattleUnitPassiveEffectAtkAddAD = 396;
    public const int BattleUnitPassiveEffectAtkAddAP = 397;
    public const int BattleUnitPassiveEffectAtkAllRemoveBuff = 398;
    public const int BattleUnitPassiveEffectAtkCC = 399;
    public const int BattleUnitPassiveEffectAtkCooltimeReset = 400;
    public const int BattleUnitPassiveEffectAtkHPBelow = 401;
    public const int BattleUnitPassiveEffectAtkHPTrueDmg = 402;
    public const int BattleUnitPassiveEffectAtkIgnoreADDef = 403;
    public const int BattleUnitPassiveEffectAtkIgnoreAPDef = 404;
    public const int BattleUnitPassiveEffectAtkIgnoreTotalDef = 405;
    public const int BattleUnitPassiveEffectAtkPush = 406;
    public const int BattleUnitPassiveEffectAtkRcvyDsp = 407;
    public const int BattleUnitPassiveEffectAtkStun = 408;
    public const int BattleUnitPassiveEffectAtkTwice = 409;
    public const int BattleUnitPassiveEffectAtkVamp = 410;
    public const int BattleUnitPassiveEffectAura = 411;
    public const int BattleUnitPassiveEffectBuffTime = 412;
    public const int BattleUnitPassiveEffectCCTime = 413;
    public const int BattleUnitPassiveEffectCridDecrease = 414;
    public const int BattleUnitPassiveEffectCrirDecrease = 415;
    /// <summary>
    /// Index 416 gives Battle.Unit.PassiveEffect.DataComponent. Battle.Logger.DataComponent at 236
    /// shares the short name.
    /// </summary>
    public const int BattleUnitPassiveEffectData = 416;
    public const int BattleUnitPassiveEffectDebuffTime = 417;
    public const int BattleUnitPassiveEffectDeckCooltime = 418;
    public const int BattleUnitPassiveEffectGlobalApplyType = 419;
    public const int BattleUnitPassiveEffectHitActiveEffect = 420;
    public const int BattleUnitPassiveEffectHitCC = 421;
    public const int BattleUnitPassiveEffectHitHeal = 422;
    public const int BattleUnitPassiveEffectHitStun = 423;
    public const int BattleUnitPassiveEffectHitThorn = 424;
    public const int BattleUnitPassiveEffectImmuneTo = 425;
    public const int BattleUnitPassiveEffectLastingHeal = 426;
    public const int BattleUnitPassiveEffectLoseHP = 427;
    public const int BattleUnitPassiveEffectLoseHPCurStep = 428;
    public const int BattleUnitPassiveEffectNKAHOToken = 429;
    /// <summary>
    /// Maps to Battle.Unit.PassiveEffect.OwnerEidComponent. Battle.Unit.Status.OwnerEidComponent at
    /// 485 shares the short name.
    /// </summary>
    public const int BattleUnitPassiveEffectOwnerEid = 430;
    public const int BattleUnitPassiveEffectOwnerPartyTeam = 431;
    public const int BattleUnitPassiveEffectOwnerWorldEid = 432;
    /// <summary>
    /// Maps to Battle.Unit.PassiveEffect.PersevereComponent. Battle.Unit.PersevereComponent at 447
    /// shares the short name.
    /// </summary>
    public const int BattleUnitPassiveEffectPersevere = 433;
    public const int BattleUnitPassiveEffectPushDecrease = 434;
    public const int BattleUnitPassiveEffectStunDecrease = 435;
    public const int BattleUnitPassiveEffectTargetType = 436;
    public const int BattleUnitPassiveEffectTrigger = 437;
    /// <summary>
    /// From 438 to 446, every Stash entry directly follows its unsuffixed partner: 438/439,
    /// 440/441, 443/444 and 445/446. TriggerRelicSetData (442) has no Stash partner.
    /// </summary>
    public const int BattleUnitPassiveEffectTriggerCount = 438;
    public const int BattleUnitPassiveEffectTriggerCountStash = 439;
    public const int BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid = 440;
    public const int BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash = 441;
    public const int BattleUnitPassiveEffectTriggerRelicSetData = 442;
    public const int BattleUnitPassiveEffectTriggerTimer = 443;
    public const int BattleUnitPassiveEffectTriggerTimerStash = 444;
    public const int BattleUnitPassiveEffectTriggerUnitWorldEid = 445;
    public const int BattleUnitPassiveEffectTriggerUnitWorldEidStash = 446;
    /// <summary>
    /// Index 447 gives Battle.Unit.PersevereComponent, one of two PersevereComponent types. The
    /// other is at 433.
    /// </summary>
    public const int BattleUnitPersevere = 447;
    public const int BattleUnitPortalHP = 448;
    public const int BattleUnitPortalMaxHP = 449;
    public const int BattleUnitPrevNormalAggroEid = 450;
    public const int BattleUnitPuppetAccumAtkCount = 451;
    public const int BattleUnitRetreat = 452;
    public const int BattleUnitReturnJumpPosition = 453;
    public const int BattleUnitScarecrowType = 454;
    public const int BattleUnitSelectedGDAI = 455;
    /// <summary>
    /// Maps to Battle.Unit.SHI_YAN.NormalAttackDeliverComponent. Its listener name at 650 ends in
    /// RemovedListener, not plain Listener.
    /// </summary>
    public const int BattleUnitSHI_YANNormalAttackDeliver = 456;
    /// <summary>
    /// Indices 457 to 459 map to Battle.Unit shield types, each with a listener name at 651 to 653
    /// in the same order.
    /// </summary>
    public const int BattleUnitShieldEIDs = 457;
    public const int BattleUnitShieldTotalCurHP = 458;
    public const int BattleUnitShieldTotalMaxHP = 459;
    public const int BattleUnitSkillAttackForbidden = 460;
    public const int BattleUnitSkillCooltimeBonus = 461;
    public const int BattleUnitSkillSelectTypeIDs = 462;
    public const int BattleUnitSleepAccumAtkCount = 463;
    public const int BattleUnitSpawnGroupIndex = 464;
    /// <summary>
    /// Starts 31 Battle.Unit.Status entries, 465 to 495. Sixteen of them have a RemovedListener
    /// name at 660 to 675. The ones without include the Immune entries, the Nontargetable entries
    /// and SuperArmor.
    /// </summary>
    public const int BattleUnitStatusAirborne = 465;
    /// <summary>
    /// Banish (466) is followed by BanishSubStatusInstEids (467). Charm (469) and SuperArmor (493)
    /// have the same kind of SubStatusInstEids partner right after them.
    /// </summary>
    public const int BattleUnitStatusBanish = 466;
    public const int BattleUnitStatusBanishSubStatusInstEids = 467;
    public const int BattleUnitStatusBreakaway = 468;
    public const int BattleUnitStatusCharm = 469;
    public const int BattleUnitStatusCharmSubStatusInstEids = 470;
    public const int BattleUnitStatusCurse = 471;
    public const int BattleUnitStatusDisarm = 472;
    public const int BattleUnitStatusEnlarge = 473;
    public const int BattleUnitStatusFear = 474;
    public const int BattleUnitStatusGrabbed = 475;
    public const int BattleUnitStatusHILLStun = 476;
    public const int BattleUnitStatusImmuneToAllCC = 477;
    public const int BattleUnitStatusImmuneToBadEffect = 478;
    public const int BattleUnitStatusImmuneToDamage = 479;
    public const int BattleUnitStatusImmuneToGoodEffect = 480;
    public const int BattleUnitStatusImmuneToHeal = 481;
    public const int BattleUnitStatusImmuneToRcvyDsp = 482;
    public const int BattleUnitStatusNontargetableToAlly = 483;
    public const int BattleUnitStatusNontargetableToOpponent = 484;
    /// <summary>
    /// Maps to Battle.Unit.Status.OwnerEidComponent, not the PassiveEffect type of the same short
    /// name at 430.
    /// </summary>
    public const int BattleUnitStatusOwnerEid = 485;
    public const int BattleUnitStatusPuppet = 486;
    public const int BattleUnitStatusShackle = 487;
    public const int BattleUnitStatusShrink = 488;
    public const int BattleUnitStatusSilence = 489;
    public const int BattleUnitStatusSleep = 490;
    public const int BattleUnitStatusStaticImmuneForBoss = 491;
    public const int BattleUnitStatusStun = 492;
    public const int BattleUnitStatusSuperArmor = 493;
    public const int BattleUnitStatusSuperArmorSubStatusInstEids = 494;
    public const int BattleUnitStatusTaunt = 495;
    /// <summary>
    /// Maps to Battle.Unit.SyncCameraPosition with no suffix, while BattleUnitCameraPosition (331)
    /// maps to Battle.Unit.CameraPositionComponent.
    /// </summary>
    public const int BattleUnitSyncCameraPosition = 496;
    public const int BattleUnitTeleporter = 497;
    public const int BattleUnitTimerAggroInterval = 498;
    public const int BattleUnitTimerAssassinUnitFirstWarpDelay = 499;
    public const int BattleUnitTimerJumpDelay = 500;
    public const int BattleUnitTimerReturnJumpDelay = 501;
    public const int BattleUnitTokenParentEid = 502;
    public const int BattleUnitTutoEventProcessed = 503;
    public const int BattleUnitURYUBounceAttackBonus = 504;
    public const int BattleUnitURYUBounceAttack = 505;
    public const int BattleUnitUsingNormalAttack = 506;
    public const int BattleUnitUsingSkill = 507;
    public const int BattleUnitWorldEid = 508;
    /// <summary>
    /// The last Battle.Unit namespace entry, Battle.Unit.YUSNA.TimerEnhanceBuffComponent.
    /// </summary>
    public const int BattleUnitYUSNATimerEnhanceBuff = 509;
    /// <summary>
    /// Maps to Battle.UnitArtInfoComponent, directly in Battle. From here to 550,
    /// BattleUnit-prefixed names are no longer in the Battle.Unit namespace.
    /// </summary>
    public const int BattleUnitArtInfo = 510;
    /// <summary>
    /// Index 511 gives Battle.UnitAtkSpeedRateComponent, with a listener name at 640. MoveSpeedRate
    /// (522) and SkillSpeedRate (529) have theirs at 648 and 654.
    /// </summary>
    public const int BattleUnitAtkSpeedRate = 511;
    /// <summary>
    /// Starts Battle.UnitCombatState, 512 to 519. Index 513 goes one level deeper, to
    /// Battle.UnitCombatState.D9.DiggingComponent.
    /// </summary>
    public const int BattleUnitCombatStateAttack = 512;
    public const int BattleUnitCombatStateD9Digging = 513;
    public const int BattleUnitCombatStateDisabled = 514;
    public const int BattleUnitCombatStateJump = 515;
    public const int BattleUnitCombatStateMove = 516;
    public const int BattleUnitCombatStateScarecrow = 517;
    public const int BattleUnitCombatStateSlotPointMove = 518;
    public const int BattleUnitCombatStateTransition = 519;
    /// <summary>
    /// Maps to Battle.UnitComponent. Battle.Deck.UnitComponent at 135 shares the short name, and
    /// many BattleUnit-prefixed names have their own types.
    /// </summary>
    public const int BattleUnit = 520;
    public const int BattleUnitDropper = 521;
    public const int BattleUnitMoveSpeedRate = 522;
    /// <summary>
    /// Starts Battle.UnitProperty, 523 to 528. PreAtkDelay (524) and PreSkillDelay (525) share
    /// short names with Battle.Timer types at 311 and 312.
    /// </summary>
    public const int BattleUnitPropertyBoxArea = 523;
    public const int BattleUnitPropertyPreAtkDelay = 524;
    public const int BattleUnitPropertyPreSkillDelay = 525;
    public const int BattleUnitPropertyRadius = 526;
    public const int BattleUnitPropertySkillDelays = 527;
    public const int BattleUnitPropertySpineInfo = 528;
    public const int BattleUnitSkillSpeedRate = 529;
    public const int BattleUnitSoundInfo = 530;
    public const int BattleUnitSpawnedCount = 531;
    /// <summary>
    /// Index 532 gives Battle.UnitSpawnerComponent and 533 gives
    /// Battle.UnitSpawnerSpeedBoostComponent. Both are distinct from the Battle.Spawner namespace
    /// at 287 and 288.
    /// </summary>
    public const int BattleUnitSpawner = 532;
    public const int BattleUnitSpawnerSpeedBoost = 533;
    public const int BattleUnitSpawnList = 534;
    /// <summary>
    /// Starts Battle.UnitState, 535 to 541. Init (538) and Transition (540) have listener names at
    /// 658 and 659. Appear, Dead and Retreat have names with Any inside, at 655 to 657.
    /// </summary>
    public const int BattleUnitStateAppear = 535;
    public const int BattleUnitStateCombat = 536;
    /// <summary>
    /// Maps to Battle.UnitState.DeadComponent, which shares its short name with
    /// Battle.PortalState.DeadComponent at 260.
    /// </summary>
    public const int BattleUnitStateDead = 537;
    public const int BattleUnitStateInit = 538;
    public const int BattleUnitStateRetreat = 539;
    public const int BattleUnitStateTransition = 540;
    public const int BattleUnitStateVictory = 541;
    /// <summary>
    /// Index 542 gives Battle.UnitStatStashComponent, directly in Battle, not part of the
    /// PassiveEffect Stash entries.
    /// </summary>
    public const int BattleUnitStatStash = 542;
    /// <summary>
    /// Starts Battle.View, 543 to 548. IncidentGoldHPStep (546) is the one View entry without a
    /// listener name. The other five have theirs at 676 to 680.
    /// </summary>
    public const int BattleViewDispelHappened = 543;
    public const int BattleViewEffectData = 544;
    public const int BattleViewEffectGroup = 545;
    public const int BattleViewIncidentGoldHPStep = 546;
    public const int BattleViewRecoveryHappened = 547;
    public const int BattleViewUnitBodyEffect = 548;
    /// <summary>
    /// Maps to Battle.Ward.AuraEidComponent, the second AuraEidComponent type after 77.
    /// </summary>
    public const int BattleWardAuraEid = 549;
    /// <summary>
    /// Maps to Battle.WardComponent, the highest index whose type is inside the Battle namespace.
    /// </summary>
    public const int BattleWard = 550;
    /// <summary>
    /// Starts 130 global-namespace entries, 551 to 680. All of them are listener types except
    /// BattleName at 631. A listener's index is unrelated to its component's index, and names often
    /// insert Any or Removed rather than just appending Listener.
    /// </summary>
    public const int BattleActiveSkillAnyAccumHPListener = 551;
    public const int BattleActiveSkillAnyAuraListener = 552;
    public const int BattleActiveSkillAnyBuffDebuffInstListener = 553;
    public const int BattleActiveSkillAnyDmgAccListener = 554;
    public const int BattleActiveSkillAnyDmgImmuneListener = 555;
    public const int BattleActiveSkillAnyDmgRestoreListener = 556;
    public const int BattleActiveSkillAnyDotDamageListener = 557;
    public const int BattleActiveSkillAnyDotHealListener = 558;
    public const int BattleActiveSkillAnyDotRemoveBleedListener = 559;
    public const int BattleActiveSkillAnyDotRemoveBuffListener = 560;
    public const int BattleActiveSkillAnyDotRemoveBurnListener = 561;
    public const int BattleActiveSkillAnyDotRemoveDebuffListener = 562;
    public const int BattleActiveSkillAnyDotRemovePoisonListener = 563;
    public const int BattleAnyAssetListener = 564;
    public const int BattleAnyPenetrationAttackListener = 565;
    public const int BattleAnyProtectorInstListener = 566;
    public const int BattleAnySplashAttackListener = 567;
    public const int BattleAnyTimerInciEsncEnemySpawnListGenListener = 568;
    public const int BattleBEATRICEAnchorAttackListener = 569;
    public const int BattleBEATRICEAnchorAttackStateListener = 570;
    public const int BattleBEATRICEAnchorShotHitInterpolateListener = 571;
    /// <summary>
    /// Pairs by name with BattleCurHP at 114. Listener names here follow no fixed offset from their
    /// components: 572 − 114 = 458, while BattleFaceDirListener at 622 is 433 above FaceDir at 189.
    /// </summary>
    public const int BattleCurHPListener = 572;
    public const int BattleCurveFireAttackListener = 573;
    public const int BattleCurveFireHealListener = 574;
    public const int BattleDeckAnyInFieldUnitsListener = 575;
    public const int BattleDeckAnyOutFieldUnitsListener = 576;
    public const int BattleDeckAnyTimerJoinCooltimeListener = 577;
    public const int BattleDeckAnyTimerSkillCooltimeListener = 578;
    public const int BattleDeckAnyUnitHPListener = 579;
    public const int BattleDeckAnyUnitListener = 580;
    public const int BattleDeckAnyUnitMaxHPListener = 581;
    public const int BattleDeckAnyUserTimerGlobalJoinCooltimeListener = 582;
    /// <summary>
    /// Pairs by name with BattleDestroyed at 142. It is one of the listener names that simply
    /// appends Listener, with no Any or Removed.
    /// </summary>
    public const int BattleDestroyedListener = 583;
    public const int BattleDropFireAttackListener = 584;
    public const int BattleEventAnyDamageNumListener = 585;
    public const int BattleEventAnyGlobalSkillFinishedListener = 586;
    public const int BattleEventAnyGlobalSkillTriggeredListener = 587;
    public const int BattleEventGlowListener = 588;
    public const int BattleEventUnitAirborneListener = 589;
    public const int BattleEventUnitAnimCommandListener = 590;
    public const int BattleEventUnitAssassinMovedListener = 591;
    public const int BattleEventUnitBanishListener = 592;
    public const int BattleEventUnitCharmListener = 593;
    public const int BattleEventUnitCurseListener = 594;
    public const int BattleEventUnitDisarmListener = 595;
    public const int BattleEventUnitDmgAccGenListener = 596;
    public const int BattleEventUnitDmgAccRemoveListener = 597;
    public const int BattleEventUnitDmgRestoreGenListener = 598;
    public const int BattleEventUnitDmgRestoreRemoveListener = 599;
    public const int BattleEventUnitDodgeListener = 600;
    public const int BattleEventUnitEnlargeListener = 601;
    public const int BattleEventUnitFearListener = 602;
    public const int BattleEventUnitGrabbedListener = 603;
    /// <summary>
    /// HILLStunFailedListener (604) comes before HILLStunListener (605), the reverse of the Event
    /// order at 171 and 172.
    /// </summary>
    public const int BattleEventUnitHILLStunFailedListener = 604;
    public const int BattleEventUnitHILLStunListener = 605;
    public const int BattleEventUnitHitEffectListener = 606;
    public const int BattleEventUnitImmuneCCListener = 607;
    public const int BattleEventUnitMissListener = 608;
    public const int BattleEventUnitPersevereGenListener = 609;
    public const int BattleEventUnitPersevereRemoveListener = 610;
    public const int BattleEventUnitProtectorGenListener = 611;
    public const int BattleEventUnitProtectorHitListener = 612;
    public const int BattleEventUnitProtectorRemoveListener = 613;
    public const int BattleEventUnitPuppetListener = 614;
    public const int BattleEventUnitShackleListener = 615;
    public const int BattleEventUnitShrinkListener = 616;
    public const int BattleEventUnitSilenceListener = 617;
    public const int BattleEventUnitSleepListener = 618;
    public const int BattleEventUnitSoundEffectListener = 619;
    public const int BattleEventUnitStunListener = 620;
    public const int BattleEventUnitTauntListener = 621;
    public const int BattleFaceDirListener = 622;
    public const int BattleFinalStatHPListener = 623;
    public const int BattleFiredMissileListener = 624;
    public const int BattleFixedDestinationMissileListener = 625;
    public const int BattleFollowFireAttackListener = 626;
    public const int BattleHelenaAttackListener = 627;
    public const int BattleLoggerAnyDataListener = 628;
    public const int BattleMeleeAttackListener = 629;
    public const int BattleMissileResultListener = 630;
    /// <summary>
    /// Maps to BattleNameComponent in the global namespace. It is the one non-listener type inside
    /// the 551–680 listener range.
    /// </summary>
    public const int BattleName = 631;
    public const int BattleParentUnitDOPEEidListener = 632;
    public const int BattlePortalStateTransitionListener = 633;
    public const int BattleProxyAnyJoinUnitListener = 634;
    public const int BattleProxyAnySwapUnitListener = 635;
    public const int BattleSoundAnyEffectListener = 636;
    public const int BattleSubUnitDOPEEidListener = 637;
    public const int BattleTestAnyEffectiveAreaListener = 638;
    public const int BattleUnitAnyPortalHPListener = 639;
    public const int BattleUnitAtkSpeedRateListener = 640;
    public const int BattleUnitCombatStateD9DiggingListener = 641;
    public const int BattleUnitCombatStateJumpListener = 642;
    public const int BattleUnitCombatStateScarecrowListener = 643;
    public const int BattleUnitCombatStateTransitionListener = 644;
    public const int BattleUnitD9ReturnPositionListener = 645;
    public const int BattleUnitKATEStackCountListener = 646;
    public const int BattleUnitMORIHWAEventWardPlacedListener = 647;
    public const int BattleUnitMoveSpeedRateListener = 648;
    public const int BattleUnitPassiveEffectAnyActiveTypeListener = 649;
    /// <summary>
    /// Pairs by name with BattleUnitSHI_YANNormalAttackDeliver at 456, but in the Removed form,
    /// unlike the plain listener names around it.
    /// </summary>
    public const int BattleUnitSHI_YANNormalAttackDeliverRemovedListener = 650;
    public const int BattleUnitShieldEIDsListener = 651;
    public const int BattleUnitShieldTotalCurHPListener = 652;
    public const int BattleUnitShieldTotalMaxHPListener = 653;
    public const int BattleUnitSkillSpeedRateListener = 654;
    public const int BattleUnitStateAnyAppearListener = 655;
    public const int BattleUnitStateAnyDeadListener = 656;
    public const int BattleUnitStateAnyRetreatListener = 657;
    public const int BattleUnitStateInitListener = 658;
    public const int BattleUnitStateTransitionListener = 659;
    /// <summary>
    /// Starts sixteen Status RemovedListener names, 660 to 675. They cover Airborne through Taunt
    /// in the same relative order as their Status entries in 465 to 495.
    /// </summary>
    public const int BattleUnitStatusAirborneRemovedListener = 660;
    public const int BattleUnitStatusBanishRemovedListener = 661;
    public const int BattleUnitStatusCharmRemovedListener = 662;
    public const int BattleUnitStatusCurseRemovedListener = 663;
    public const int BattleUnitStatusDisarmRemovedListener = 664;
    public const int BattleUnitStatusEnlargeRemovedListener = 665;
    public const int BattleUnitStatusFearRemovedListener = 666;
    public const int BattleUnitStatusGrabbedRemovedListener = 667;
    public const int BattleUnitStatusHILLStunRemovedListener = 668;
    public const int BattleUnitStatusPuppetRemovedListener = 669;
    public const int BattleUnitStatusShackleRemovedListener = 670;
    public const int BattleUnitStatusShrinkRemovedListener = 671;
    public const int BattleUnitStatusSilenceRemovedListener = 672;
    public const int BattleUnitStatusSleepRemovedListener = 673;
    public const int BattleUnitStatusStunRemovedListener = 674;
    public const int BattleUnitStatusTauntRemovedListener = 675;
    public const int BattleViewAnyEffectDataListener = 676;
    public const int BattleViewAnyEffectGroupListener = 677;
    public const int BattleViewAnyUnitBodyEffectListener = 678;
    public const int BattleViewDispelHappenedListener = 679;
    public const int BattleViewRecoveryHappenedListener = 680;
    /// <summary>
    /// Starts the last fifteen entries, 681 to 695. All are types in the global namespace without a
    /// Battle prefix.
    /// </summary>
    public const int DontDestroyOnReset = 681;
    public const int FollowPosition = 682;
    public const int Id = 683;
    public const int LastPosition = 684;
    public const int OverrideSpeed = 685;
    /// <summary>
    /// Position (686) and PositionListener (687) sit next to each other, as do Speed and
    /// SpeedListener (689, 690) and Visible and VisibleListener (693, 694). The Battle listeners,
    /// by contrast, are gathered in 551 to 680.
    /// </summary>
    public const int Position = 686;
    public const int PositionListener = 687;
    public const int ReadyToDeactivate = 688;
    public const int Speed = 689;
    public const int SpeedListener = 690;
    /// <summary>
    /// Maps to the global TimerComponent. Battle.GlobalSkill.TimerComponent (226) has the same
    /// short name, and the Battle.Timer namespace types at 309 to 318 are unrelated by code.
    /// </summary>
    public const int Timer = 691;
    /// <summary>
    /// TimerOverrideSpeed (692) and OverrideSpeed (685) are separate global types with separate
    /// indices.
    /// </summary>
    public const int TimerOverrideSpeed = 692;
    public const int Visible = 693;
    public const int VisibleListener = 694;
    /// <summary>
    /// The highest index, 695. TotalComponents has to stay one above it, and both arrays need an
    /// entry at position 695.
    /// </summary>
    public const int YAxisSpeed = 695;

    /// <summary>
    /// Equals 695 + 1 and matches the length of both arrays, 696 entries each. Loops should run
    /// from 0 while the index is below this value. Any index outside 0 to 695 used on either array
    /// throws IndexOutOfRangeException.
    /// </summary>
    public const int TotalComponents = 696;

    /// <summary>
    /// Entry i is the name for the constant whose value is i. For example,
    /// componentNames[BattleCurHP] is componentNames[114], which is "BattleCurHP", and the
    /// underscores in KING_LANG and SHI_YAN are kept. readonly fixes only the array reference, so
    /// the elements can still be assigned, and every reader shares this one array. The array is
    /// built by the static field initializers when a static field is first read. Reading a const
    /// alone does not start that, since its value is compiled into the caller.
    /// </summary>
    public static readonly string[] componentNames = {
        "Acceleration",
        "AirborneAccel",
        "BattleActiveSkillAccumHP",
        "BattleActiveSkillAura",
        "BattleActiveSkillBonus",
        "BattleActiveSkillBuffDebuffInst",
        "BattleActiveSkillCarawayAura",
        "BattleActiveSkillCooltime",
        "BattleActiveSkillCurrentID",
        "BattleActiveSkillDmgAcc",
        "BattleActiveSkillDmgImmune",
        "BattleActiveSkillDmgRestore",
        "BattleActiveSkillDotDamage",
        "BattleActiveSkillDotDuration",
        "BattleActiveSkillDotHeal",
        "BattleActiveSkillDotRemoveBleed",
        "BattleActiveSkillDotRemoveBuff",
        "BattleActiveSkillDotRemoveBurn",
        "BattleActiveSkillDotRemoveDebuff",
        "BattleActiveSkillDotRemovePoison",
        "BattleActiveSkillEffectInst",
        "BattleActiveSkillEffectOverride",
        "BattleActiveSkillIsGoodEffect",
        "BattleActiveSkillPermanent",
        "BattleActiveSkillTriggered",
        "BattleArealEffect",
        "BattleArenaBazaar",
        "BattleAsset",
        "BattleAttackAttenuation",
        "BattleAttackActionID",
        "BattleAttackAirborne",
        "BattleAttackAlwaysCritical",
        "BattleAttackBanish",
        "BattleAttackBuffData",
        "BattleAttackBuffDataLink",
        "BattleAttackCancellable",
        "BattleAttackCharm",
        "BattleAttackCooltimeReset",
        "BattleAttackCurse",
        "BattleAttackCustomCCEffect",
        "BattleAttackCustomFollowFireProjectile",
        "BattleAttackCustomStartBone",
        "BattleAttackCustomStartPos",
        "BattleAttackDamageDivider",
        "BattleAttackDebuffBonusDamage",
        "BattleAttackDisarm",
        "BattleAttackDispel",
        "BattleAttackDodged",
        "BattleAttackDotPoisonBonusDamage",
        "BattleAttackEnlarge",
        "BattleAttackerInfo",
        "BattleAttackFear",
        "BattleAttackForceCreateMissile",
        "BattleAttackGlowEffect",
        "BattleAttackGroup",
        "BattleAttackGroupEid",
        "BattleAttackHANNAHTypeCNormal",
        "BattleAttackHILLStun",
        "BattleAttackHitSound",
        "BattleAttackIgnoreDef",
        "BattleAttackLogicExtension",
        "BattleAttackMaxHPProportionDmg",
        "BattleAttackMode",
        "BattleAttackProtector",
        "BattleAttackPuppet",
        "BattleAttackPushUnit",
        "BattleAttackRecovery",
        "BattleAttackShackle",
        "BattleAttackShrink",
        "BattleAttackSilence",
        "BattleAttackSleep",
        "BattleAttackStun",
        "BattleAttackTaunt",
        "BattleAttackTriggerActiveSkillBuff",
        "BattleAttackUnitHitEffect",
        "BattleAttackVamp",
        "BattleAttackViewExtension",
        "BattleAuraEid",
        "BattleAutoTargetChangeAttack",
        "BattleBackground",
        "BattleBaseStatADAmp",
        "BattleBaseStatAD",
        "BattleBaseStatADDef",
        "BattleBaseStatADDmgReduce",
        "BattleBaseStatADDod",
        "BattleBaseStatADHit",
        "BattleBaseStatADIgnoreDef",
        "BattleBaseStatADPene",
        "BattleBaseStatADRes",
        "BattleBaseStatAPAmp",
        "BattleBaseStatAP",
        "BattleBaseStatAPDef",
        "BattleBaseStatAPDmgReduce",
        "BattleBaseStatAPDod",
        "BattleBaseStatAPHit",
        "BattleBaseStatAPIgnoreDef",
        "BattleBaseStatAPPene",
        "BattleBaseStatAPRes",
        "BattleBaseStatAtkDelay",
        "BattleBaseStatAtkRange",
        "BattleBaseStatCooltime",
        "BattleBaseStatCriDmg",
        "BattleBaseStatCridRes",
        "BattleBaseStatCriRate",
        "BattleBaseStatHealInc",
        "BattleBaseStatHP",
        "BattleBaseStatHPRestore",
        "BattleBaseStatMoveSpeed",
        "BattleBEATRICEAnchorAttack",
        "BattleBEATRICEAnchorAttackState",
        "BattleBEATRICEAnchorAttackTargetDodged",
        "BattleBEATRICEAnchorShotHitInterpolate",
        "BattleBoss",
        "BattleCarmelitaHeal",
        "BattleCurHP",
        "BattleCurProtectorCount",
        "BattleCurveFireAttack",
        "BattleCurveFireHeal",
        "BattleDeckEnemyMaxGlobalJoinCooltime",
        "BattleDeckEnemyTimerGlobalJoinCooltime",
        "BattleDeckInFieldUnits",
        "BattleDeckMaxJoinCooltime",
        "BattleDeckMaxSkillCooltime",
        "BattleDeckOutField",
        "BattleDeckOutFieldUnits",
        "BattleDeckPassiveEffectOutFieldCoolReduce",
        "BattleDeckPassiveEffectOutFieldCoolReduceGlobalInterval",
        "BattleDeckPassiveEffectOutFieldHPRecover",
        "BattleDeckPassiveEffectOutFieldHPRecoverGlobalInterval",
        "BattleDeckPassiveEffectOutFieldInst",
        "BattleDeckPassiveEffectOutFieldRevive",
        "BattleDeckPassiveEffectOutFieldReviveInterval",
        "BattleDeckTimerJoinCooltime",
        "BattleDeckTimerOFDReviveCooltime",
        "BattleDeckTimerSkillCooltime",
        "BattleDeckUnit",
        "BattleDeckUnitHP",
        "BattleDeckUnitMaxHP",
        "BattleDeckUnitRemainHP",
        "BattleDeckUserMaxGlobalJoinCooltime",
        "BattleDeckUserTimerGlobalJoinCooltime",
        "BattleDefaultSpawner",
        "BattleDestroyed",
        "BattleDisableSteering",
        "BattleDropFireAttack",
        "BattleDropItem",
        "BattleDummyAttack",
        "BattleEndlessSpawner",
        "BattleEnemyGroupSpawnerGroupWorldEids",
        "BattleEnemyGroupUnitLeftCount",
        "BattleEntityManageService",
        "BattleEventDamageNum",
        "BattleEventGlobalSkillFinished",
        "BattleEventGlobalSkillTriggered",
        "BattleEventGlow",
        "BattleEventUnitAirborne",
        "BattleEventUnitAnimCommand",
        "BattleEventUnitAnimTriggeredSkillIdx",
        "BattleEventUnitAssassinMoved",
        "BattleEventUnitBanish",
        "BattleEventUnitCharm",
        "BattleEventUnitCurse",
        "BattleEventUnitDisarm",
        "BattleEventUnitDmgAccGen",
        "BattleEventUnitDmgAccRemove",
        "BattleEventUnitDmgRestoreGen",
        "BattleEventUnitDmgRestoreRemove",
        "BattleEventUnitDodge",
        "BattleEventUnitEnlarge",
        "BattleEventUnitFear",
        "BattleEventUnitGrabbed",
        "BattleEventUnitHILLStun",
        "BattleEventUnitHILLStunFailed",
        "BattleEventUnitHitEffect",
        "BattleEventUnitImmuneCC",
        "BattleEventUnitMiss",
        "BattleEventUnitPersevereGen",
        "BattleEventUnitPersevereRemove",
        "BattleEventUnitProtectorGen",
        "BattleEventUnitProtectorHit",
        "BattleEventUnitProtectorRemove",
        "BattleEventUnitPuppet",
        "BattleEventUnitShackle",
        "BattleEventUnitShrink",
        "BattleEventUnitSilence",
        "BattleEventUnitSleep",
        "BattleEventUnitSoundEffect",
        "BattleEventUnitStun",
        "BattleEventUnitTaunt",
        "BattleFaceDir",
        "BattleFinalStatADAmp",
        "BattleFinalStatAD",
        "BattleFinalStatADDef",
        "BattleFinalStatADDmgReduce",
        "BattleFinalStatADDod",
        "BattleFinalStatADHit",
        "BattleFinalStatADIgnoreDef",
        "BattleFinalStatADPene",
        "BattleFinalStatADRes",
        "BattleFinalStatAPAmp",
        "BattleFinalStatAP",
        "BattleFinalStatAPDef",
        "BattleFinalStatAPDmgReduce",
        "BattleFinalStatAPDod",
        "BattleFinalStatAPHit",
        "BattleFinalStatAPIgnoreDef",
        "BattleFinalStatAPPene",
        "BattleFinalStatAPRes",
        "BattleFinalStatAtkDelay",
        "BattleFinalStatAtkRange",
        "BattleFinalStatCooltime",
        "BattleFinalStatCriDmg",
        "BattleFinalStatCridRes",
        "BattleFinalStatCriRate",
        "BattleFinalStatHealInc",
        "BattleFinalStatHP",
        "BattleFinalStatHPRestore",
        "BattleFinalStatMoveSpeed",
        "BattleFiredMissile",
        "BattleFixedDestinationMissile",
        "BattleFollowFireAttack",
        "BattleGameData",
        "BattleGDUnit",
        "BattleGlobalSkillEntryTypeTriggered",
        "BattleGlobalSkillInst",
        "BattleGlobalSkillPlayingEffect",
        "BattleGlobalSkillTimer",
        "BattleGlobalSkillTriggered",
        "BattleHeal",
        "BattleHelenaAttack",
        "BattleHILLAttack",
        "BattleHILLStunAttack",
        "BattleHILLStunSplashAttack",
        "BattleIncidentSlimeSpawnerStep",
        "BattleListenerUI",
        "BattleLoggerDamage",
        "BattleLoggerData",
        "BattleLoggerDataInst",
        "BattleLoggerDodge",
        "BattleLoggerMiss",
        "BattleLoggerMonsterStat",
        "BattleLoggerProtect",
        "BattleLogicService",
        "BattleMainAttack",
        "BattleMeleeAttack",
        "BattleMeleeUnit",
        "BattleMissileResult",
        "BattleNoDamageAttack",
        "BattleNonTargetAttackEffectType",
        "BattleObjectLookupService",
        "BattleOwnerUnitEID",
        "BattleParentUnitDOPEEid",
        "BattlePeneAttackAttachedUnitEid",
        "BattlePeneAttackDistance",
        "BattlePenetrationAttack",
        "BattlePenetrationAttackExcludeUnitEids",
        "BattlePenetrationAttackOnlyForUnitEids",
        "BattlePersevereTriggeredWorldUnitEids",
        "BattlePortal",
        "BattlePortalStateCombat",
        "BattlePortalStateDead",
        "BattlePortalStateTransition",
        "BattleProtectorInst",
        "BattleProxyAddHealBonusPct",
        "BattleProxyCCCastUnitEid",
        "BattleProxyCC",
        "BattleProxyCurseCastUnitData",
        "BattleProxyDamageByCurse",
        "BattleProxyDamage",
        "BattleProxyDamageIncidentGroupIndex",
        "BattleProxyDispel",
        "BattleProxyDrop",
        "BattleProxyGrabberMissileEid",
        "BattleProxyHeal",
        "BattleProxyHILLStunOwnerEid",
        "BattleProxyJoinUnit",
        "BattleProxyPush",
        "BattleProxyRecovery",
        "BattleProxyRetreatUnit",
        "BattleProxySwapUnit",
        "BattleProxyTrueDamage",
        "BattleProxyUnitRevive",
        "BattleRangeUnit",
        "BattleResetCmd",
        "BattleShieldInst",
        "BattleSingleAtkToSplashAtkInfo",
        "BattleSoundEffect",
        "BattleSpawnerIncidentDefGroupIndex",
        "BattleSpawnerSpawnGroupIndex",
        "BattleSplashAttackActionLimitInfo",
        "BattleSplashAttack",
        "BattleSplashExcludeTarget",
        "BattleStatisticsDeal",
        "BattleStatisticsHeal",
        "BattleStatisticsSkillCount",
        "BattleStatisticsUnitID",
        "BattleSubUnitDOPE",
        "BattleSubUnitDOPEEid",
        "BattleTargetInfo",
        "BattleTeam",
        "BattleTestConfigSuppressBattleViewDamageNum",
        "BattleTestEffectiveArea",
        "BattleTestFreezeDodge",
        "BattleTestFreezeSkillCooltime",
        "BattleTestRandomValue",
        "BattleTestUnitFreezeMove",
        "BattleTestUnitFreezeNormalAttack",
        "BattleTestUnitFreezeSkillAttack",
        "BattleTestUnitFreezeSkillCooltime",
        "BattleTimerClashBossActivationDelay",
        "BattleTimerGlobalSkillPreDelay",
        "BattleTimerPreAtkDelay",
        "BattleTimerPreSkillDelay",
        "BattleTimerUnitAppearDelay",
        "BattleTimerUnitAtkDelay",
        "BattleTimerUnitDeadDelay",
        "BattleTimerUnitForceKillDelay",
        "BattleTimerUnitRetreatDelay",
        "BattleTimerUnitSkillDelay",
        "BattleTimerGroupEnemySpawnListGen",
        "BattleTimerInciEsncEnemySpawnListGen",
        "BattleUnitActivatedSkillIndex",
        "BattleUnitAffectedAuraEids",
        "BattleUnitAggroEid",
        "BattleUnitAggroLocked",
        "BattleUnitAIAggroChangeHitCount",
        "BattleUnitAIAggroChangeTime",
        "BattleUnitAtkCooltimeResetOn",
        "BattleUnitAttackSequence",
        "BattleUnitAttackSequenceD9TargetUnit",
        "BattleUnitAttenuationAttackHitInfo",
        "BattleUnitCameraPosition",
        "BattleUnitCARAWAYSkillHitDispel1",
        "BattleUnitCARAWAYSkillInvincible",
        "BattleUnitCARMELITAGangEffect",
        "BattleUnitCARMELITAJumpDelay",
        "BattleUnitCARMELITANormalAttackTarget",
        "BattleUnitCARMELITAPrevYPos",
        "BattleUnitCARMELITAReturnDist",
        "BattleUnitCARTERTimerSkillHealEffectDuration",
        "BattleUnitCooltimeReset",
        "BattleUnitCreatedFromOutField",
        "BattleUnitD9AttackProcessed",
        "BattleUnitD9DiggedIn",
        "BattleUnitD9DiggedOut",
        "BattleUnitD9DiggingIn",
        "BattleUnitD9DiggingOut",
        "BattleUnitD9OnSkill",
        "BattleUnitD9ReturnPosition",
        "BattleUnitD9TimerDigDelay",
        "BattleUnitDeadTick",
        "BattleUnitDeckSkillBonus",
        "BattleUnitDOPESelectedSkillIndex",
        "BattleUnitDropped",
        "BattleUnitEnlargeWhenAppear",
        "BattleUnitERIKANormalAttackTarget",
        "BattleUnitERIKAReturnPosition",
        "BattleUnitForceUnlockAggro",
        "BattleUnitGDAI",
        "BattleUnitHANNAHTypeASkillAttack",
        "BattleUnitHANNAHTypeASkillTargetList",
        "BattleUnitHANNAHTypeCSkillAttackTriggered",
        "BattleUnitHELENATimerSkillHealDelay",
        "BattleUnitHighlightWhenPaused",
        "BattleUnitHPRestore",
        "BattleUnitIgnoreSpearheadUnitPick",
        "BattleUnitIncidentDefGroupIndex",
        "BattleUnitIncidentDpsBoss",
        "BattleUnitIncidentSlime",
        "BattleUnitInitialMoveSpeedBoost",
        "BattleUnitJumped",
        "BattleUnitJumpSpeed",
        "BattleUnitKATEStackCount",
        "BattleUnitKING_LANGNormalAtkAggro",
        "BattleUnitKING_LANGTimerReturnPos",
        "BattleUnitKING_LANGTimerSkillFinished",
        "BattleUnitKING_LANGTimerSkillHit",
        "BattleUnitKING_LANGTimerSkillReturn",
        "BattleUnitKING_LANGTimerSkillStart",
        "BattleUnitLanded",
        "BattleUnitLEONIDASTimerSkillHealDebuffDelay",
        "BattleUnitLEONIDASTimerStatueDuration",
        "BattleUnitMORIHWADishIndex",
        "BattleUnitMORIHWAEventWardPlaced",
        "BattleUnitMORIHWATimerWardBounce",
        "BattleUnitMoveForbidden",
        "BattleUnitMoveTargetEid",
        "BattleUnitNKAHOFireSkillMissileIndex",
        "BattleUnitNKAHOPlantAttacked",
        "BattleUnitNKAHOSkillIndex",
        "BattleUnitNKAHOTimerSkillStart",
        "BattleUnitNonPausable",
        "BattleUnitNormalAttackForbidden",
        "BattleUnitOJUsingSkillToEnemy",
        "BattleUnitPassiveEffectActiveType",
        "BattleUnitPassiveEffectAtkActiveEffect",
        "BattleUnitPassiveEffectAtkAddAD",
        "BattleUnitPassiveEffectAtkAddAP",
        "BattleUnitPassiveEffectAtkAllRemoveBuff",
        "BattleUnitPassiveEffectAtkCC",
        "BattleUnitPassiveEffectAtkCooltimeReset",
        "BattleUnitPassiveEffectAtkHPBelow",
        "BattleUnitPassiveEffectAtkHPTrueDmg",
        "BattleUnitPassiveEffectAtkIgnoreADDef",
        "BattleUnitPassiveEffectAtkIgnoreAPDef",
        "BattleUnitPassiveEffectAtkIgnoreTotalDef",
        "BattleUnitPassiveEffectAtkPush",
        "BattleUnitPassiveEffectAtkRcvyDsp",
        "BattleUnitPassiveEffectAtkStun",
        "BattleUnitPassiveEffectAtkTwice",
        "BattleUnitPassiveEffectAtkVamp",
        "BattleUnitPassiveEffectAura",
        "BattleUnitPassiveEffectBuffTime",
        "BattleUnitPassiveEffectCCTime",
        "BattleUnitPassiveEffectCridDecrease",
        "BattleUnitPassiveEffectCrirDecrease",
        "BattleUnitPassiveEffectData",
        "BattleUnitPassiveEffectDebuffTime",
        "BattleUnitPassiveEffectDeckCooltime",
        "BattleUnitPassiveEffectGlobalApplyType",
        "BattleUnitPassiveEffectHitActiveEffect",
        "BattleUnitPassiveEffectHitCC",
        "BattleUnitPassiveEffectHitHeal",
        "BattleUnitPassiveEffectHitStun",
        "BattleUnitPassiveEffectHitThorn",
        "BattleUnitPassiveEffectImmuneTo",
        "BattleUnitPassiveEffectLastingHeal",
        "BattleUnitPassiveEffectLoseHP",
        "BattleUnitPassiveEffectLoseHPCurStep",
        "BattleUnitPassiveEffectNKAHOToken",
        "BattleUnitPassiveEffectOwnerEid",
        "BattleUnitPassiveEffectOwnerPartyTeam",
        "BattleUnitPassiveEffectOwnerWorldEid",
        "BattleUnitPassiveEffectPersevere",
        "BattleUnitPassiveEffectPushDecrease",
        "BattleUnitPassiveEffectStunDecrease",
        "BattleUnitPassiveEffectTargetType",
        "BattleUnitPassiveEffectTrigger",
        "BattleUnitPassiveEffectTriggerCount",
        "BattleUnitPassiveEffectTriggerCountStash",
        "BattleUnitPassiveEffectTriggerHPBelowUnitWorldEid",
        "BattleUnitPassiveEffectTriggerHPBelowUnitWorldEidStash",
        "BattleUnitPassiveEffectTriggerRelicSetData",
        "BattleUnitPassiveEffectTriggerTimer",
        "BattleUnitPassiveEffectTriggerTimerStash",
        "BattleUnitPassiveEffectTriggerUnitWorldEid",
        "BattleUnitPassiveEffectTriggerUnitWorldEidStash",
        "BattleUnitPersevere",
        "BattleUnitPortalHP",
        "BattleUnitPortalMaxHP",
        "BattleUnitPrevNormalAggroEid",
        "BattleUnitPuppetAccumAtkCount",
        "BattleUnitRetreat",
        "BattleUnitReturnJumpPosition",
        "BattleUnitScarecrowType",
        "BattleUnitSelectedGDAI",
        "BattleUnitSHI_YANNormalAttackDeliver",
        "BattleUnitShieldEIDs",
        "BattleUnitShieldTotalCurHP",
        "BattleUnitShieldTotalMaxHP",
        "BattleUnitSkillAttackForbidden",
        "BattleUnitSkillCooltimeBonus",
        "BattleUnitSkillSelectTypeIDs",
        "BattleUnitSleepAccumAtkCount",
        "BattleUnitSpawnGroupIndex",
        "BattleUnitStatusAirborne",
        "BattleUnitStatusBanish",
        "BattleUnitStatusBanishSubStatusInstEids",
        "BattleUnitStatusBreakaway",
        "BattleUnitStatusCharm",
        "BattleUnitStatusCharmSubStatusInstEids",
        "BattleUnitStatusCurse",
        "BattleUnitStatusDisarm",
        "BattleUnitStatusEnlarge",
        "BattleUnitStatusFear",
        "BattleUnitStatusGrabbed",
        "BattleUnitStatusHILLStun",
        "BattleUnitStatusImmuneToAllCC",
        "BattleUnitStatusImmuneToBadEffect",
        "BattleUnitStatusImmuneToDamage",
        "BattleUnitStatusImmuneToGoodEffect",
        "BattleUnitStatusImmuneToHeal",
        "BattleUnitStatusImmuneToRcvyDsp",
        "BattleUnitStatusNontargetableToAlly",
        "BattleUnitStatusNontargetableToOpponent",
        "BattleUnitStatusOwnerEid",
        "BattleUnitStatusPuppet",
        "BattleUnitStatusShackle",
        "BattleUnitStatusShrink",
        "BattleUnitStatusSilence",
        "BattleUnitStatusSleep",
        "BattleUnitStatusStaticImmuneForBoss",
        "BattleUnitStatusStun",
        "BattleUnitStatusSuperArmor",
        "BattleUnitStatusSuperArmorSubStatusInstEids",
        "BattleUnitStatusTaunt",
        "BattleUnitSyncCameraPosition",
        "BattleUnitTeleporter",
        "BattleUnitTimerAggroInterval",
        "BattleUnitTimerAssassinUnitFirstWarpDelay",
        "BattleUnitTimerJumpDelay",
        "BattleUnitTimerReturnJumpDelay",
        "BattleUnitTokenParentEid",
        "BattleUnitTutoEventProcessed",
        "BattleUnitURYUBounceAttackBonus",
        "BattleUnitURYUBounceAttack",
        "BattleUnitUsingNormalAttack",
        "BattleUnitUsingSkill",
        "BattleUnitWorldEid",
        "BattleUnitYUSNATimerEnhanceBuff",
        "BattleUnitArtInfo",
        "BattleUnitAtkSpeedRate",
        "BattleUnitCombatStateAttack",
        "BattleUnitCombatStateD9Digging",
        "BattleUnitCombatStateDisabled",
        "BattleUnitCombatStateJump",
        "BattleUnitCombatStateMove",
        "BattleUnitCombatStateScarecrow",
        "BattleUnitCombatStateSlotPointMove",
        "BattleUnitCombatStateTransition",
        "BattleUnit",
        "BattleUnitDropper",
        "BattleUnitMoveSpeedRate",
        "BattleUnitPropertyBoxArea",
        "BattleUnitPropertyPreAtkDelay",
        "BattleUnitPropertyPreSkillDelay",
        "BattleUnitPropertyRadius",
        "BattleUnitPropertySkillDelays",
        "BattleUnitPropertySpineInfo",
        "BattleUnitSkillSpeedRate",
        "BattleUnitSoundInfo",
        "BattleUnitSpawnedCount",
        "BattleUnitSpawner",
        "BattleUnitSpawnerSpeedBoost",
        "BattleUnitSpawnList",
        "BattleUnitStateAppear",
        "BattleUnitStateCombat",
        "BattleUnitStateDead",
        "BattleUnitStateInit",
        "BattleUnitStateRetreat",
        "BattleUnitStateTransition",
        "BattleUnitStateVictory",
        "BattleUnitStatStash",
        "BattleViewDispelHappened",
        "BattleViewEffectData",
        "BattleViewEffectGroup",
        "BattleViewIncidentGoldHPStep",
        "BattleViewRecoveryHappened",
        "BattleViewUnitBodyEffect",
        "BattleWardAuraEid",
        "BattleWard",
        "BattleActiveSkillAnyAccumHPListener",
        "BattleActiveSkillAnyAuraListener",
        "BattleActiveSkillAnyBuffDebuffInstListener",
        "BattleActiveSkillAnyDmgAccListener",
        "BattleActiveSkillAnyDmgImmuneListener",
        "BattleActiveSkillAnyDmgRestoreListener",
        "BattleActiveSkillAnyDotDamageListener",
        "BattleActiveSkillAnyDotHealListener",
        "BattleActiveSkillAnyDotRemoveBleedListener",
        "BattleActiveSkillAnyDotRemoveBuffListener",
        "BattleActiveSkillAnyDotRemoveBurnListener",
        "BattleActiveSkillAnyDotRemoveDebuffListener",
        "BattleActiveSkillAnyDotRemovePoisonListener",
        "BattleAnyAssetListener",
        "BattleAnyPenetrationAttackListener",
        "BattleAnyProtectorInstListener",
        "BattleAnySplashAttackListener",
        "BattleAnyTimerInciEsncEnemySpawnListGenListener",
        "BattleBEATRICEAnchorAttackListener",
        "BattleBEATRICEAnchorAttackStateListener",
        "BattleBEATRICEAnchorShotHitInterpolateListener",
        "BattleCurHPListener",
        "BattleCurveFireAttackListener",
        "BattleCurveFireHealListener",
        "BattleDeckAnyInFieldUnitsListener",
        "BattleDeckAnyOutFieldUnitsListener",
        "BattleDeckAnyTimerJoinCooltimeListener",
        "BattleDeckAnyTimerSkillCooltimeListener",
        "BattleDeckAnyUnitHPListener",
        "BattleDeckAnyUnitListener",
        "BattleDeckAnyUnitMaxHPListener",
        "BattleDeckAnyUserTimerGlobalJoinCooltimeListener",
        "BattleDestroyedListener",
        "BattleDropFireAttackListener",
        "BattleEventAnyDamageNumListener",
        "BattleEventAnyGlobalSkillFinishedListener",
        "BattleEventAnyGlobalSkillTriggeredListener",
        "BattleEventGlowListener",
        "BattleEventUnitAirborneListener",
        "BattleEventUnitAnimCommandListener",
        "BattleEventUnitAssassinMovedListener",
        "BattleEventUnitBanishListener",
        "BattleEventUnitCharmListener",
        "BattleEventUnitCurseListener",
        "BattleEventUnitDisarmListener",
        "BattleEventUnitDmgAccGenListener",
        "BattleEventUnitDmgAccRemoveListener",
        "BattleEventUnitDmgRestoreGenListener",
        "BattleEventUnitDmgRestoreRemoveListener",
        "BattleEventUnitDodgeListener",
        "BattleEventUnitEnlargeListener",
        "BattleEventUnitFearListener",
        "BattleEventUnitGrabbedListener",
        "BattleEventUnitHILLStunFailedListener",
        "BattleEventUnitHILLStunListener",
        "BattleEventUnitHitEffectListener",
        "BattleEventUnitImmuneCCListener",
        "BattleEventUnitMissListener",
        "BattleEventUnitPersevereGenListener",
        "BattleEventUnitPersevereRemoveListener",
        "BattleEventUnitProtectorGenListener",
        "BattleEventUnitProtectorHitListener",
        "BattleEventUnitProtectorRemoveListener",
        "BattleEventUnitPuppetListener",
        "BattleEventUnitShackleListener",
        "BattleEventUnitShrinkListener",
        "BattleEventUnitSilenceListener",
        "BattleEventUnitSleepListener",
        "BattleEventUnitSoundEffectListener",
        "BattleEventUnitStunListener",
        "BattleEventUnitTauntListener",
        "BattleFaceDirListener",
        "BattleFinalStatHPListener",
        "BattleFiredMissileListener",
        "BattleFixedDestinationMissileListener",
        "BattleFollowFireAttackListener",
        "BattleHelenaAttackListener",
        "BattleLoggerAnyDataListener",
        "BattleMeleeAttackListener",
        "BattleMissileResultListener",
        "BattleName",
        "BattleParentUnitDOPEEidListener",
        "BattlePortalStateTransitionListener",
        "BattleProxyAnyJoinUnitListener",
        "BattleProxyAnySwapUnitListener",
        "BattleSoundAnyEffectListener",
        "BattleSubUnitDOPEEidListener",
        "BattleTestAnyEffectiveAreaListener",
        "BattleUnitAnyPortalHPListener",
        "BattleUnitAtkSpeedRateListener",
        "BattleUnitCombatStateD9DiggingListener",
        "BattleUnitCombatStateJumpListener",
        "BattleUnitCombatStateScarecrowListener",
        "BattleUnitCombatStateTransitionListener",
        "BattleUnitD9ReturnPositionListener",
        "BattleUnitKATEStackCountListener",
        "BattleUnitMORIHWAEventWardPlacedListener",
        "BattleUnitMoveSpeedRateListener",
        "BattleUnitPassiveEffectAnyActiveTypeListener",
        "BattleUnitSHI_YANNormalAttackDeliverRemovedListener",
        "BattleUnitShieldEIDsListener",
        "BattleUnitShieldTotalCurHPListener",
        "BattleUnitShieldTotalMaxHPListener",
        "BattleUnitSkillSpeedRateListener",
        "BattleUnitStateAnyAppearListener",
        "BattleUnitStateAnyDeadListener",
        "BattleUnitStateAnyRetreatListener",
        "BattleUnitStateInitListener",
        "BattleUnitStateTransitionListener",
        "BattleUnitStatusAirborneRemovedListener",
        "BattleUnitStatusBanishRemovedListener",
        "BattleUnitStatusCharmRemovedListener",
        "BattleUnitStatusCurseRemovedListener",
        "BattleUnitStatusDisarmRemovedListener",
        "BattleUnitStatusEnlargeRemovedListener",
        "BattleUnitStatusFearRemovedListener",
        "BattleUnitStatusGrabbedRemovedListener",
        "BattleUnitStatusHILLStunRemovedListener",
        "BattleUnitStatusPuppetRemovedListener",
        "BattleUnitStatusShackleRemovedListener",
        "BattleUnitStatusShrinkRemovedListener",
        "BattleUnitStatusSilenceRemovedListener",
        "BattleUnitStatusSleepRemovedListener",
        "BattleUnitStatusStunRemovedListener",
        "BattleUnitStatusTauntRemovedListener",
        "BattleViewAnyEffectDataListener",
        "BattleViewAnyEffectGroupListener",
        "BattleViewAnyUnitBodyEffectListener",
        "BattleViewDispelHappenedListener",
        "BattleViewRecoveryHappenedListener",
        "DontDestroyOnReset",
        "FollowPosition",
        "Id",
        "LastPosition",
        "OverrideSpeed",
        "Position",
        "PositionListener",
        "ReadyToDeactivate",
        "Speed",
        "SpeedListener",
        "Timer",
        "TimerOverrideSpeed",
        "Visible",
        "VisibleListener",
        "YAxisSpeed"
    };

    /// <summary>
    /// Entry i is the Type for index i. For example, componentTypes[520] is Battle.UnitComponent
    /// and componentTypes[135] is Battle.Deck.UnitComponent. Going from a Type to its index means a
    /// scan such as Array.IndexOf(componentTypes, t), which returns −1 for an unlisted type.
    /// Several entries share a short type name across namespaces (three CooltimeComponent, three
    /// HealComponent, three TransitionComponent), so matching must use the Type or its full name,
    /// not Type.Name.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AccelerationComponent),
        typeof(AirborneAccelComponent),
        typeof(Battle.ActiveSkill.AccumHPComponent),
        typeof(Battle.ActiveSkill.AuraComponent),
        typeof(Battle.ActiveSkill.BonusComponent),
        typeof(Battle.ActiveSkill.BuffDebuffInstComponent),
        typeof(Battle.ActiveSkill.CarawayAuraComponent),
        typeof(Battle.ActiveSkill.CooltimeComponent),
        typeof(Battle.ActiveSkill.CurrentIDComponent),
        typeof(Battle.ActiveSkill.DmgAccComponent),
        typeof(Battle.ActiveSkill.DmgImmuneComponent),
        typeof(Battle.ActiveSkill.DmgRestoreComponent),
        typeof(Battle.ActiveSkill.DotDamageComponent),
        typeof(Battle.ActiveSkill.DotDurationComponent),
        typeof(Battle.ActiveSkill.DotHealComponent),
        typeof(Battle.ActiveSkill.DotRemoveBleedComponent),
        typeof(Battle.ActiveSkill.DotRemoveBuffComponent),
        typeof(Battle.ActiveSkill.DotRemoveBurnComponent),
        typeof(Battle.ActiveSkill.DotRemoveDebuffComponent),
        typeof(Battle.ActiveSkill.DotRemovePoisonComponent),
        typeof(Battle.ActiveSkill.EffectInstComponent),
        typeof(Battle.ActiveSkill.EffectOverrideComponent),
        typeof(Battle.ActiveSkill.IsGoodEffectComponent),
        typeof(Battle.ActiveSkill.PermanentComponent),
        typeof(Battle.ActiveSkill.TriggeredComponent),
        typeof(Battle.ArealEffectComponent),
        typeof(Battle.Arena.Bazaar),
        typeof(Battle.AssetComponent),
        typeof(Battle.Attack.AttenuationComponent),
        typeof(Battle.AttackActionIDComponent),
        typeof(Battle.AttackAirborneComponent),
        typeof(Battle.AttackAlwaysCriticalComponent),
        typeof(Battle.AttackBanishComponent),
        typeof(Battle.AttackBuffDataComponent),
        typeof(Battle.AttackBuffDataLinkComponent),
        typeof(Battle.AttackCancellableComponent),
        typeof(Battle.AttackCharmComponent),
        typeof(Battle.AttackCooltimeResetComponent),
        typeof(Battle.AttackCurseComponent),
        typeof(Battle.AttackCustomCCEffectComponent),
        typeof(Battle.AttackCustomFollowFireProjectileComponent),
        typeof(Battle.AttackCustomStartBoneComponent),
        typeof(Battle.AttackCustomStartPosComponent),
        typeof(Battle.AttackDamageDividerComponent),
        typeof(Battle.AttackDebuffBonusDamageComponent),
        typeof(Battle.AttackDisarmComponent),
        typeof(Battle.AttackDispelComponent),
        typeof(Battle.AttackDodgedComponent),
        typeof(Battle.AttackDotPoisonBonusDamageComponent),
        typeof(Battle.AttackEnlargeComponent),
        typeof(Battle.AttackerInfoComponent),
        typeof(Battle.AttackFearComponent),
        typeof(Battle.AttackForceCreateMissileComponent),
        typeof(Battle.AttackGlowEffectComponent),
        typeof(Battle.AttackGroupComponent),
        typeof(Battle.AttackGroupEidComponent),
        typeof(Battle.AttackHANNAHTypeCNormalComponent),
        typeof(Battle.AttackHILLStunComponent),
        typeof(Battle.AttackHitSoundComponent),
        typeof(Battle.AttackIgnoreDefComponent),
        typeof(Battle.AttackLogicExtensionComponent),
        typeof(Battle.AttackMaxHPProportionDmgComponent),
        typeof(Battle.AttackModeComponent),
        typeof(Battle.AttackProtectorComponent),
        typeof(Battle.AttackPuppetComponent),
        typeof(Battle.AttackPushUnitComponent),
        typeof(Battle.AttackRecoveryComponent),
        typeof(Battle.AttackShackleComponent),
        typeof(Battle.AttackShrinkComponent),
        typeof(Battle.AttackSilenceComponent),
        typeof(Battle.AttackSleepComponent),
        typeof(Battle.AttackStunComponent),
        typeof(Battle.AttackTauntComponent),
        typeof(Battle.AttackTriggerActiveSkillBuffComponent),
        typeof(Battle.AttackUnitHitEffectComponent),
        typeof(Battle.AttackVampComponent),
        typeof(Battle.AttackViewExtensionComponent),
        typeof(Battle.AuraEidComponent),
        typeof(Battle.AutoTargetChangeAttackComponent),
        typeof(Battle.BackgroundComponent),
        typeof(Battle.BaseStat.ADAmpComponent),
        typeof(Battle.BaseStat.ADComponent),
        typeof(Battle.BaseStat.ADDefComponent),
        typeof(Battle.BaseStat.ADDmgReduceComponent),
        typeof(Battle.BaseStat.ADDodComponent),
        typeof(Battle.BaseStat.ADHitComponent),
        typeof(Battle.BaseStat.ADIgnoreDefComponent),
        typeof(Battle.BaseStat.ADPeneComponent),
        typeof(Battle.BaseStat.ADResComponent),
        typeof(Battle.BaseStat.APAmpComponent),
        typeof(Battle.BaseStat.APComponent),
        typeof(Battle.BaseStat.APDefComponent),
        typeof(Battle.BaseStat.APDmgReduceComponent),
        typeof(Battle.BaseStat.APDodComponent),
        typeof(Battle.BaseStat.APHitComponent),
        typeof(Battle.BaseStat.APIgnoreDefComponent),
        typeof(Battle.BaseStat.APPeneComponent),
        typeof(Battle.BaseStat.APResComponent),
        typeof(Battle.BaseStat.AtkDelayComponent),
        typeof(Battle.BaseStat.AtkRangeComponent),
        typeof(Battle.BaseStat.CooltimeComponent),
        typeof(Battle.BaseStat.CriDmgComponent),
        typeof(Battle.BaseStat.CridResComponent),
        typeof(Battle.BaseStat.CriRateComponent),
        typeof(Battle.BaseStat.HealIncComponent),
        typeof(Battle.BaseStat.HPComponent),
        typeof(Battle.BaseStat.HPRestoreComponent),
        typeof(Battle.BaseStat.MoveSpeedComponent),
        typeof(Battle.BEATRICEAnchorAttackComponent),
        typeof(Battle.BEATRICEAnchorAttackStateComponent),
        typeof(Battle.BEATRICEAnchorAttackTargetDodged),
        typeof(Battle.BEATRICEAnchorShotHitInterpolateComponent),
        typeof(Battle.BossComponent),
        typeof(Battle.CarmelitaHealComponent),
        typeof(Battle.CurHPComponent),
        typeof(Battle.CurProtectorCountComponent),
        typeof(Battle.CurveFireAttackComponent),
        typeof(Battle.CurveFireHealComponent),
        typeof(Battle.Deck.EnemyMaxGlobalJoinCooltimeComponent),
        typeof(Battle.Deck.EnemyTimerGlobalJoinCooltimeComponent),
        typeof(Battle.Deck.InFieldUnitsComponent),
        typeof(Battle.Deck.MaxJoinCooltimeComponent),
        typeof(Battle.Deck.MaxSkillCooltimeComponent),
        typeof(Battle.Deck.OutFieldComponent),
        typeof(Battle.Deck.OutFieldUnitsComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldCoolReduceGlobalIntervalComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldHPRecoverGlobalIntervalComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldInstComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldReviveComponent),
        typeof(Battle.Deck.PassiveEffect.OutFieldReviveIntervalComponent),
        typeof(Battle.Deck.TimerJoinCooltimeComponent),
        typeof(Battle.Deck.TimerOFDReviveCooltimeComponent),
        typeof(Battle.Deck.TimerSkillCooltimeComponent),
        typeof(Battle.Deck.UnitComponent),
        typeof(Battle.Deck.UnitHPComponent),
        typeof(Battle.Deck.UnitMaxHPComponent),
        typeof(Battle.Deck.UnitRemainHPComponent),
        typeof(Battle.Deck.UserMaxGlobalJoinCooltimeComponent),
        typeof(Battle.Deck.UserTimerGlobalJoinCooltimeComponent),
        typeof(Battle.DefaultSpawnerComponent),
        typeof(Battle.DestroyedComponent),
        typeof(Battle.DisableSteeringComponent),
        typeof(Battle.DropFireAttackComponent),
        typeof(Battle.DropItemComponent),
        typeof(Battle.DummyAttackComponent),
        typeof(Battle.EndlessSpawnerComponent),
        typeof(Battle.EnemyGroupSpawnerGroupWorldEidsComponent),
        typeof(Battle.EnemyGroupUnitLeftCountComponent),
        typeof(Battle.EntityManageServiceComponent),
        typeof(Battle.Event.DamageNumComponent),
        typeof(Battle.Event.GlobalSkillFinished),
        typeof(Battle.Event.GlobalSkillTriggered),
        typeof(Battle.Event.GlowComponent),
        typeof(Battle.Event.UnitAirborneComponent),
        typeof(Battle.Event.UnitAnimCommandComponent),
        typeof(Battle.Event.UnitAnimTriggeredSkillIdxComponent),
        typeof(Battle.Event.UnitAssassinMovedComponent),
        typeof(Battle.Event.UnitBanishComponent),
        typeof(Battle.Event.UnitCharmComponent),
        typeof(Battle.Event.UnitCurseComponent),
        typeof(Battle.Event.UnitDisarmComponent),
        typeof(Battle.Event.UnitDmgAccGenComponent),
        typeof(Battle.Event.UnitDmgAccRemoveComponent),
        typeof(Battle.Event.UnitDmgRestoreGenComponent),
        typeof(Battle.Event.UnitDmgRestoreRemoveComponent),
        typeof(Battle.Event.UnitDodgeComponent),
        typeof(Battle.Event.UnitEnlargeComponent),
        typeof(Battle.Event.UnitFearComponent),
        typeof(Battle.Event.UnitGrabbedComponent),
        typeof(Battle.Event.UnitHILLStunComponent),
        typeof(Battle.Event.UnitHILLStunFailedComponent),
        typeof(Battle.Event.UnitHitEffectComponent),
        typeof(Battle.Event.UnitImmuneCCComponent),
        typeof(Battle.Event.UnitMissComponent),
        typeof(Battle.Event.UnitPersevereGenComponent),
        typeof(Battle.Event.UnitPersevereRemoveComponent),
        typeof(Battle.Event.UnitProtectorGenComponent),
        typeof(Battle.Event.UnitProtectorHitComponent),
        typeof(Battle.Event.UnitProtectorRemoveComponent),
        typeof(Battle.Event.UnitPuppetComponent),
        typeof(Battle.Event.UnitShackleComponent),
        typeof(Battle.Event.UnitShrinkComponent),
        typeof(Battle.Event.UnitSilenceComponent),
        typeof(Battle.Event.UnitSleepComponent),
        typeof(Battle.Event.UnitSoundEffectComponent),
        typeof(Battle.Event.UnitStunComponent),
        typeof(Battle.Event.UnitTauntComponent),
        typeof(Battle.FaceDirComponent),
        typeof(Battle.FinalStat.ADAmpComponent),
        typeof(Battle.FinalStat.ADComponent),
        typeof(Battle.FinalStat.ADDefComponent),
        typeof(Battle.FinalStat.ADDmgReduceComponent),
        typeof(Battle.FinalStat.ADDodComponent),
        typeof(Battle.FinalStat.ADHitComponent),
        typeof(Battle.FinalStat.ADIgnoreDefComponent),
        typeof(Battle.FinalStat.ADPeneComponent),
        typeof(Battle.FinalStat.ADResComponent),
        typeof(Battle.FinalStat.APAmpComponent),
        typeof(Battle.FinalStat.APComponent),
        typeof(Battle.FinalStat.APDefComponent),
        typeof(Battle.FinalStat.APDmgReduceComponent),
        typeof(Battle.FinalStat.APDodComponent),
        typeof(Battle.FinalStat.APHitComponent),
        typeof(Battle.FinalStat.APIgnoreDefComponent),
        typeof(Battle.FinalStat.APPeneComponent),
        typeof(Battle.FinalStat.APResComponent),
        typeof(Battle.FinalStat.AtkDelayComponent),
        typeof(Battle.FinalStat.AtkRangeComponent),
        typeof(Battle.FinalStat.CooltimeComponent),
        typeof(Battle.FinalStat.CriDmgComponent),
        typeof(Battle.FinalStat.CridResComponent),
        typeof(Battle.FinalStat.CriRateComponent),
        typeof(Battle.FinalStat.HealIncComponent),
        typeof(Battle.FinalStat.HPComponent),
        typeof(Battle.FinalStat.HPRestoreComponent),
        typeof(Battle.FinalStat.MoveSpeedComponent),
        typeof(Battle.FiredMissileComponent),
        typeof(Battle.FixedDestinationMissileComponent),
        typeof(Battle.FollowFireAttackComponent),
        typeof(Battle.GameDataComponent),
        typeof(Battle.GDUnitComponent),
        typeof(Battle.GlobalSkill.EntryTypeTriggered),
        typeof(Battle.GlobalSkill.InstComponent),
        typeof(Battle.GlobalSkill.PlayingEffectComponent),
        typeof(Battle.GlobalSkill.TimerComponent),
        typeof(Battle.GlobalSkill.TriggeredComponent),
        typeof(Battle.HealComponent),
        typeof(Battle.HelenaAttackComponent),
        typeof(Battle.HILLAttackComponent),
        typeof(Battle.HILLStunAttackComponent),
        typeof(Battle.HILLStunSplashAttackComponent),
        typeof(Battle.IncidentSlimeSpawnerStep),
        typeof(Battle.Listener.UIComponent),
        typeof(Battle.Logger.DamageComponent),
        typeof(Battle.Logger.DataComponent),
        typeof(Battle.Logger.DataInstComponent),
        typeof(Battle.Logger.DodgeComponent),
        typeof(Battle.Logger.MissComponent),
        typeof(Battle.Logger.MonsterStatComponent),
        typeof(Battle.Logger.ProtectComponent),
        typeof(Battle.LogicServiceComponent),
        typeof(Battle.MainAttackComponent),
        typeof(Battle.MeleeAttackComponent),
        typeof(Battle.MeleeUnitComponent),
        typeof(Battle.MissileResultComponent),
        typeof(Battle.NoDamageAttackComponent),
        typeof(Battle.NonTargetAttackEffectTypeComponent),
        typeof(Battle.ObjectLookupServiceComponent),
        typeof(Battle.OwnerUnitEIDComponent),
        typeof(Battle.ParentUnitDOPEEidComponent),
        typeof(Battle.PeneAttackAttachedUnitEidComponent),
        typeof(Battle.PeneAttackDistanceComponent),
        typeof(Battle.PenetrationAttackComponent),
        typeof(Battle.PenetrationAttackExcludeUnitEidsComponent),
        typeof(Battle.PenetrationAttackOnlyForUnitEidsComponent),
        typeof(Battle.PersevereTriggeredWorldUnitEids),
        typeof(Battle.PortalComponent),
        typeof(Battle.PortalState.CombatComponent),
        typeof(Battle.PortalState.DeadComponent),
        typeof(Battle.PortalState.TransitionComponent),
        typeof(Battle.ProtectorInstComponent),
        typeof(Battle.Proxy.AddHealBonusPctComponent),
        typeof(Battle.Proxy.CCCastUnitEidComponent),
        typeof(Battle.Proxy.CCComponent),
        typeof(Battle.Proxy.CurseCastUnitDataComponent),
        typeof(Battle.Proxy.DamageByCurseComponent),
        typeof(Battle.Proxy.DamageComponent),
        typeof(Battle.Proxy.DamageIncidentGroupIndexComponent),
        typeof(Battle.Proxy.DispelComponent),
        typeof(Battle.Proxy.DropComponent),
        typeof(Battle.Proxy.GrabberMissileEidComponent),
        typeof(Battle.Proxy.HealComponent),
        typeof(Battle.Proxy.HILLStunOwnerEidComponent),
        typeof(Battle.Proxy.JoinUnitComponent),
        typeof(Battle.Proxy.PushComponent),
        typeof(Battle.Proxy.RecoveryComponent),
        typeof(Battle.Proxy.RetreatUnitComponent),
        typeof(Battle.Proxy.SwapUnitComponent),
        typeof(Battle.Proxy.TrueDamageComponent),
        typeof(Battle.Proxy.UnitReviveComponent),
        typeof(Battle.RangeUnitComponent),
        typeof(Battle.ResetCmdComponent),
        typeof(Battle.ShieldInstComponent),
        typeof(Battle.SingleAtkToSplashAtkInfoComponent),
        typeof(Battle.Sound.EffectComponent),
        typeof(Battle.Spawner.IncidentDefGroupIndexComponent),
        typeof(Battle.Spawner.SpawnGroupIndexComponent),
        typeof(Battle.SplashAttackActionLimitInfoComponent),
        typeof(Battle.SplashAttackComponent),
        typeof(Battle.SplashExcludeTargetComponent),
        typeof(Battle.Statistics.DealComponent),
        typeof(Battle.Statistics.HealComponent),
        typeof(Battle.Statistics.SkillCountComponent),
        typeof(Battle.Statistics.UnitIDComponent),
        typeof(Battle.SubUnitDOPEComponent),
        typeof(Battle.SubUnitDOPEEidComponent),
        typeof(Battle.TargetInfoComponent),
        typeof(Battle.TeamComponent),
        typeof(Battle.Test.ConfigSuppressBattleViewDamageNumComponent),
        typeof(Battle.Test.EffectiveAreaComponent),
        typeof(Battle.Test.FreezeDodgeComponent),
        typeof(Battle.Test.FreezeSkillCooltimeComponent),
        typeof(Battle.Test.RandomValueComponent),
        typeof(Battle.Test.UnitFreezeMoveComponent),
        typeof(Battle.Test.UnitFreezeNormalAttackComponent),
        typeof(Battle.Test.UnitFreezeSkillAttackComponent),
        typeof(Battle.Test.UnitFreezeSkillCooltimeComponent),
        typeof(Battle.Timer.ClashBossActivationDelayComponent),
        typeof(Battle.Timer.GlobalSkillPreDelayComponent),
        typeof(Battle.Timer.PreAtkDelayComponent),
        typeof(Battle.Timer.PreSkillDelayComponent),
        typeof(Battle.Timer.UnitAppearDelayComponent),
        typeof(Battle.Timer.UnitAtkDelayComponent),
        typeof(Battle.Timer.UnitDeadDelayComponent),
        typeof(Battle.Timer.UnitForceKillDelayComponent),
        typeof(Battle.Timer.UnitRetreatDelayComponent),
        typeof(Battle.Timer.UnitSkillDelayComponent),
        typeof(Battle.TimerGroupEnemySpawnListGenComponent),
        typeof(Battle.TimerInciEsncEnemySpawnListGenComponent),
        typeof(Battle.Unit.ActivatedSkillIndexComponent),
        typeof(Battle.Unit.AffectedAuraEidsComponent),
        typeof(Battle.Unit.AggroEidComponent),
        typeof(Battle.Unit.AggroLockedComponent),
        typeof(Battle.Unit.AIAggroChangeHitCountComponent),
        typeof(Battle.Unit.AIAggroChangeTimeComponent),
        typeof(Battle.Unit.AtkCooltimeResetOnComponent),
        typeof(Battle.Unit.AttackSequenceComponent),
        typeof(Battle.Unit.AttackSequenceD9TargetUnitComponent),
        typeof(Battle.Unit.AttenuationAttackHitInfoComponent),
        typeof(Battle.Unit.CameraPositionComponent),
        typeof(Battle.Unit.CARAWAY.SkillHitDispel1Component),
        typeof(Battle.Unit.CARAWAY.SkillInvincibleComponent),
        typeof(Battle.Unit.CARMELITA.GangEffectComponent),
        typeof(Battle.Unit.CARMELITA.JumpDelayComponent),
        typeof(Battle.Unit.CARMELITA.NormalAttackTargetComponent),
        typeof(Battle.Unit.CARMELITA.PrevYPosComponent),
        typeof(Battle.Unit.CARMELITA.ReturnDistComponent),
        typeof(Battle.Unit.CARTER.TimerSkillHealEffectDurationComponent),
        typeof(Battle.Unit.CooltimeResetComponent),
        typeof(Battle.Unit.CreatedFromOutFieldComponent),
        typeof(Battle.Unit.D9.AttackProcessedComponent),
        typeof(Battle.Unit.D9.DiggedInComponent),
        typeof(Battle.Unit.D9.DiggedOutComponent),
        typeof(Battle.Unit.D9.DiggingInComponent),
        typeof(Battle.Unit.D9.DiggingOutComponent),
        typeof(Battle.Unit.D9.OnSkillComponent),
        typeof(Battle.Unit.D9.ReturnPositionComponent),
        typeof(Battle.Unit.D9.TimerDigDelayComponent),
        typeof(Battle.Unit.DeadTickComponent),
        typeof(Battle.Unit.DeckSkillBonusComponent),
        typeof(Battle.Unit.DOPE.SelectedSkillIndexComponent),
        typeof(Battle.Unit.DroppedComponent),
        typeof(Battle.Unit.EnlargeWhenAppearComponent),
        typeof(Battle.Unit.ERIKA.NormalAttackTargetComponent),
        typeof(Battle.Unit.ERIKA.ReturnPositionComponent),
        typeof(Battle.Unit.ForceUnlockAggroComponent),
        typeof(Battle.Unit.GDAIComponent),
        typeof(Battle.Unit.HANNAH.TypeASkillAttackComponent),
        typeof(Battle.Unit.HANNAH.TypeASkillTargetListComponent),
        typeof(Battle.Unit.HANNAH.TypeCSkillAttackTriggeredComponent),
        typeof(Battle.Unit.HELENA.TimerSkillHealDelayComponent),
        typeof(Battle.Unit.HighlightWhenPausedComponent),
        typeof(Battle.Unit.HPRestoreComponent),
        typeof(Battle.Unit.IgnoreSpearheadUnitPick),
        typeof(Battle.Unit.IncidentDefGroupIndexComponent),
        typeof(Battle.Unit.IncidentDpsBossComponent),
        typeof(Battle.Unit.IncidentSlimeComponent),
        typeof(Battle.Unit.InitialMoveSpeedBoostComponent),
        typeof(Battle.Unit.JumpedComponent),
        typeof(Battle.Unit.JumpSpeedComponent),
        typeof(Battle.Unit.KATE.StackCountComponent),
        typeof(Battle.Unit.KING_LANG.NormalAtkAggroComponent),
        typeof(Battle.Unit.KING_LANG.TimerReturnPosComponent),
        typeof(Battle.Unit.KING_LANG.TimerSkillFinishedComponent),
        typeof(Battle.Unit.KING_LANG.TimerSkillHitComponent),
        typeof(Battle.Unit.KING_LANG.TimerSkillReturnComponent),
        typeof(Battle.Unit.KING_LANG.TimerSkillStartComponent),
        typeof(Battle.Unit.LandedComponent),
        typeof(Battle.Unit.LEONIDAS.TimerSkillHealDebuffDelayComponent),
        typeof(Battle.Unit.LEONIDAS.TimerStatueDurationComponent),
        typeof(Battle.Unit.MORIHWA.DishIndexComponent),
        typeof(Battle.Unit.MORIHWA.EventWardPlacedComponent),
        typeof(Battle.Unit.MORIHWA.TimerWardBounceComponent),
        typeof(Battle.Unit.MoveForbidden),
        typeof(Battle.Unit.MoveTargetEidComponent),
        typeof(Battle.Unit.NKAHO.FireSkillMissileIndexComponent),
        typeof(Battle.Unit.NKAHO.PlantAttackedComponent),
        typeof(Battle.Unit.NKAHO.SkillIndexComponent),
        typeof(Battle.Unit.NKAHO.TimerSkillStartComponent),
        typeof(Battle.Unit.NonPausableComponent),
        typeof(Battle.Unit.NormalAttackForbidden),
        typeof(Battle.Unit.OJ.UsingSkillToEnemyComponent),
        typeof(Battle.Unit.PassiveEffect.ActiveTypeComponent),
        typeof(Battle.Unit.PassiveEffect.AtkActiveEffectComponent),
        typeof(Battle.Unit.PassiveEffect.AtkAddADComponent),
        typeof(Battle.Unit.PassiveEffect.AtkAddAPComponent),
        typeof(Battle.Unit.PassiveEffect.AtkAllRemoveBuffComponent),
        typeof(Battle.Unit.PassiveEffect.AtkCCComponent),
        typeof(Battle.Unit.PassiveEffect.AtkCooltimeResetComponent),
        typeof(Battle.Unit.PassiveEffect.AtkHPBelowComponent),
        typeof(Battle.Unit.PassiveEffect.AtkHPTrueDmgComponent),
        typeof(Battle.Unit.PassiveEffect.AtkIgnoreADDefComponent),
        typeof(Battle.Unit.PassiveEffect.AtkIgnoreAPDefComponent),
        typeof(Battle.Unit.PassiveEffect.AtkIgnoreTotalDefComponent),
        typeof(Battle.Unit.PassiveEffect.AtkPushComponent),
        typeof(Battle.Unit.PassiveEffect.AtkRcvyDspComponent),
        typeof(Battle.Unit.PassiveEffect.AtkStunComponent),
        typeof(Battle.Unit.PassiveEffect.AtkTwiceComponent),
        typeof(Battle.Unit.PassiveEffect.AtkVampComponent),
        typeof(Battle.Unit.PassiveEffect.AuraComponent),
        typeof(Battle.Unit.PassiveEffect.BuffTimeComponent),
        typeof(Battle.Unit.PassiveEffect.CCTimeComponent),
        typeof(Battle.Unit.PassiveEffect.CridDecreaseComponent),
        typeof(Battle.Unit.PassiveEffect.CrirDecreaseComponent),
        typeof(Battle.Unit.PassiveEffect.DataComponent),
        typeof(Battle.Unit.PassiveEffect.DebuffTimeComponent),
        typeof(Battle.Unit.PassiveEffect.DeckCooltimeComponent),
        typeof(Battle.Unit.PassiveEffect.GlobalApplyTypeComponent),
        typeof(Battle.Unit.PassiveEffect.HitActiveEffectComponent),
        typeof(Battle.Unit.PassiveEffect.HitCCComponent),
        typeof(Battle.Unit.PassiveEffect.HitHealComponent),
        typeof(Battle.Unit.PassiveEffect.HitStunComponent),
        typeof(Battle.Unit.PassiveEffect.HitThornComponent),
        typeof(Battle.Unit.PassiveEffect.ImmuneToComponent),
        typeof(Battle.Unit.PassiveEffect.LastingHealComponent),
        typeof(Battle.Unit.PassiveEffect.LoseHPComponent),
        typeof(Battle.Unit.PassiveEffect.LoseHPCurStepComponent),
        typeof(Battle.Unit.PassiveEffect.NKAHOTokenComponent),
        typeof(Battle.Unit.PassiveEffect.OwnerEidComponent),
        typeof(Battle.Unit.PassiveEffect.OwnerPartyTeamComponent),
        typeof(Battle.Unit.PassiveEffect.OwnerWorldEidComponent),
        typeof(Battle.Unit.PassiveEffect.PersevereComponent),
        typeof(Battle.Unit.PassiveEffect.PushDecreaseComponent),
        typeof(Battle.Unit.PassiveEffect.StunDecreaseComponent),
        typeof(Battle.Unit.PassiveEffect.TargetTypeComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerCountComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerCountStashComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerHPBelowUnitWorldEidStashComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerRelicSetDataComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerTimerComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerTimerStashComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidComponent),
        typeof(Battle.Unit.PassiveEffect.TriggerUnitWorldEidStashComponent),
        typeof(Battle.Unit.PersevereComponent),
        typeof(Battle.Unit.PortalHPComponent),
        typeof(Battle.Unit.PortalMaxHPComponent),
        typeof(Battle.Unit.PrevNormalAggroEidComponent),
        typeof(Battle.Unit.PuppetAccumAtkCountComponent),
        typeof(Battle.Unit.RetreatComponent),
        typeof(Battle.Unit.ReturnJumpPositionComponent),
        typeof(Battle.Unit.ScarecrowTypeComponent),
        typeof(Battle.Unit.SelectedGDAIComponent),
        typeof(Battle.Unit.SHI_YAN.NormalAttackDeliverComponent),
        typeof(Battle.Unit.ShieldEIDsComponent),
        typeof(Battle.Unit.ShieldTotalCurHPComponent),
        typeof(Battle.Unit.ShieldTotalMaxHPComponent),
        typeof(Battle.Unit.SkillAttackForbidden),
        typeof(Battle.Unit.SkillCooltimeBonusComponent),
        typeof(Battle.Unit.SkillSelectTypeIDsComponent),
        typeof(Battle.Unit.SleepAccumAtkCountComponent),
        typeof(Battle.Unit.SpawnGroupIndexComponent),
        typeof(Battle.Unit.Status.AirborneComponent),
        typeof(Battle.Unit.Status.BanishComponent),
        typeof(Battle.Unit.Status.BanishSubStatusInstEidsComponent),
        typeof(Battle.Unit.Status.BreakawayComponent),
        typeof(Battle.Unit.Status.CharmComponent),
        typeof(Battle.Unit.Status.CharmSubStatusInstEidsComponent),
        typeof(Battle.Unit.Status.CurseComponent),
        typeof(Battle.Unit.Status.DisarmComponent),
        typeof(Battle.Unit.Status.EnlargeComponent),
        typeof(Battle.Unit.Status.FearComponent),
        typeof(Battle.Unit.Status.GrabbedComponent),
        typeof(Battle.Unit.Status.HILLStunComponent),
        typeof(Battle.Unit.Status.ImmuneToAllCCComponent),
        typeof(Battle.Unit.Status.ImmuneToBadEffectComponent),
        typeof(Battle.Unit.Status.ImmuneToDamageComponent),
        typeof(Battle.Unit.Status.ImmuneToGoodEffectComponent),
        typeof(Battle.Unit.Status.ImmuneToHealComponent),
        typeof(Battle.Unit.Status.ImmuneToRcvyDspComponent),
        typeof(Battle.Unit.Status.NontargetableToAllyComponent),
        typeof(Battle.Unit.Status.NontargetableToOpponentComponent),
        typeof(Battle.Unit.Status.OwnerEidComponent),
        typeof(Battle.Unit.Status.PuppetComponent),
        typeof(Battle.Unit.Status.ShackleComponent),
        typeof(Battle.Unit.Status.ShrinkComponent),
        typeof(Battle.Unit.Status.SilenceComponent),
        typeof(Battle.Unit.Status.SleepComponent),
        typeof(Battle.Unit.Status.StaticImmuneForBossComponent),
        typeof(Battle.Unit.Status.StunComponent),
        typeof(Battle.Unit.Status.SuperArmorComponent),
        typeof(Battle.Unit.Status.SuperArmorSubStatusInstEidsComponent),
        typeof(Battle.Unit.Status.TauntComponent),
        typeof(Battle.Unit.SyncCameraPosition),
        typeof(Battle.Unit.TeleporterComponent),
        typeof(Battle.Unit.TimerAggroIntervalComponent),
        typeof(Battle.Unit.TimerAssassinUnitFirstWarpDelayComponent),
        typeof(Battle.Unit.TimerJumpDelayComponent),
        typeof(Battle.Unit.TimerReturnJumpDelayComponent),
        typeof(Battle.Unit.TokenParentEidComponent),
        typeof(Battle.Unit.Tuto.EventProcessedComponent),
        typeof(Battle.Unit.URYU.BounceAttackBonusComponent),
        typeof(Battle.Unit.URYU.BounceAttackComponent),
        typeof(Battle.Unit.UsingNormalAttackComponent),
        typeof(Battle.Unit.UsingSkillComponent),
        typeof(Battle.Unit.WorldEidComponent),
        typeof(Battle.Unit.YUSNA.TimerEnhanceBuffComponent),
        typeof(Battle.UnitArtInfoComponent),
        typeof(Battle.UnitAtkSpeedRateComponent),
        typeof(Battle.UnitCombatState.AttackComponent),
        typeof(Battle.UnitCombatState.D9.DiggingComponent),
        typeof(Battle.UnitCombatState.DisabledComponent),
        typeof(Battle.UnitCombatState.JumpComponent),
        typeof(Battle.UnitCombatState.MoveComponent),
        typeof(Battle.UnitCombatState.ScarecrowComponent),
        typeof(Battle.UnitCombatState.SlotPointMoveComponent),
        typeof(Battle.UnitCombatState.TransitionComponent),
        typeof(Battle.UnitComponent),
        typeof(Battle.UnitDropperComponent),
        typeof(Battle.UnitMoveSpeedRateComponent),
        typeof(Battle.UnitProperty.BoxAreaComponent),
        typeof(Battle.UnitProperty.PreAtkDelayComponent),
        typeof(Battle.UnitProperty.PreSkillDelayComponent),
        typeof(Battle.UnitProperty.RadiusComponent),
        typeof(Battle.UnitProperty.SkillDelaysComponent),
        typeof(Battle.UnitProperty.SpineInfoComponent),
        typeof(Battle.UnitSkillSpeedRateComponent),
        typeof(Battle.UnitSoundInfoComponent),
        typeof(Battle.UnitSpawnedCountComponent),
        typeof(Battle.UnitSpawnerComponent),
        typeof(Battle.UnitSpawnerSpeedBoostComponent),
        typeof(Battle.UnitSpawnListComponent),
        typeof(Battle.UnitState.AppearComponent),
        typeof(Battle.UnitState.CombatComponent),
        typeof(Battle.UnitState.DeadComponent),
        typeof(Battle.UnitState.InitComponent),
        typeof(Battle.UnitState.RetreatComponent),
        typeof(Battle.UnitState.TransitionComponent),
        typeof(Battle.UnitState.VictoryComponent),
        typeof(Battle.UnitStatStashComponent),
        typeof(Battle.View.DispelHappenedComponent),
        typeof(Battle.View.EffectDataComponent),
        typeof(Battle.View.EffectGroupComponent),
        typeof(Battle.View.IncidentGoldHPStepComponent),
        typeof(Battle.View.RecoveryHappenedComponent),
        typeof(Battle.View.UnitBodyEffectComponent),
        typeof(Battle.Ward.AuraEidComponent),
        typeof(Battle.WardComponent),
        typeof(BattleActiveSkillAnyAccumHPListenerComponent),
        typeof(BattleActiveSkillAnyAuraListenerComponent),
        typeof(BattleActiveSkillAnyBuffDebuffInstListenerComponent),
        typeof(BattleActiveSkillAnyDmgAccListenerComponent),
        typeof(BattleActiveSkillAnyDmgImmuneListenerComponent),
        typeof(BattleActiveSkillAnyDmgRestoreListenerComponent),
        typeof(BattleActiveSkillAnyDotDamageListenerComponent),
        typeof(BattleActiveSkillAnyDotHealListenerComponent),
        typeof(BattleActiveSkillAnyDotRemoveBleedListenerComponent),
        typeof(BattleActiveSkillAnyDotRemoveBuffListenerComponent),
        typeof(BattleActiveSkillAnyDotRemoveBurnListenerComponent),
        typeof(BattleActiveSkillAnyDotRemoveDebuffListenerComponent),
        typeof(BattleActiveSkillAnyDotRemovePoisonListenerComponent),
        typeof(BattleAnyAssetListenerComponent),
        typeof(BattleAnyPenetrationAttackListenerComponent),
        typeof(BattleAnyProtectorInstListenerComponent),
        typeof(BattleAnySplashAttackListenerComponent),
        typeof(BattleAnyTimerInciEsncEnemySpawnListGenListenerComponent),
        typeof(BattleBEATRICEAnchorAttackListenerComponent),
        typeof(BattleBEATRICEAnchorAttackStateListenerComponent),
        typeof(BattleBEATRICEAnchorShotHitInterpolateListenerComponent),
        typeof(BattleCurHPListenerComponent),
        typeof(BattleCurveFireAttackListenerComponent),
        typeof(BattleCurveFireHealListenerComponent),
        typeof(BattleDeckAnyInFieldUnitsListenerComponent),
        typeof(BattleDeckAnyOutFieldUnitsListenerComponent),
        typeof(BattleDeckAnyTimerJoinCooltimeListenerComponent),
        typeof(BattleDeckAnyTimerSkillCooltimeListenerComponent),
        typeof(BattleDeckAnyUnitHPListenerComponent),
        typeof(BattleDeckAnyUnitListenerComponent),
        typeof(BattleDeckAnyUnitMaxHPListenerComponent),
        typeof(BattleDeckAnyUserTimerGlobalJoinCooltimeListenerComponent),
        typeof(BattleDestroyedListenerComponent),
        typeof(BattleDropFireAttackListenerComponent),
        typeof(BattleEventAnyDamageNumListenerComponent),
        typeof(BattleEventAnyGlobalSkillFinishedListenerComponent),
        typeof(BattleEventAnyGlobalSkillTriggeredListenerComponent),
        typeof(BattleEventGlowListenerComponent),
        typeof(BattleEventUnitAirborneListenerComponent),
        typeof(BattleEventUnitAnimCommandListenerComponent),
        typeof(BattleEventUnitAssassinMovedListenerComponent),
        typeof(BattleEventUnitBanishListenerComponent),
        typeof(BattleEventUnitCharmListenerComponent),
        typeof(BattleEventUnitCurseListenerComponent),
        typeof(BattleEventUnitDisarmListenerComponent),
        typeof(BattleEventUnitDmgAccGenListenerComponent),
        typeof(BattleEventUnitDmgAccRemoveListenerComponent),
        typeof(BattleEventUnitDmgRestoreGenListenerComponent),
        typeof(BattleEventUnitDmgRestoreRemoveListenerComponent),
        typeof(BattleEventUnitDodgeListenerComponent),
        typeof(BattleEventUnitEnlargeListenerComponent),
        typeof(BattleEventUnitFearListenerComponent),
        typeof(BattleEventUnitGrabbedListenerComponent),
        typeof(BattleEventUnitHILLStunFailedListenerComponent),
        typeof(BattleEventUnitHILLStunListenerComponent),
        typeof(BattleEventUnitHitEffectListenerComponent),
        typeof(BattleEventUnitImmuneCCListenerComponent),
        typeof(BattleEventUnitMissListenerComponent),
        typeof(BattleEventUnitPersevereGenListenerComponent),
        typeof(BattleEventUnitPersevereRemoveListenerComponent),
        typeof(BattleEventUnitProtectorGenListenerComponent),
        typeof(BattleEventUnitProtectorHitListenerComponent),
        typeof(BattleEventUnitProtectorRemoveListenerComponent),
        typeof(BattleEventUnitPuppetListenerComponent),
        typeof(BattleEventUnitShackleListenerComponent),
        typeof(BattleEventUnitShrinkListenerComponent),
        typeof(BattleEventUnitSilenceListenerComponent),
        typeof(BattleEventUnitSleepListenerComponent),
        typeof(BattleEventUnitSoundEffectListenerComponent),
        typeof(BattleEventUnitStunListenerComponent),
        typeof(BattleEventUnitTauntListenerComponent),
        typeof(BattleFaceDirListenerComponent),
        typeof(BattleFinalStatHPListenerComponent),
        typeof(BattleFiredMissileListenerComponent),
        typeof(BattleFixedDestinationMissileListenerComponent),
        typeof(BattleFollowFireAttackListenerComponent),
        typeof(BattleHelenaAttackListenerComponent),
        typeof(BattleLoggerAnyDataListenerComponent),
        typeof(BattleMeleeAttackListenerComponent),
        typeof(BattleMissileResultListenerComponent),
        typeof(BattleNameComponent),
        typeof(BattleParentUnitDOPEEidListenerComponent),
        typeof(BattlePortalStateTransitionListenerComponent),
        typeof(BattleProxyAnyJoinUnitListenerComponent),
        typeof(BattleProxyAnySwapUnitListenerComponent),
        typeof(BattleSoundAnyEffectListenerComponent),
        typeof(BattleSubUnitDOPEEidListenerComponent),
        typeof(BattleTestAnyEffectiveAreaListenerComponent),
        typeof(BattleUnitAnyPortalHPListenerComponent),
        typeof(BattleUnitAtkSpeedRateListenerComponent),
        typeof(BattleUnitCombatStateD9DiggingListenerComponent),
        typeof(BattleUnitCombatStateJumpListenerComponent),
        typeof(BattleUnitCombatStateScarecrowListenerComponent),
        typeof(BattleUnitCombatStateTransitionListenerComponent),
        typeof(BattleUnitD9ReturnPositionListenerComponent),
        typeof(BattleUnitKATEStackCountListenerComponent),
        typeof(BattleUnitMORIHWAEventWardPlacedListenerComponent),
        typeof(BattleUnitMoveSpeedRateListenerComponent),
        typeof(BattleUnitPassiveEffectAnyActiveTypeListenerComponent),
        typeof(BattleUnitSHI_YANNormalAttackDeliverRemovedListenerComponent),
        typeof(BattleUnitShieldEIDsListenerComponent),
        typeof(BattleUnitShieldTotalCurHPListenerComponent),
        typeof(BattleUnitShieldTotalMaxHPListenerComponent),
        typeof(BattleUnitSkillSpeedRateListenerComponent),
        typeof(BattleUnitStateAnyAppearListenerComponent),
        typeof(BattleUnitStateAnyDeadListenerComponent),
        typeof(BattleUnitStateAnyRetreatListenerComponent),
        typeof(BattleUnitStateInitListenerComponent),
        typeof(BattleUnitStateTransitionListenerComponent),
        typeof(BattleUnitStatusAirborneRemovedListenerComponent),
        typeof(BattleUnitStatusBanishRemovedListenerComponent),
        typeof(BattleUnitStatusCharmRemovedListenerComponent),
        typeof(BattleUnitStatusCurseRemovedListenerComponent),
        typeof(BattleUnitStatusDisarmRemovedListenerComponent),
        typeof(BattleUnitStatusEnlargeRemovedListenerComponent),
        typeof(BattleUnitStatusFearRemovedListenerComponent),
        typeof(BattleUnitStatusGrabbedRemovedListenerComponent),
        typeof(BattleUnitStatusHILLStunRemovedListenerComponent),
        typeof(BattleUnitStatusPuppetRemovedListenerComponent),
        typeof(BattleUnitStatusShackleRemovedListenerComponent),
        typeof(BattleUnitStatusShrinkRemovedListenerComponent),
        typeof(BattleUnitStatusSilenceRemovedListenerComponent),
        typeof(BattleUnitStatusSleepRemovedListenerComponent),
        typeof(BattleUnitStatusStunRemovedListenerComponent),
        typeof(BattleUnitStatusTauntRemovedListenerComponent),
        typeof(BattleViewAnyEffectDataListenerComponent),
        typeof(BattleViewAnyEffectGroupListenerComponent),
        typeof(BattleViewAnyUnitBodyEffectListenerComponent),
        typeof(BattleViewDispelHappenedListenerComponent),
        typeof(BattleViewRecoveryHappenedListenerComponent),
        typeof(DontDestroyOnResetComponent),
        typeof(FollowPositionComponent),
        typeof(IdComponent),
        typeof(LastPositionComponent),
        typeof(OverrideSpeedComponent),
        typeof(PositionComponent),
        typeof(PositionListenerComponent),
        typeof(ReadyToDeactivateComponent),
        typeof(SpeedComponent),
        typeof(SpeedListenerComponent),
        typeof(TimerComponent),
        typeof(TimerOverrideSpeedComponent),
        typeof(VisibleComponent),
        typeof(VisibleListenerComponent),
        typeof(YAxisSpeedComponent)
    };
}
