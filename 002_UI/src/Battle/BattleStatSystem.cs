/*
 * Copies each unit's stat values from the world context into the battle context, then runs the
 * battle's final-stat and derived-value updates. StatSystems is a Feature that registers its
 * systems in a fixed order: first the base-copy systems, then a final-stat system for each of
 * those stats in the same order, and last the attack speed, move speed, cooltime, current HP and
 * active-skill-buff updates. Each base-copy system watches one WorldUIStat component on world
 * entities. It keeps only entities whose party ID the battle's LogicService matches, finds the
 * battle unit whose world EID equals the stat's owner EID, and replaces that unit's matching
 * BattleBaseStat component with the world value. Every system receives the same battle context,
 * which they use for the unit lookup and the party check.
 */
using System.Collections.Generic;
using Battle;
using Entitas;
namespace Battle
{
    /// <summary>
    /// 기본스탯 적용 시스템
    /// </summary>
    public class StatSystems : Feature
    {
        /// <summary>
        /// Entitas runs a Feature's child systems in the order they are added. Within one execute
        /// pass, all base-stat copies therefore run before any final-stat system, and the rate,
        /// cooltime, HP and active-skill-buff systems run after both lists. Moving an Add changes
        /// which values a later system sees in the same tick.
        /// </summary>
        public StatSystems(BattleContext battleContext)
        {
            #region 피해 관련 스탯	

            #region	 물리피해량

            //물리피해량 기본 배율
            Add(new BattleBaseStatByWorldUIStatADSystem(battleContext));
            //물리피해량 기본 고정
            Add(new BattleBaseStatByWorldUIStatADDodSystem(battleContext));

            #endregion

            #region 마법피해량

            // The HP base copy is registered inside the magic-damage region, so it runs after the
            // two physical-damage copies and before the AP copies.
            Add(new BattleBaseStatByWorldUIStatHPSystem(battleContext));
            //마법피해량 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPSystem(battleContext));
            //마법피해량 기본 배율
            Add(new BattleBaseStatByWorldUIStatAPDodSystem(battleContext));

            #endregion

            #endregion

            #region 저항력 관련 스탯

            #region 물리 저항력

            //물리저항력 기본 배율
            Add(new BattleBaseStatByWorldUIStatADDefSystem(battleContext));
            //물리저항력 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPDefSystem(battleContext));

            #endregion

            #region 마법 저항력

            //마법저항력 기본 배율
            Add(new BattleBaseStatByWorldUIStatADResSystem(battleContext));
            //마법저항력 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPResSystem(battleContext));

            #endregion

            #endregion

            #region 회복 관련 스탯
            // 유닛의 기본 체력 회복 스탯 설정
            Add(new BattleBaseStatByWorldUIStatHPRestoreSystem(battleContext));
            #endregion

            #region 기타 스탯

            //치명타확률 기본 배율
            Add(new BattleBaseStatByWorldUIStatCriRateSystem(battleContext));
            //치명타피해량 기본 배율
            Add(new BattleBaseStatByWorldUIStatCriDmgSystem(battleContext));
            //이동속도 기본 배율
            Add(new BattleBaseStatByWorldUIStatMoveSpeedSystem(battleContext));
            //공격딜레이 기본 배율
            Add(new BattleBaseStatByWorldUIStatAtkDelaySystem(battleContext));
            //사거리 기본 고정
            Add(new BattleBaseStatByWorldUIStatAtkRangeSystem(battleContext));
            //쿨타임 기본 고정
            Add(new BattleBaseStatByWorldUIStatCooltimeSystem(battleContext));
            #endregion



            #region 기본피해량

            //물리적중률 기본 고정
            Add(new BattleBaseStatByWorldUIStatADHitSystem(battleContext));
            //마법적중률 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPHitSystem(battleContext));
            //물리증폭력 기본 고정
            Add(new BattleBaseStatByWorldUIStatADAmpSystem(battleContext));
            //마법증폭력 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPAmpSystem(battleContext));
            //물리관통력 기본 배율
            Add(new BattleBaseStatByWorldUIStatADPeneSystem(battleContext));
            //마법관통력 기본 배율
            Add(new BattleBaseStatByWorldUIStatAPPeneSystem(battleContext));
            //물리피해감소력 기본 고정
            Add(new BattleBaseStatByWorldUIStatADDmgReduceSystem(battleContext));
            //마법피해감소력 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPDmgReduceSystem(battleContext));
            //물리무시방어력 기본 고정
            Add(new BattleBaseStatByWorldUIStatADIgnoreDefSystem(battleContext));
            //마법무시방어력 기본 고정
            Add(new BattleBaseStatByWorldUIStatAPIgnoreDefSystem(battleContext));

            #endregion
            #region 확정기본피해량

            //치명타저항력 기본 고정
            Add(new BattleBaseStatByWorldUIStatCridResSystem(battleContext));

            #endregion
            //finalStat 갱신 시스템
            #region 피해 관련 스탯	

            #region	 물리피해량

            //물리피해량 기본 배율
            Add(new BattleFinalStatByBaseStatADSystem(battleContext));
            //물리피해량 기본 고정
            Add(new BattleFinalStatByBaseStatADDodSystem(battleContext));

            #endregion

            #region 마법피해량

            // This list mirrors the base-copy list entry for entry, in the same relative order, so
            // each final-stat system runs after every base copy of the tick, HP again sitting
            // between the AD and AP groups.
            Add(new BattleFinalStatByBaseStatHPSystem(battleContext));
            //마법피해량 기본 고정
            Add(new BattleFinalStatByBaseStatAPSystem(battleContext));
            //마법피해량 기본 배율
            Add(new BattleFinalStatByBaseStatAPDodSystem(battleContext));

            #endregion

            #endregion

            #region 저항력 관련 스탯

            #region 물리 저항력

            //물리저항력 기본 배율
            Add(new BattleFinalStatByBaseStatADDefSystem(battleContext));
            //물리저항력 기본 고정
            Add(new BattleFinalStatByBaseStatAPDefSystem(battleContext));

            #endregion

            #region 마법 저항력

            //마법저항력 기본 배율
            Add(new BattleFinalStatByBaseStatADResSystem(battleContext));
            //마법저항력 기본 고정
            Add(new BattleFinalStatByBaseStatAPResSystem(battleContext));

            #endregion

            #endregion

            #region 회복 관련 스탯
            // 유닛의 기본 체력 회복 스탯 설정
            Add(new BattleFinalStatByBaseStatHPRestoreSystem(battleContext));
            #endregion

            #region 기타 스탯

            //치명타확률 기본 배율
            Add(new BattleFinalStatByBaseStatCriRateSystem(battleContext));
            //치명타피해량 기본 배율
            Add(new BattleFinalStatByBaseStatCriDmgSystem(battleContext));
            //이동속도 기본 배율
            Add(new BattleFinalStatByBaseStatMoveSpeedSystem(battleContext));
            //공격딜레이 기본 배율
            Add(new BattleFinalStatByBaseStatAtkDelaySystem(battleContext));
            //사거리 기본 고정
            Add(new BattleFinalStatByBaseStatAtkRangeSystem(battleContext));
            //쿨타임 기본 고정
            Add(new BattleFinalStatByBaseStatCooltimeSystem(battleContext));
            #endregion



            #region 기본피해량

            //물리적중률 기본 고정
            Add(new BattleFinalStatByBaseStatADHitSystem(battleContext));
            //마법적중률 기본 고정
            Add(new BattleFinalStatByBaseStatAPHitSystem(battleContext));
            //물리증폭력 기본 고정
            Add(new BattleFinalStatByBaseStatADAmpSystem(battleContext));
            //마법증폭력 기본 고정
            Add(new BattleFinalStatByBaseStatAPAmpSystem(battleContext));
            //물리관통력 기본 배율
            Add(new BattleFinalStatByBaseStatADPeneSystem(battleContext));
            //마법관통력 기본 배율
            Add(new BattleFinalStatByBaseStatAPPeneSystem(battleContext));
            //물리피해감소력 기본 고정
            Add(new BattleFinalStatByBaseStatADDmgReduceSystem(battleContext));
            //마법피해감소력 기본 고정
            Add(new BattleFinalStatByBaseStatAPDmgReduceSystem(battleContext));
            //물리무시방어력 기본 고정
            Add(new BattleFinalStatByBaseStatADIgnoreDefSystem(battleContext));
            //마법무시방어력 기본 고정
            Add(new BattleFinalStatByBaseStatAPIgnoreDefSystem(battleContext));

            #endregion
            #region 확정기본피해량

            //치명타저항력 기본 고정
            Add(new BattleFinalStatByBaseStatCridResSystem(battleContext));

            #endregion
            //어택스피드 rate 반영
            Add(new UnitAtkSpeedRateUpdateSystem(battleContext));
            //이동속도 rate 반영
            Add(new UnitMoveSpeedRateUpdateSystem(battleContext));
            // 유닛 쿨타임 재계산
            Add(new UnitCooltimeUpdateByFinalStatSystem(battleContext));
            // 유닛 체력 업데이트
            Add(new UnitCurHPUpdateByFinalStatSystem(battleContext));
            // 액티브 스킬 버프 기반 스탯 적용
            Add(new BattleFinalStatByActiveSkillBuffSystem(battleContext));
        }
    }
    /// <summary>
    /// 유닛스탯 적용시스템(기본)
    /// </summary>
    #region 기본피해량

    // 물리피해량 기본 배율
    public class BattleBaseStatByWorldUIStatADSystem : ReactiveSystem<WorldEntity>
    {
        /// <summary>
        /// The battle context is held only for the owner-unit lookup and the LogicService party
        /// check; the system itself is bound to the world context through the base constructor.
        /// </summary>
        private BattleContext _battleContext;

        /// <summary>
        /// Passing Contexts.World to the base makes GetTrigger receive the world context. The
        /// system reacts to world-side stat changes but writes into battleContext.
        /// </summary>
        public BattleBaseStatByWorldUIStatADSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        /// <summary>
        /// The collector gathers world entities when WorldUIStatAD is added. In Entitas a Replace
        /// also re-adds the entity to the matching group, so a changed value is collected again and
        /// Execute reads the latest value.
        /// </summary>
        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatAD);
        }

        /// <summary>
        /// WorldUIStatAD is checked again because an entity can lose the component between
        /// collection and Execute. Stat entities whose party ID the LogicService does not match for
        /// this battle are dropped and never reach a battle unit.
        /// </summary>
        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAD&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The owner's world EID is resolved through the generated BattleUnitWorldEid
                // lookup; if no battle unit carries it, the null-conditional skips the write.
                // Replace overwrites an existing BattleBaseStatAD or adds one, and raises the
                // component event. Example: a world value of 120 owned by world EID 7 becomes
                // BattleBaseStatAD 120 on the battle unit whose BattleUnitWorldEid is 7.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAD(e.worldUIStatAD.Value);
            }
        }
    }
    // 물리피해량 기본 고정
    public class BattleBaseStatByWorldUIStatADDodSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatADDodSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatADDod being added or replaced on a world entity.
            return context.CreateCollector(WorldMatcher.WorldUIStatADDod);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatADDod&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // This follows the same path as the AD copy for the ADDod value: the world value
                // overwrites BattleBaseStatADDod on the owner unit, and an unmatched owner EID is
                // silently skipped.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatADDod(e.worldUIStatADDod.Value);
            }
        }
    }

    /// <summary>
    /// Copies WorldUIStatHP into BattleBaseStatHP with the same trigger, party filter and owner
    /// lookup as the damage-stat copies.
    /// </summary>
    public class BattleBaseStatByWorldUIStatHPSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatHPSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatHP);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatHP&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // Only the base HP component is written here; this system does not touch any
                // current-HP value itself.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatHP(e.worldUIStatHP.Value);
            }
        }
    }
    // 마법피해량 기본 고정
    public class BattleBaseStatByWorldUIStatAPSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires when WorldUIStatAP is added or replaced in the world context.
            return context.CreateCollector(WorldMatcher.WorldUIStatAP);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // The component check comes first, so the party lookup is only evaluated for entities
            // that still hold WorldUIStatAP.
            return entity.hasWorldUIStatAP&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The world AP value overwrites BattleBaseStatAP on the battle unit whose world
                // EID matches the stat owner; entities without a matching unit produce no change.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAP(e.worldUIStatAP.Value);
            }
        }
    }
    // 마법피해량 기본 배율
    public class BattleBaseStatByWorldUIStatAPDodSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPDodSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatAPDod changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatAPDod);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAPDod&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The APDod value is copied unchanged, with no scaling or clamping, into
                // BattleBaseStatAPDod on the owner unit.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAPDod(e.worldUIStatAPDod.Value);
            }
        }
    }
    #endregion

    #region  저항력 관련 스탯

    // 물리저항력 기본 배율
    public class BattleBaseStatByWorldUIStatADDefSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatADDefSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires when WorldUIStatADDef is added or replaced.
            return context.CreateCollector(WorldMatcher.WorldUIStatADDef);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatADDef&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The ADDef world value replaces BattleBaseStatADDef on the matched unit; the last
                // entity processed wins if several stat entities name the same owner in one batch.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatADDef(e.worldUIStatADDef.Value);
            }
        }
    }
    // 물리저항력 기본 고정
    public class BattleBaseStatByWorldUIStatAPDefSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPDefSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires when WorldUIStatAPDef is added or replaced.
            return context.CreateCollector(WorldMatcher.WorldUIStatAPDef);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAPDef&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The world APDef value overwrites BattleBaseStatAPDef on the owner unit, and
                // nothing happens when the owner EID has no battle unit.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAPDef(e.worldUIStatAPDef.Value);
            }
        }
    }

    // 마법저항력 기본 배율
    public class BattleBaseStatByWorldUIStatADResSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatADResSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatADRes changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatADRes);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatADRes&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The ADRes world value is copied as-is into BattleBaseStatADRes on the battle
                // unit found by OwnerUnitEID.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatADRes(e.worldUIStatADRes.Value);
            }
        }
    }
    // 마법저항력 기본 고정
    public class BattleBaseStatByWorldUIStatAPResSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAPResSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatAPRes changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatAPRes);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAPRes&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The APRes world value replaces BattleBaseStatAPRes on the owner unit; the
                // null-conditional covers owners that are not part of this battle context.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAPRes(e.worldUIStatAPRes.Value);
            }
        }
    }
    #endregion

    #region 회복 관련 스탯
    /// <summary>
    /// Copies the HP restore stat; StatSystems registers it between the resistance copies and the
    /// critical-stat copies.
    /// </summary>
    public class BattleBaseStatByWorldUIStatHPRestoreSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatHPRestoreSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            return context.CreateCollector(WorldMatcher.WorldUIStatHPRestore);
        }

        protected override bool Filter(WorldEntity entity)
        {
            // The party test reads worldUIStatInfo, so the stat entity is expected to carry owner
            // and party info alongside WorldUIStatHPRestore.
            return entity.hasWorldUIStatHPRestore && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The world HPRestore value overwrites BattleBaseStatHPRestore on the matched
                // battle unit.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext, e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatHPRestore(e.worldUIStatHPRestore.Value);
            }
        }
    }
    // 체력 회복 증가
    public class BattleBaseStatByWorldUIStatHealIncSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatHealIncSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires when WorldUIStatHealInc is added or replaced on a world entity.
            return context.CreateCollector(WorldMatcher.WorldUIStatHealInc);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatHealInc && _battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // This writes the HealInc world value into BattleBaseStatHealInc on the owner
                // unit, using the same owner lookup and null skip as the other copies.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext, e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatHealInc(e.worldUIStatHealInc.Value);
            }
        }
    }
    #endregion

    #region 기타 스탯
    // 치명타확률 기본 배율
    public class BattleBaseStatByWorldUIStatCriRateSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatCriRateSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatCriRate changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatCriRate);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatCriRate&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The critical rate is copied without range checks, so whatever scale the world
                // value uses is carried into BattleBaseStatCriRate unchanged.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatCriRate(e.worldUIStatCriRate.Value);
            }
        }
    }
    // 치명타피해량 기본 배율
    public class BattleBaseStatByWorldUIStatCriDmgSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatCriDmgSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatCriDmg changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatCriDmg);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatCriDmg&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The critical damage world value replaces BattleBaseStatCriDmg on the owner unit;
                // an unmatched owner EID leaves every unit untouched.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatCriDmg(e.worldUIStatCriDmg.Value);
            }
        }
    }
    // 이동속도 기본 배율
    public class BattleBaseStatByWorldUIStatMoveSpeedSystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatMoveSpeedSystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatMoveSpeed changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatMoveSpeed);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatMoveSpeed&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The world move-speed value overwrites BattleBaseStatMoveSpeed on the matched
                // unit.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatMoveSpeed(e.worldUIStatMoveSpeed.Value);
            }
        }
    }
    // 공격딜레이 기본 배율
    public class BattleBaseStatByWorldUIStatAtkDelaySystem : ReactiveSystem<WorldEntity>
    {
        private BattleContext _battleContext;

        public BattleBaseStatByWorldUIStatAtkDelaySystem(BattleContext battleContext) : base(Contexts.World)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<WorldEntity> GetTrigger(IContext<WorldEntity> context)
        {
            // The collector fires on WorldUIStatAtkDelay changes.
            return context.CreateCollector(WorldMatcher.WorldUIStatAtkDelay);
        }

        protected override bool Filter(WorldEntity entity)
        {
            return entity.hasWorldUIStatAtkDelay&&_battleContext.LogicService.IsMatchingPartyIDForBattle(entity.worldUIStatInfo.PartyID);
        }

        protected override void Execute(List<WorldEntity> entities)
        {
            foreach (var e in entities)
            {
                // The attack-delay world value is copied unchanged into BattleBaseStatAtkDelay on
                // the battle unit whose world EID matches the stat owner.
                ContextsExtensions.GetEntityWithBattleUnitWorldEid(_battleContext,e.worldUIStatInfo.OwnerUnitEID)?.ReplaceBattleBaseStatAtkDelay(e.worldUIStatAtkDelay.Value);
            }
        }
    }
    #endregion
}
