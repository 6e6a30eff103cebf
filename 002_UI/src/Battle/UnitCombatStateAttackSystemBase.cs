using GameEnums;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using Entitas;

namespace Battle
{
    /// <summary>
    /// CAUTION: 굉장히 크리티컬한 주요 시스템. 수정시 신경 쓸 것.
    /// 순서 중요
    /// 1. 스킬 트리거 체크
    /// 2. 타겟 못찾으면, 이동 상태로 전환
    /// 3. 타겟 찾으면, 공격
    /// 4. 그리고 스킬 대기시간 돌림
    /// </summary>
    public abstract class UnitCombatStateAttackSystemBase : IExecuteSystem
    {
        protected const UnitCombatState CUR_STATE = UnitCombatState.ATTACK;

        protected BattleContext _battleContext;
        protected BattleManagerContext _battleManagerContext;
        protected IGroup<BattleEntity> _units;

        public abstract void Execute();

        protected abstract void ProcessNormalAttack(BattleEntity unitE, BattleEntity targetE);

        public UnitCombatStateAttackSystemBase(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
            _units = _battleContext.GetGroup(BattleMatcher
                .AllOf(
                    BattleMatcher.BattleUnit,
                    BattleMatcher.BattleUnitCombatStateAttack));
        }

        /// <summary>
        /// Shared per-unit step for attack-state units; derived systems run it. A unit not in
        /// combat is left untouched this tick; the checks below go in priority order and each
        /// transition returns at once.
        /// </summary>
        protected virtual void Process(BattleEntity unitE)
        {
            if (!_battleContext.LogicService.IsBtlUnitInCombat(unitE))
                return;

            // Disable outranks fear, skills and normal attacks, so a stunned unit never fires even
            // while its timers are ready.
            if (_battleContext.LogicService.IsBtlUnitDisabled(unitE))
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, UnitCombatState.DISABLED);
                return;
            }

            // A feared unit leaves ATTACK for MOVE, so an aggro target in range does not keep it
            // attacking.
            if (_battleContext.LogicService.IsBtlUnitCCFear(unitE))
            {
                unitE.ReplaceBattleUnitCombatStateTransition(CUR_STATE, UnitCombatState.MOVE);
                return;
            }

            // The skill delay check comes before the skill trigger, so a unit cannot cast a new
            // skill while the previous one is still playing.
            if ((float)unitE.battleTimerUnitSkillDelay.Value > 0)
                return; // 스킬 공격중이면 행동 스킵

            // 스킬 발동 조건이면 스킬 처리
            if (_battleContext.LogicService.IsActiveSkillTriggered(unitE))
            {
                ProcessSkillTriggerLogic(unitE);
                return;
            }

            // 이제 이 밑으로는 평타만 보면 됨.
            if ((float)unitE.battleTimerUnitAtkDelay.Value > 0)
                return;

            // An aggro lock with the target out of range falls through to MOVE below; attacking
            // needs both conditions.
            if (unitE.isBattleUnitAggroLocked
                && _battleContext.LogicService.IsTargetInAtkRange(unitE, unitE.battleUnitAggroEid.Value))
            {
                var targetE = _battleContext.GetEntityWithId(unitE.battleUnitAggroEid.Value);
                var gdUnit = unitE.battleGDUnit.GDUnit;
                // The leftover delay is kept and added to, so delay at or below zero carries over.
                // For example, -0.02 plus atkDelay 1.0 gives 0.98, and the attack rate does not
                // drift with frame time.
                var prevAtkDelay = unitE.hasBattleTimerUnitAtkDelay ? (float)unitE.battleTimerUnitAtkDelay.Value : 0;

                // 챕1 전투 때, 스킬 쿨 5 이하면 튜토리얼 이벤트 발생
                if (_battleManagerContext.btlMgrWave.Zone == E_BtlWaveZoneType.CHAPTER1
                    && unitE.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.UTIL_INSPECTOR
                    && !unitE.hasBattleUnitTutoEventProcessed)
                {
                    // Only fires once the inspector's skill cooldown is 5 or less. The flag below
                    // is added only here, so the check repeats on every attack until it passes.
                    if (unitE.battleGDUnit.GDUnit.ActiveSkillAvail
                        && unitE.hasBattleActiveSkillCooltime
                        && (float)unitE.battleActiveSkillCooltime.Value <= 5)
                    {
                        // The processed flag makes each unit raise its tutorial event at most once
                        // per entity.
                        unitE.AddBattleUnitTutoEventProcessed(1);
                        _battleManagerContext.CreateEntity()
                            .AddBtlMgrEventTuto1Unit(unitE.id.Value, 3);
                    }
                }
                else if (_battleManagerContext.btlMgrWave.Zone == E_BtlWaveZoneType.TUTORIAL
                    && unitE.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.ATK_SHORT_MELEE
                    && !unitE.hasBattleUnitTutoEventProcessed)
                {
                    unitE.AddBattleUnitTutoEventProcessed(1);
                    _battleManagerContext.CreateEntity()
                        .AddBtlMgrEventTuto1Unit(unitE.id.Value, 1);
                }

                // When normal attacks are forbidden, no delay is added and the state flags stay as
                // they were, so the unit retries on each tick while staying in ATTACK.
                if (!_battleContext.LogicService.IsBtlUnitNormalAttackForbidden(unitE))
                {
                    ProcessNormalAttack(unitE, targetE);
                    unitE.ReplaceBattleTimerUnitAtkDelay(prevAtkDelay + (float)gdUnit.atkDelay_s);
                    // Only starts a TIME aggro-change timer if none is running; an existing timer
                    // is not reset.
                    ProcessTimeSearchAI(unitE);
                    ChangeNormalAndSkillState(unitE, false);
                }
            }
            else
            {
                TransitToBattleMoveState(unitE);
            }
        }

        protected void ChangeNormalAndSkillState(BattleEntity unitE, bool usingSkill)
        {
            unitE.isBattleUnitUsingSkill = usingSkill;
            unitE.isBattleUnitUsingNormalAttack = !usingSkill;
        }

        protected void TransitToBattleMoveState(BattleEntity e)
        {
            e.ReplaceBattleUnitCombatStateTransition(CUR_STATE, UnitCombatState.MOVE);
        }

        /// <summary>
        /// 어그로 타겟이 사거리 안에 있으면 스킬 발동 후 스킬 대기시간과 쿨타임 갱신.
        /// 타겟이 사거리 밖이면 이동상태로 복귀.
        /// </summary>
        protected virtual void ProcessSkillTriggerLogic(BattleEntity unitE)
        {
            if (unitE.isBattleUnitAggroLocked
                && _battleContext.LogicService.IsTargetInAtkRange(unitE, unitE.battleUnitAggroEid.Value))
            {
                var targetE = _battleContext.GetEntityWithId(unitE.battleUnitAggroEid.Value);

                // Actions are reset before the skill entity is created, so the skill's own actions
                // are not wiped.
                _battleContext.LogicService.ResetActions(unitE);
                ProcessSkillAttack(unitE, targetE);
                // Only the first configured skill delay is used; the list must hold at least one
                // entry.
                unitE.ReplaceBattleTimerUnitSkillDelay(unitE.battleUnitPropertySkillDelays.List[0]);
                unitE.ReplaceBattleActiveSkillCooltime(unitE.battleFinalStatCooltime.Value);

                // 발사 대기 중인 투사체 공격 제거
                var boomThrow = _battleContext.GetEntitiesWithBattleAttackerInfo(unitE.id.Value)
                    .AsEnumerable()
                    .Where(attackE =>
                        attackE.hasBattleAttackMode
                        && attackE.battleAttackMode.Value == AttackMode.PROJ
                        && attackE.hasBattleTimerPreAtkDelay
                        && (float)attackE.battleTimerPreAtkDelay.Value > 0);

                foreach (var e in boomThrow)
                    e.isBattleDestroyed = true;

                ProcessTimeSearchAI(unitE);
                ChangeNormalAndSkillState(unitE, true);
            }
            else
            {
                TransitToBattleMoveState(unitE);
            }
        }

        protected virtual void ProcessSkillAttack(BattleEntity unitE, BattleEntity targetE)
        {
            // The skill index may switch before the skill entity is created, so the new skill
            // takes effect on this same cast.
            ChangeActivatedSkillIndex(unitE);
            _battleContext.LogicService.CreateActiveSkillTriggeredEntity(unitE, targetE, unitE.battleUnitActivatedSkillIndex.Value);
            // Skill focus lasts one cast only. The AI returns to normal and the aggro lock is
            // released right after casting.
            ReturnToNormalTargetAI(unitE); // 유닛 스킬 포커스는 일회성.
        }

        private void ChangeActivatedSkillIndex(BattleEntity unitE)
        {
            // Only the head of the select-type list is checked. Conditions are consumed in order,
            // one at a time.
            var skillSelectTypeId = unitE.hasBattleUnitSkillSelectTypeIDs
                ? unitE.battleUnitSkillSelectTypeIDs.List.FirstOrDefault() : null;

            if (!string.IsNullOrEmpty(skillSelectTypeId))
            {
                var gdSkillSelect = Contexts.GameData.Get<GameData.JsonObject.UnitSkillSelect>(skillSelectTypeId);
                var skillIndexChanged = IsSkillIndexChanged(unitE, gdSkillSelect);

                if (skillIndexChanged)
                    UpdateSkillIndexChanged(unitE, gdSkillSelect.skillNo_s - 1);
            }
        }

        private bool IsSkillIndexChanged(BattleEntity unitE, GameData.JsonObject.UnitSkillSelect gdSkillSelect)
        {
            switch (gdSkillSelect.UnitSkillSelectType)
            {
                case UnitSkillSelectType.HP:
                    // rate는 FFInteger나 float 계산이라서 정확한 상태가 아님.
                    var curHpRate = FFInteger.Rate((long)unitE.battleCurHP.Value, (long)unitE.battleFinalStatHP.Value);
                    return curHpRate <= (float)gdSkillSelect.value_s / 100;

                case UnitSkillSelectType.TIME:
                    // Elapsed time is the initial limit minus the remaining limit. For example,
                    // 180 minus 150 gives 30 seconds.
                    var elapsedTime = (float)_battleManagerContext.btlMgrTimeLimitInitial.Value - (float)_battleManagerContext.btlMgrTimeLimit.Value;
                    return elapsedTime >= gdSkillSelect.value_s;

                case UnitSkillSelectType.RANDOM:
                    // value is a percent, so 25 means a 0.25 chance. The roll uses the battle's
                    // own random stream.
                    return Contexts.Meta.RandomService.Bool(_battleContext.battleName.Value, gdSkillSelect.value_s / 100);

                case UnitSkillSelectType.DEAD_RAW:
                    var dieRaw = _battleManagerContext.btlMgrUnitDeadCount.Value[TeamType.Enemy];
                    return dieRaw >= (int)gdSkillSelect.value_s;

                case UnitSkillSelectType.ENEMYDEAD:
                    var dieOppo = _battleManagerContext.btlMgrUnitDeadCount.Value[TeamType.Enemy];
                    return dieOppo >= (int)gdSkillSelect.value_s;

                case UnitSkillSelectType.NONE:
                    return false;

                // An unknown select type throws rather than being silently ignored.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        private void UpdateSkillIndexChanged(BattleEntity unitE, int newSkillIndex)
        {
            // Removing the head lets the next condition be checked on a later cast. A condition
            // that is not met stays at the head.
            unitE.battleUnitSkillSelectTypeIDs.List.RemoveAt(0);
            unitE.ReplaceBattleUnitActivatedSkillIndex(newSkillIndex);
        }

        protected void ProcessTimeSearchAI(BattleEntity unitE)
        {
            if (unitE.battleUnitSelectedGDAI.Value.UnitAISearchType == UnitAISearchType.TIME
                && unitE.hasBattleUnitAIAggroChangeTime == false)
            {
                unitE.AddBattleUnitAIAggroChangeTime(unitE.battleUnitSelectedGDAI.Value.searchValue_s);
            }
        }

        /// <summary>
        /// Counts down by one per hit only for ATTACK_COUNT AI. The count can go below zero here.
        /// </summary>
        protected void ProcessHitSearchAI(BattleEntity unitE)
        {
            if (unitE.battleUnitSelectedGDAI.Value.UnitAISearchType == UnitAISearchType.AttackCount)
            {
                var curCount = unitE.battleUnitAIAggroChangeHitCount.Value;
                unitE.ReplaceBattleUnitAIAggroChangeHitCount(curCount - 1);
            }
        }

        protected void ReturnToNormalTargetAI(BattleEntity unitE)
        {
            unitE.ReplaceBattleUnitSelectedGDAI(unitE.battleUnitGDAI.NormalAI);
            _battleContext.LogicService.UnlockAggro(unitE);
        }
    }
}
