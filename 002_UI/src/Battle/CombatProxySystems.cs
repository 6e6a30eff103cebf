/*
 * Turns short-lived request entities (damage, heal, crowd-control and cooltime-reset proxies) into
 * changes on battle units, and runs per-frame upkeep for protectors, drops, wake-up and release
 * rules and the spawn speed boost. Each reactive system marks its trigger entity destroyed before
 * anything else, so a request is used once even when its target is missing or out of combat. The
 * damage, heal and CC systems check combat and immunity through the context's LogicService, then
 * write new component values. Those writes feed later systems here: HP and max HP changes are
 * copied to deck entries, and the sleep and puppet counters set by CCSystem drive the wake-up and
 * release systems. The per-frame systems read the frame delta from the BattleManager context found
 * by the battle's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// Applies damage proxies: a shield absorbs first, a protector blocks the hit, the rest comes off the
    /// target's current HP (never below zero), and the damage number is shown. The proxy is then destroyed.
    /// </summary>
    public class DamageSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public DamageSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxyDamage);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyDamage && !entity.isBattleDestroyed;
        }

        /// <summary>
        /// Every collected proxy is consumed. The target must exist, have current HP, be in combat
        /// and not be immune, or the proxy does nothing and shows no number.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            var logic = _battleContext.LogicService;
            foreach (var proxyE in entities)
            {
                var proxy = proxyE.battleProxyDamage;
                // The proxy is flagged before any early exit, so a skipped proxy is not collected
                // again.
                proxyE.isBattleDestroyed = true;

                var targetE = _battleContext.GetEntityWithId(proxy.TargetEID);
                if (targetE == null || !targetE.hasBattleCurHP || !logic.IsBtlUnitInCombat(targetE) || logic.IsBtlUnitImmuneToDamage(targetE))
                    continue;

                // Attack damage and ability power are added as longs, and a negative sum becomes
                // zero. For example, 120 + (-30) gives 90, while 20 + (-50) gives 0 and the proxy
                // stops here with no number shown.
                long dmg = Math.Max(0L, (long)proxy.AttackDamage + (long)proxy.AbilityPower);
                if (dmg <= 0) continue;

                // True-damage proxies skip both the shield and the protector and come straight off
                // HP.
                if (!proxyE.isBattleProxyTrueDamage)
                {
                    // DamageShield's return value becomes the damage still left to apply, so a
                    // shield that takes all of it leaves zero and the protector step is skipped.
                    if (logic.HasShield(targetE))
                        dmg = logic.DamageShield(targetE, dmg);
                    // A protector blocks the whole hit; the attacker's game data is only looked up when there is one.
                    if (dmg > 0 && _battleContext.GetEntitiesWithBattleProtectorInst(targetE.id.Value).Any(p => !p.isBattleDestroyed))
                    {
                        // If the attacker's unit ID has no game-data entry, the protector cannot
                        // block and the damage goes through.
                        var gdAttacker = Contexts.GameData.GetUnit(proxy.AttackerUnitID);
                        if (gdAttacker != null && logic.DamageProtector(gdAttacker, targetE))
                            dmg = 0;
                    }
                }

                // HP is clamped at zero. With 50 HP and 80 damage, newHP is 0, and the component
                // is replaced only when the value actually changes.
                long curHP = targetE.battleCurHP.Value;
                long newHP = Math.Max(0L, curHP - dmg);
                if (newHP != curHP)
                    targetE.ReplaceBattleCurHP(newHP);

                // The attacker's statistics entry counts the damage dealt.
                var statE = _battleContext.GetGroup(BattleMatcher.BattleStatisticsUnitID).AsEnumerable()
                    .FirstOrDefault(st => st.battleStatisticsUnitID.Value == proxy.AttackerUnitID && (!st.hasBattleTeam || st.battleTeam.Value == proxy.AttackerUnitTeam));
                if (statE != null && curHP > newHP)
                    statE.ReplaceBattleStatisticsDeal((statE.hasBattleStatisticsDeal ? (long)statE.battleStatisticsDeal.Value : 0L) + (curHP - newHP));

                // The number shown is dmg after the shield and protector, which can be 0 after a
                // block, and not the HP lost. The test-config flag hides it without changing the
                // damage itself.
                if (!_battleContext.isBattleTestConfigSuppressBattleViewDamageNum)
                {
                    // The number entity is flagged destroyed as soon as it is made, the same way
                    // as the proxy.
                    var numE = _battleContext.CreateEntity();
                    numE.AddBattleEventDamageNum(targetE.id.Value, false, dmg.ToString(), (bool)proxy.IsCritical);
                    numE.isBattleDestroyed = true;
                }
            }
        }
    }

    /// <summary>
    /// Applies heal proxies: the heal (raised by the target's heal-increase stat) is added to current HP up to
    /// the final max HP, unless the unit is immune to heals, and the heal number is shown.
    /// </summary>
    public class HealSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public HealSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxyHeal);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyHeal && !entity.isBattleDestroyed;
        }

        /// <summary>
        /// Each heal proxy is consumed once. The target must have current HP and a final max HP, be
        /// in combat and not be heal-immune, or nothing is applied and no number is shown.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            var logic = _battleContext.LogicService;
            foreach (var proxyE in entities)
            {
                var proxy = proxyE.battleProxyHeal;
                proxyE.isBattleDestroyed = true;

                var targetE = _battleContext.GetEntityWithId(proxy.TargetEID);
                if (targetE == null || !targetE.hasBattleCurHP || !targetE.hasBattleFinalStatHP || !logic.IsBtlUnitInCombat(targetE) || logic.IsBtlUnitImmuneToHeal(targetE))
                    continue;

                // The target's heal-increase stat and the proxy's optional bonus add up as
                // percentage points. For example, 20 plus 10 makes 30, so a heal of 100 becomes
                // 100 × 1.3 = 130.
                float incPct = targetE.hasBattleFinalStatHealInc ? (float)targetE.battleFinalStatHealInc.Value : 0f;
                if (proxyE.hasBattleProxyAddHealBonusPct) incPct += proxyE.battleProxyAddHealBonusPct.BonusPct;
                // The cast to long drops the fraction. A total increase below -100 would give a
                // negative value, which is clamped to zero.
                long heal = Math.Max(0L, (long)(proxy.Heal * (1f + incPct / 100f)));
                long curHP = targetE.battleCurHP.Value;
                // Current HP is capped at final max HP. With 900 of 1000, a 130 heal gives 1000.
                long newHP = Math.Min((long)targetE.battleFinalStatHP.Value, curHP + heal);
                if (newHP != curHP)
                    targetE.ReplaceBattleCurHP(newHP);

                // The number shows the full computed heal (130 in the example), not the HP
                // actually gained (100). Heal numbers have no test-config flag to hide them.
                var numE = _battleContext.CreateEntity();
                numE.AddBattleEventDamageNum(targetE.id.Value, true, heal.ToString(), false);
                numE.isBattleDestroyed = true;
            }
        }
    }

    /// <summary>
    /// Applies CC proxies: the status of the CC type is put on the unit for its duration (a longer one already
    /// there is kept), the unit stops, and its view hears of it.
    /// </summary>
    public class CCSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public CCSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleProxyCC);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleProxyCC && !entity.isBattleDestroyed;
        }

        /// <summary>
        /// Each CC proxy is consumed once and only acts on a unit that exists and is in combat. It
        /// does not check immunity.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            var logic = _battleContext.LogicService;
            foreach (var proxyE in entities)
            {
                var proxy = proxyE.battleProxyCC;
                proxyE.isBattleDestroyed = true;

                var unitE = _battleContext.GetEntityWithId(proxy.UnitEid);
                if (unitE == null || !logic.IsBtlUnitInCombat(unitE)) continue;
                // Caster stays -1 when the proxy has no cast-unit component. Only fear, taunt and
                // HILL stun store it.
                float d = proxy.Duration;
                int caster = proxyE.hasBattleProxyCCCastUnitEid ? proxyE.battleProxyCCCastUnitEid.Value : -1;

                // In each case the status is written only when the unit lacks it or the new
                // duration is longer. An existing 2-second stun is kept against a 1.5-second one
                // and replaced by a 3-second one.
                switch (proxy.CCType)
                {
                    case CCType.STUN:
                        if (!unitE.hasBattleUnitStatusStun || unitE.battleUnitStatusStun.Duration < d) unitE.ReplaceBattleUnitStatusStun(d);
                        // The stun event flag is set even when the longer existing stun is kept.
                        unitE.isBattleEventUnitStun = true;
                        break;
                    case CCType.CURSE: if (!unitE.hasBattleUnitStatusCurse || unitE.battleUnitStatusCurse.Duration < d) unitE.ReplaceBattleUnitStatusCurse(d); break;
                    case CCType.SHACKLE: if (!unitE.hasBattleUnitStatusShackle || unitE.battleUnitStatusShackle.Duration < d) unitE.ReplaceBattleUnitStatusShackle(d); break;
                    case CCType.BANISH: if (!unitE.hasBattleUnitStatusBanish || unitE.battleUnitStatusBanish.Duration < d) unitE.ReplaceBattleUnitStatusBanish(d); break;
                    case CCType.AIRBORNE: if (!unitE.hasBattleUnitStatusAirborne || unitE.battleUnitStatusAirborne.Duration < d) unitE.ReplaceBattleUnitStatusAirborne(d); break;
                    case CCType.DISARM: if (!unitE.hasBattleUnitStatusDisarm || unitE.battleUnitStatusDisarm.Duration < d) unitE.ReplaceBattleUnitStatusDisarm(d); break;
                    case CCType.SLEEP:
                        // The hit counter goes back to 0 only when sleep is newly applied, so a
                        // longer re-sleep keeps the hits already counted. The reset is an Entitas
                        // replace that fires SleepRemoveByAccumAtkCountSystem's collector, whose
                        // zero check stops it from waking the unit.
                        if (!unitE.hasBattleUnitStatusSleep) unitE.ReplaceBattleUnitSleepAccumAtkCount(0);
                        if (!unitE.hasBattleUnitStatusSleep || unitE.battleUnitStatusSleep.Duration < d) unitE.ReplaceBattleUnitStatusSleep(d);
                        break;
                    case CCType.SHRINK: if (!unitE.hasBattleUnitStatusShrink || unitE.battleUnitStatusShrink.Duration < d) unitE.ReplaceBattleUnitStatusShrink(d); break;
                    case CCType.ENLARGE: if (!unitE.hasBattleUnitStatusEnlarge || unitE.battleUnitStatusEnlarge.Duration < d) unitE.ReplaceBattleUnitStatusEnlarge(d); break;
                    case CCType.CHARM: if (!unitE.hasBattleUnitStatusCharm || unitE.battleUnitStatusCharm.Duration < d) unitE.ReplaceBattleUnitStatusCharm(d); break;
                    case CCType.PUPPET:
                        // Same rule as sleep: the puppet hit counter is cleared only when the
                        // puppet status is newly applied.
                        if (!unitE.hasBattleUnitStatusPuppet) unitE.ReplaceBattleUnitPuppetAccumAtkCount(0);
                        if (!unitE.hasBattleUnitStatusPuppet || unitE.battleUnitStatusPuppet.Duration < d) unitE.ReplaceBattleUnitStatusPuppet(d);
                        break;
                    case CCType.FEAR: if (!unitE.hasBattleUnitStatusFear || unitE.battleUnitStatusFear.Duration < d) unitE.ReplaceBattleUnitStatusFear(d, caster); break;
                    case CCType.TAUNT: if (!unitE.hasBattleUnitStatusTaunt || unitE.battleUnitStatusTaunt.Duration < d) unitE.ReplaceBattleUnitStatusTaunt(d, caster); break;
                    case CCType.SILENCE: if (!unitE.hasBattleUnitStatusSilence || unitE.battleUnitStatusSilence.Duration < d) unitE.ReplaceBattleUnitStatusSilence(d); break;
                    case CCType.HILL_STUN: if (!unitE.hasBattleUnitStatusHILLStun || unitE.battleUnitStatusHILLStun.Duration < d) unitE.ReplaceBattleUnitStatusHILLStun(d, caster); break;
                    // An unknown CC type skips the forbidden-action checks below.
                    default: continue;
                }

                // These checks look at every CC on the unit, not only the one just applied. They
                // only stop the unit or set the forbidden flags; nothing in this system clears
                // them.
                if (logic.IsBtlUnitHasAnyMoveForbiddenCC(unitE)) logic.StopUnit(unitE);
                if (logic.IsBtlUnitHasAnyNormalAttackForbiddenCC(unitE)) unitE.isBattleUnitNormalAttackForbidden = true;
                if (logic.IsBtlUnitHasAnySkillAttackForbiddenCC(unitE)) unitE.ReplaceBattleUnitSkillAttackForbidden(true);
            }
        }
    }

    /// <summary>
    /// Applies cooltime resets: the unit's active-skill cooltime goes down by the value (not below zero).
    /// </summary>
    public class CooltimeResetSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public CooltimeResetSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCooltimeReset);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitCooltimeReset && !entity.isBattleDestroyed;
        }

        /// <summary>
        /// The reset entity is consumed even if the unit is missing or has no active-skill
        /// cooltime.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                var reset = e.battleUnitCooltimeReset;
                e.isBattleDestroyed = true;
                var unitE = _battleContext.GetEntityWithId(reset.UnitEid);
                if (unitE == null || !unitE.hasBattleActiveSkillCooltime) continue;
                // The value is subtracted with a floor of zero. For example, a 3-second cooltime
                // reset by 5 becomes 0.
                unitE.ReplaceBattleActiveSkillCooltime(Math.Max(0f, unitE.battleActiveSkillCooltime.Value - reset.Value));
            }
        }
    }

    /// <summary>
    /// Protectors run out with their duration (or when their owner is gone).
    /// </summary>
    public class ProtectorRemoveByTimeSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _protectors;

        public ProtectorRemoveByTimeSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _protectors = _battleContext.GetGroup(BattleMatcher.BattleProtectorInst);
        }

        /// <summary>
        /// Each frame this takes the frame delta off each live protector's remaining duration.
        /// Nothing runs once the context is ready to deactivate.
        /// </summary>
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var dt = _battleManagerContext.btlMgrDeltaTime.Value;
            // GetEntities returns an array, so removals made during the loop do not change what is
            // iterated.
            foreach (var e in _protectors.GetEntities())
            {
                if (e.isBattleDestroyed) continue;
                var inst = e.battleProtectorInst;
                var ownerE = _battleContext.GetEntityWithId(inst.OwnerEID);
                // A protector with 0.05 seconds left and a 0.1 delta gets -0.05 and is removed in
                // this frame.
                float left = inst.Duration - dt;
                if (ownerE == null || left <= 0f)
                {
                    // When the owner still exists, removal goes through
                    // LogicService.RemoveProtector on the owner. Only an ownerless protector is
                    // flagged destroyed here.
                    if (ownerE != null) _battleContext.LogicService.RemoveProtector(ownerE);
                    else e.isBattleDestroyed = true;
                    continue;
                }
                // Owner and max protect count are written back unchanged, and only the remaining
                // duration drops.
                e.ReplaceBattleProtectorInst(inst.OwnerEID, inst.MaxProtectCount, left);
            }
        }
    }

    /// <summary>
    /// Dropped items are removed once the battle is over (the state leaves combat).
    /// </summary>
    public class DropItemRemoveSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _drops;

        public DropItemRemoveSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _drops = _battleContext.GetGroup(BattleMatcher.BattleDropItem);
        }

        /// <summary>
        /// With no state entity nothing happens. While the state is combat, drops are kept. Outside
        /// combat, every drop is flagged each frame, including ones created later.
        /// </summary>
        public void Execute()
        {
            var stateE = _battleManagerContext.btlMgrStateEntity;
            if (stateE == null || stateE.isBtlMgrStateCombat) return;
            foreach (var e in _drops.GetEntities())
                e.isBattleDestroyed = true;
        }
    }

    /// <summary>
    /// A sleeping unit wakes after it has been hit the configured number of times.
    /// </summary>
    public class SleepRemoveByAccumAtkCountSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public SleepRemoveByAccumAtkCountSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitSleepAccumAtkCount);
        }

        /// <summary>
        /// The count must be above zero as well as at the configured limit. This way the reset to 0
        /// made by CCSystem, which fires this collector, cannot wake the unit even if the limit is
        /// 0 or less.
        /// </summary>
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitStatusSleep && entity.hasBattleUnitSleepAccumAtkCount
                && entity.battleUnitSleepAccumAtkCount.Value > 0
                && entity.battleUnitSleepAccumAtkCount.Value >= Contexts.GetConstant<int>("SLEEP_REMOVE_ATK_COUNT");
        }

        /// <summary>
        /// Only the sleep is removed here. The counter is left as it is and is cleared the next
        /// time sleep is newly applied.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities) _battleContext.LogicService.RemoveSleep(e);
        }
    }

    /// <summary>
    /// A puppet unit is released after it has been hit the configured number of times.
    /// </summary>
    public class PuppetRemoveByAccumAtkCountSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public PuppetRemoveByAccumAtkCountSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitPuppetAccumAtkCount);
        }

        /// <summary>
        /// The count must be above zero and at the configured limit, so the resets to 0 made here
        /// and in CCSystem never release the unit.
        /// </summary>
        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitStatusPuppet && entity.hasBattleUnitPuppetAccumAtkCount
                && entity.battleUnitPuppetAccumAtkCount.Value > 0
                && entity.battleUnitPuppetAccumAtkCount.Value >= Contexts.GetConstant<int>("PUPPET_REMOVE_ATK_COUNT");
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                _battleContext.LogicService.RemovePuppet(e);
                // Clearing the counter after release fires this collector again, but the filter
                // rejects it because the puppet status is gone and the count is 0.
                e.ReplaceBattleUnitPuppetAccumAtkCount(0);
            }
        }
    }

    /// <summary>
    /// HILL's stun ends on the units it holds when HILL is gone or dead.
    /// </summary>
    public class HILLReleaseStunByDeadSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _stunned;

        public HILLReleaseStunByDeadSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _stunned = _battleContext.GetGroup(BattleMatcher.BattleUnitStatusHILLStun);
        }

        /// <summary>
        /// Each frame every unit held by HILL stun is checked against the entity ID stored with its
        /// stun.
        /// </summary>
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            foreach (var e in _stunned.GetEntities())
            {
                var hillE = _battleContext.GetEntityWithId(e.battleUnitStatusHILLStun.HILLEid);
                // The stun ends as soon as that entity is missing or LogicService reports it dead,
                // whatever duration is left.
                if (hillE == null || _battleContext.LogicService.IsBtlObjDead(hillE))
                    _battleContext.LogicService.RemoveHILLStun(e);
            }
        }
    }

    /// <summary>
    /// A unit's current HP is mirrored on its deck entry, for the deck cards.
    /// </summary>
    public class DeckUnitHPSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public DeckUnitHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleCurHP);
        }

        /// <summary>
        /// Only unit entities with a world ID are mirrored. Other entities with HP are ignored.
        /// </summary>
        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleUnit && entity.hasBattleUnitWorldEid && entity.hasBattleCurHP;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // Deck entries are found by the unit's world ID, not its battle entity ID. A unit
                // with no deck entry is skipped.
                var deckE = _battleContext.GetEntityWithBattleDeckUnit(e.battleUnitWorldEid.Value);
                if (deckE != null) deckE.ReplaceBattleDeckUnitHP(e.battleCurHP.Value);
            }
        }
    }

    /// <summary>
    /// A unit's final max HP is mirrored on its deck entry, for the deck cards.
    /// </summary>
    public class DeckUnitMaxHPSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public DeckUnitMaxHPSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatHP);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleUnit && entity.hasBattleUnitWorldEid && entity.hasBattleFinalStatHP;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var e in entities)
            {
                // Like the HP mirror, this looks up the deck entry by world ID and skips units
                // that have none.
                var deckE = _battleContext.GetEntityWithBattleDeckUnit(e.battleUnitWorldEid.Value);
                if (deckE != null) deckE.ReplaceBattleDeckUnitMaxHP(e.battleFinalStatHP.Value);
            }
        }
    }

    /// <summary>
    /// The spawn speed boost: a newly spawned unit moves faster until it first meets combat, then the boost
    /// counts down and the move speed rate goes back to one.
    /// </summary>
    public class MoveSpeedBoostApplySystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;
        readonly IGroup<BattleEntity> _boosted;

        public MoveSpeedBoostApplySystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
            _boosted = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitInitialMoveSpeedBoost));
        }

        /// <summary>
        /// Each frame the boost timer of every boosted unit is lowered by the frame delta, and the
        /// speed rate is held at the configured boost while time remains.
        /// </summary>
        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate) return;
            var dt = _battleManagerContext.btlMgrDeltaTime.Value;
            foreach (var e in _boosted.GetEntities())
            {
                float left = e.battleUnitInitialMoveSpeedBoost.Value;
                // The boost ends when its timer is used up or the unit enters the attack combat
                // state. The rate is then set to 1 and the unit leaves the group.
                if (left <= 0f || e.isBattleUnitCombatStateAttack)
                {
                    e.RemoveBattleUnitInitialMoveSpeedBoost();
                    e.ReplaceBattleUnitMoveSpeedRate(1f);
                    continue;
                }
                var boost = BattlePositionSOBoost(_battleContext.battleName.Value);
                // The rate is replaced only when it differs, so an unchanged rate is not written
                // again each frame.
                if (!e.hasBattleUnitMoveSpeedRate || e.battleUnitMoveSpeedRate.Value != boost) e.ReplaceBattleUnitMoveSpeedRate(boost);
                // The timer can go below zero. With 0.3 left and a 0.5 delta it becomes -0.2, and
                // the boost is removed on the next frame, so the unit keeps the boosted rate for
                // that one extra frame.
                e.ReplaceBattleUnitInitialMoveSpeedBoost(left - dt);
            }
        }

        /// <summary>
        /// The boost rate is read from the BattlePositionSO config for this battle name, once per
        /// boosted unit each frame.
        /// </summary>
        static float BattlePositionSOBoost(string battleName)
        {
            return Views.Config.BattlePositionSO.GetStaticForBattleName(battleName).InitialMoveSpeedBoost;
        }
    }
}
