/*
 * Fires Helena's skill heal when a unit's heal delay timer reaches zero or below. It picks the
 * allied combat units in range, or Helena alone for "SELF" skills, and creates one curved heal
 * missile entity aimed at each. All missiles of one cast share a single attack group entity, carry
 * the heal ratio as an active skill bonus and receive the skill's attackActionB_s attack action.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;
using GameData.JsonObject;

namespace Battle.Helena
{
	public class SkillHealActivationSystem : ReactiveSystem<BattleEntity>
	{
		private BattleContext _battleContext;
		private IGroup<BattleEntity> _combatUnits;
		/// <summary>
		/// Passed to RandomService with every random draw; read once in the constructor.
		/// </summary>
		private string _battleName = null;

		private readonly Dictionary<string, List<string>> _sideEffects = new Dictionary<string, List<string>> {
			{ "HELENA_CLASSIC", new List<string>{ "AE_HELENA_SIDE_EFFECT_1", "AE_HELENA_SIDE_EFFECT_2", "AE_HELENA_SIDE_EFFECT_3", "AE_HELENA_SIDE_EFFECT_4" } },
			{ "HELENA_NEKO", new List<string>{ "AE_HELENA_NEKO_SIDE_EFFECT_1", "AE_HELENA_NEKO_SIDE_EFFECT_2", "AE_HELENA_NEKO_SIDE_EFFECT_3", "AE_HELENA_NEKO_SIDE_EFFECT_4" } },
			{ "HELENA_TODAY", new List<string>{ "AE_HELENA_TODAY_SIDE_EFFECT_1", "AE_HELENA_TODAY_SIDE_EFFECT_2", "AE_HELENA_TODAY_SIDE_EFFECT_3", "AE_HELENA_TODAY_SIDE_EFFECT_4" } },
			{ "HELENA_NIGHTMARE", new List<string>{ "AE_HELENA_NIGHTMARE_SIDE_EFFECT_1", "AE_HELENA_NIGHTMARE_SIDE_EFFECT_2", "AE_HELENA_NIGHTMARE_SIDE_EFFECT_3", "AE_HELENA_NIGHTMARE_SIDE_EFFECT_4" } },
		};

		private readonly Dictionary<int, float> _sideEffectIndexRate = new Dictionary<int, float> {
			{ 0, 40 },
			{ 1, 30 },
			{ 2, 20 },
			{ 3, 10 },
		};

		private readonly Dictionary<string, string> _eff_shot_prefab = new Dictionary<string, string> {
			{ "HELENA_CLASSIC", "Missiles/eff_shot_heal" },
			{ "HELENA_NEKO", "Missiles/eff_shot_neko_heal" },
			{ "HELENA_TODAY", "Missiles/eff_shot_today_heal" },
			{ "HELENA_NIGHTMARE", "Missiles/eff_shot_nightmare_heal" },
		};
        
		public SkillHealActivationSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
			_combatUnits = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateCombat));
            _battleName = battleContext.battleName.Value;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleUnitHELENATimerSkillHealDelay);
		}

		protected override bool Filter(BattleEntity entity)
		{
			// The collector fires on every add or replace of the heal delay timer, so only a
			// replacement that brings it to zero or below leads to a cast.
			return entity.hasBattleUnitHELENATimerSkillHealDelay && entity.battleUnitHELENATimerSkillHealDelay.Value <= 0;
		}

		protected override void Execute(List<BattleEntity> entities)
		{
			foreach (var helenaUnitE in entities) {
				// Portals, units out of combat and disabled units skip the cast.
				if (helenaUnitE.isBattlePortal || !_battleContext.LogicService.IsBtlUnitInCombat(helenaUnitE) || _battleContext.LogicService.IsBtlUnitDisabled(helenaUnitE)) 
					continue;
				
				var actionB = Contexts.Meta.GD.Get<UnitActiveSkill>(helenaUnitE.battleActiveSkillCurrentID.IDs[0]);

				IEnumerable<BattleEntity> targetUnitEnumerable = null;
                if(actionB.strValueA_s == "SELF")
                {
					targetUnitEnumerable = new BattleEntity[] { helenaUnitE };
                }
				else
				{
					var helenaUnitPos = helenaUnitE.position.Value;
					var healRange = actionB.valueC_s;
					float minX = helenaUnitPos.X - healRange;
					float maxX = helenaUnitPos.X + healRange;
					// The same overlap test as the skill attack result: an ally's X ± radius must
					// touch Helena's X ± valueC_s, and portals are left out.
					targetUnitEnumerable = _combatUnits.AsEnumerable().Where(unitE =>
						 unitE.battleTeam.Value == helenaUnitE.battleTeam.Value
						 && _battleContext.LogicService.IsBtlUnitInCombat(unitE) && !unitE.isBattlePortal
						 && unitE.position.Value.X + unitE.battleUnitPropertyRadius.Value >= minX
						 && unitE.position.Value.X - unitE.battleUnitPropertyRadius.Value <= maxX);
				}
				
				var missilePrefabID = helenaUnitE.battleGDUnit.GDUnit.ViewID;
				// The missile prefab is resolved per skin: the unit's PrefabGroup selects the
				// effect table, and its ViewID selects the entry under SKILL_HEAL_MISSILE.
				var missilePrefab = Views.ActiveSkill.SkinViewEffectSO.GetStatic(helenaUnitE.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(missilePrefabID, "SKILL_HEAL_MISSILE");
                // valueB_s is a percentage; e.g. 40 becomes a 0.4 bonus attached to each missile.
                float healRatio = (float)actionB.valueB_s / 100f;
				// One group entity per cast ties every missile of this heal to Helena under the
				// SKILL_HEAL suspend flag.
				var healAttackGE = _battleContext.LogicService.CreateAttackGroupEntity(helenaUnitE.id.Value, AttackSuspendFlag.SKILL_HEAL);
				foreach (var targetUnit in targetUnitEnumerable)
				{
					// Each missile draws its own start delay between 0 and 0.25 and trail time
					// between 0.7 and 0.85, so missiles of one cast do not all leave and land
					// together.
					var healAttackE = _battleContext.LogicService.CreateCurveHealEntity(helenaUnitE, targetUnit, healAttackGE.id.Value,
						Contexts.Meta.RandomService.Float(_battleName, 0f, 0.25f), //攻击间隔
						AttackMode.CREATE_CURVE_ATTACK_ENTITY, //攻击模式
						Contexts.Meta.RandomService.Float(_battleName, 0.7f, 0.85f), //拖尾时间
						missilePrefab, //飞行物预制件
						true); //可视化
					healAttackE.AddBattleActiveSkillBonus(healRatio);
					// Missiles start from the unit's shot_eff bone.
					healAttackE.AddBattleAttackCustomStartBone("shot_eff");
					
					_battleContext.LogicService.AddAttackAction(healAttackE, actionB.attackActionB_s);
				}
			}
		}

	}

}
