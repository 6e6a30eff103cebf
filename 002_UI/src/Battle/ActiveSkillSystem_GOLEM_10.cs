using System.Collections.Generic;
using CombatLib;
using Sirenix.OdinInspector;
using Entitas;
using static Views.SpineInfo;

namespace Battle
{
	/// <summary>
	/// Six melee hits spread evenly across the atkEff6_3 start–end window while the owner is
	/// untargetable.
	/// </summary>
	public class ActiveSkillSystem_GOLEM_10 : ActiveSkillSystemBase
	{
		const int ATK_COUNT = 6;
		public ActiveSkillSystem_GOLEM_10 (BattleContext battleContext) : base (battleContext, "GOLEM_10_SKILL") {			
		}

		protected override void Execute (List<BattleEntity> entities)
		{
			base.Execute (entities);
			foreach (var entity in entities) {
				if (entity.isBattleDestroyed) {
					var ownerBattleEntity = _battleContext.GetEntityWithId (entity.battleActiveSkillTriggered.OwnerEID);

					// The owner is checked first, then the target; both must hold or nothing
					// happens.
					if (IsOwnerValid (ownerBattleEntity)) {
						var skillID = entity.battleActiveSkillTriggered.SkillID;
						var activeSkillData = _gdSkillDic [skillID];

						var targetEntity = _battleContext.GetEntityWithId (entity.battleTargetInfo.Eid);
						if (_battleContext.LogicService.IsBtlUnitInCombat (targetEntity))
						{
							var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity (ownerBattleEntity.id.Value, AttackSuspendFlag.None);
							var dmg = activeSkillData.valueA_s;
							// Percentage to ratio: 120 becomes 1.2 per hit.
							dmg = (float) dmg / 100f;

							// Window split into ATK_COUNT steps; a 0.6 s window gives 0.1 s, so
							// the last hit comes one step before the end event.
							var ATK_INTERVAL = (ownerBattleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "golem_10_atkEff6_3_end").EventTime - 
							                   ownerBattleEntity.battleUnitPropertySpineInfo.Value.TryGet(EventT.AttackTime, "golem_10_atkEff6_3_start").EventTime) / 
							           ATK_COUNT;

							var attackDelay = ownerBattleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "golem_10_atkEff6_3_start").EventTime - 
							                  ownerBattleEntity.battleUnitPropertySpineInfo.Value.Skill6EventTime;
							var skillDuration = ownerBattleEntity.battleUnitPropertySpineInfo.Value.TryGet (EventT.AttackTime, "golem_10_atkEff6_3_end").EventTime - 
							                    ownerBattleEntity.battleUnitPropertySpineInfo.Value.Skill6EventTime;
							// Untargetable from the skill start until the end event, which covers
							// every hit.
							_battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent (ownerBattleEntity, skillDuration);

							for (int idx = 0; idx < ATK_COUNT; idx++) {
								// Hit idx lands at attackDelay + idx·interval, e.g. 0.3, 0.4, …
								// 0.8 s.
								var extraTime = (idx * ATK_INTERVAL) + attackDelay;
								var attackE = _battleContext.LogicService.CreateMeleeAttackEntity (ownerBattleEntity, targetEntity, atkGroupEntity.id.Value, 
									extraTime, GameEnums.AttackMode.OneTimeAtk, ATK_COUNT);
								attackE.AddBattleActiveSkillBonus (dmg);
							}
						}
					}
				}
			}
		}
	}
}
