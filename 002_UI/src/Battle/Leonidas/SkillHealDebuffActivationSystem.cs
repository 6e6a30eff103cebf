/*
 * Reacts to Leonidas units whose heal-debuff delay timer, counted down by
 * TimerSkillHealDebuffDelaySystem, has reached zero or below. The collector fires on every add or
 * replace of that timer. The filter drops replacements that still leave time on it.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;
using UnityEngine;
using Sound;
using GameData.JsonObject;

namespace Battle.Leonidas
{
	public class SkillHealDebuffActivationSystem : ReactiveSystem<BattleEntity>
	{
		private BattleContext _battleContext;
		private IGroup<BattleEntity> _combatUnits;
		public SkillHealDebuffActivationSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
			_combatUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateCombat));
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleUnitLEONIDASTimerSkillHealDebuffDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			return entity.hasBattleUnitLEONIDASTimerSkillHealDebuffDelay && entity.battleUnitLEONIDASTimerSkillHealDebuffDelay.Value <= 0;
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var entity in entities) {
				if (_battleContext.LogicService.IsBtlUnitInCombat(entity) && _battleContext.LogicService.IsBtlUnitDisabled(entity)) {

				}
			}
		}
	}
}
