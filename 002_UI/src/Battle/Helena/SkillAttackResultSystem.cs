/*
 * Resolves Helena's non-normal skill attacks once their pre-attack delay runs out. Each attack
 * deals splash damage around the splash target position, then heals allies around Helena, or only
 * Helena when the skill's strValueA_s is "SELF". Skill values come from the UnitActiveSkill entry
 * for Helena's first current active skill ID. Every attack entity that reaches the end is flagged
 * destroyed, as are attacks dropped by the caster and target checks.
 */
using Entitas;
using UnityEngine;
using FF;
using GameEnums;
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;

namespace Battle.Helena
{
	public class SkillAttackResultSystem : ReactiveSystem<BattleEntity>
	{
		BattleContext _battleContext;
		IGroup<BattleEntity> _combatUnits;

		public SkillAttackResultSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
			// Group of units that are in combat state; the heal target search filters it further
			// by team, combat check, portal flag and range.
			_combatUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateCombat));
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			return entity.hasBattleHelenaAttack && entity.battleAttackMode.Value != AttackMode.NORMAL_ATTACK && entity.hasBattleAttackerInfo && entity.hasBattleTargetInfo && entity.hasBattleTimerPreAtkDelay && entity.battleTimerPreAtkDelay.Value <= 0;
		}


		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var entity in entities) {
				var helenaUnitE = _battleContext.GetEntityWithId(entity.battleAttackerInfo.Eid);
				var enemyUnit = _battleContext.GetEntityWithId(entity.battleTargetInfo.Eid);

				// A caster that is out of combat or disabled cancels the attack, unless the attack
				// is flagged to force its missile, in which case it still resolves.
				if (!_battleContext.LogicService.IsBtlUnitInCombat(helenaUnitE)) {
                    if (!entity.isBattleAttackForceCreateMissile)
                    {
						entity.isBattleDestroyed = true;
                        continue;
                    }
				} else if (_battleContext.LogicService.IsBtlUnitDisabled(helenaUnitE) && !entity.isBattleAttackForceCreateMissile) {
					entity.isBattleDestroyed = true;
					continue;
                }
				// Catches attacks already flagged destroyed that the force-missile flag let
				// through the checks above.
				if (entity.isBattleDestroyed) {
					continue;
				}
				if (!_battleContext.LogicService.IsBtlUnitInCombat(enemyUnit)) {
					entity.isBattleDestroyed = true;
					continue;
				}

				var actionB = Contexts.Meta.GD.Get<UnitActiveSkill>(helenaUnitE.battleActiveSkillCurrentID.IDs[0]);
                // valueD_s is the splash bound and valueE_s the splash ratio passed to
                // ProcessSplashAttackResult.
                var AOEBound = actionB.valueD_s;
				var splashRatio = actionB.valueE_s;

				var splashTargetPos = _battleContext.LogicService.GetSplashTargetPos(entity);

				_battleContext.LogicService.ProcessSplashAttackResult(entity, AOEBound, splashRatio , splashTargetPos);
				IEnumerable<BattleEntity> targetUnitEnumerable = null;
				if(actionB.strValueA_s == "SELF")
                {
					targetUnitEnumerable = new BattleEntity[] { helenaUnitE };
                }
				else
				{
					var helenaUnitPos = helenaUnitE.position.Value;
					// An ally counts as in range when its body, position plus or minus radius,
					// overlaps Helena's X ± valueC_s; e.g. Helena at X 10 with valueC_s 3 gives 7
					// to 13, and an ally at 14 with radius 1.5 reaches 12.5, so it is healed.
					float minX = helenaUnitPos.X - actionB.valueC_s;
                    float maxX = helenaUnitPos.X + actionB.valueC_s;
					targetUnitEnumerable = _combatUnits.AsEnumerable().Where(unitE => unitE.battleTeam.Value == helenaUnitE.battleTeam.Value
						 && _battleContext.LogicService.IsBtlUnitInCombat(unitE) && !unitE.isBattlePortal
						 && unitE.position.Value.X + unitE.battleUnitPropertyRadius.Value >= minX
						 && unitE.position.Value.X - unitE.battleUnitPropertyRadius.Value <= maxX);
				}
				
                var healRatio = actionB.valueB_s/100f;
                // The heal per target is FinalAP times valueB_s percent, divided by 9, floored;
                // e.g. FinalAP 900 and valueB_s 50 give 900 × 0.5 / 9 = 50 for each target.
                var baseHealValue = Utilities.FFInteger.FloorToLong(entity.battleAttackerInfo.FinalAP * healRatio / 9f);
				foreach (var targetUnit in targetUnitEnumerable)
				{
					_battleContext.LogicService.HealUnit(helenaUnitE.battleGDUnit.GDUnit.id_s, targetUnit, baseHealValue, "heal_1");
				}

				entity.isBattleDestroyed = true;
			}
		}
	}
}
