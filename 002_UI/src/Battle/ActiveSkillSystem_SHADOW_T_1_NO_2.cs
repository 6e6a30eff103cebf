using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;
using System.Collections.Generic;
using System.Linq;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;
using Views.SpineInfo;

namespace Battle
{
    public class ActiveSkillSystem_SHADOW_T_1_NO_2 : ActiveSkillSystemBase
	{
		private readonly float TARGETING_DELAY = 0.1f;
		private readonly float HIT_DELAY = 0.48f;
		
		public ActiveSkillSystem_SHADOW_T_1_NO_2(BattleContext battleContext) : base(battleContext, "SHADOW_T_1_NO_2_SKILL") {}

		protected override void Execute(List<BattleEntity> entities)
		{
			base.Execute(entities);

			foreach (var battleE in entities)
				if (battleE.isBattleDestroyed )
				{
					var ownerE = _battleContext.GetEntityWithId(battleE.battleActiveSkillTriggered.OwnerEID);
					// This skill does not need a living target, only a valid owner. It hits every
					// unit on another team.
					if(IsOwnerValid(ownerE))
					{
						var skillID = battleE.battleActiveSkillTriggered.SkillID;

						var gdSkill = _gdSkillDic[skillID];
						var damageScaleRatio = gdSkill.valueA_s / 100f;

						var ownerTeam = ownerE.battleTeam.Value;
						// The target list includes every enemy in _units, with no check on whether
						// each is in combat. An empty list queues no hits, but the attack sequence
						// below is still set.
						var targets = _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value != ownerTeam).ToList();

						var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(ownerE.id.Value);
						
						var ownerGDUnit = ownerE.battleGDUnit.GDUnit;
						var hitEffectID = SkinViewEffectSO.GetStatic( ownerGDUnit.PrefabGroup ).GetEffectIDForSkin( ownerGDUnit.ViewID, "STONE_EFF" );
						
						for(int i = 0 ; i < targets.Count ; ++i)
						{
							var targetE = targets[i];
							// The hits are staggered. Target i is marked at (i+1)*0.1 s and hit
							// 0.48 s after that, so the third target is hit at 0.3+0.48 = 0.78 s.
							var targetingDelay = (i+1) * TARGETING_DELAY;
							
							_battleContext.LogicService.CreateMeleeAttackEntity(ownerE, targetE,
								attackGroupE.id.Value, targetingDelay + HIT_DELAY, attackMode: GameEnums.AttackMode.AtkStun, atkMaxCnt: 1)
								.AddBattleActiveSkillBonus(damageScaleRatio);

							var vfxE = _battleContext.CreateEntity();
							var effectData = new EffectData
							{
								Pos = targetE.position.Value.ToUnityVector(),
								FaceDir = GameEnums.DirX.LEFT,
								PrefabID = hitEffectID,
								LifeTime = 5f
							};
							effectData.Initialize(_battleName);
							// The stone effect shows at the marking time, before the delayed hit
							// lands.
							vfxE.AddBattleViewEffectData(effectData, targetingDelay);
						}
						// Resets the owner's attack sequence with a 1.5 s value after all hits are
						// queued.
						ownerE.ReplaceBattleUnitAttackSequence(0, 1.5f, true);
					}
				}
		}	
	}
}
