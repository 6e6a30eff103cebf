/*
 * Opens a Morihwa ward's aura once the ward's bounce timer reaches zero or below. The ward's dish
 * index picks one of six values from the owner unit's action values. That value becomes the aura's
 * stack value and also the lifetime timer of both the new aura entity and the ward. The aura
 * entity follows the ward, copies the ward's attacker info with the ward position, and gets a view
 * effect. The ward is stopped in place, linked to the aura, and raises a ward-placed event.
 */
using System.Numerics;
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using GameEnums;
using GameData.JsonObject;
using System.Collections.Generic;
using FENVOLIA.Helper;

namespace Battle.Morihwa
{
	public class WardAuraOpenSystem : ReactiveSystem<BattleEntity>
	{
		readonly BattleContext _battleContext;

		public WardAuraOpenSystem(BattleContext battleContext) : base(battleContext)
		{
			_battleContext = battleContext;
		}

		protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
		{
			return context.CreateCollector(BattleMatcher.BattleUnitMORIHWATimerWardBounce);
		}

		protected override bool Filter(BattleEntity entity)
		{
			return entity.hasBattleUnitMORIHWATimerWardBounce && entity.battleUnitMORIHWATimerWardBounce.Value <= 0;
		}

		protected override void Execute(List<BattleEntity> entities)
		{
            foreach (var entity in entities) {
                ObscuredString wardOwnerUnitID = entity.battleWard.OwnerUnitID;
                ObscuredInt dishIndex = entity.battleUnitMORIHWADishIndex.Value;
                GameData.JsonObject.Unit ownerUnit = Contexts.GameData.GetUnit(wardOwnerUnitID);
                UnitActionValue mInf = Contexts.GameData.GetUnitActionValue(ownerUnit);
                Vector2 centerPos = entity.position.Value;
                ObscuredFloat attackTickADamageRatio = mInf.valueK_s;
                List<float> values = new List<float>();
                values.Add(mInf.valueB_s);
                values.Add(mInf.valueD_s);
                values.Add(mInf.valueF_s);
                values.Add(mInf.valueH_s);
                values.Add(mInf.valueJ_s);
                values.Add(mInf.valueM_s);
                // dishIndex must be 0 to 5: 0 picks valueB_s, 2 picks valueF_s and 5 picks
                // valueM_s; any other index throws.
                float singleStackValue = values[dishIndex];
                // The audio ID is built from the faction and the 1-based dish number; below index
                // 5 the skill level is appended, e.g. dish index 2 at skill level 3 gives
                // A_MORIHWA_<Faction>_3_3.
                string auraAudioFXID = string.Format("A_MORIHWA_{0}_{1}", ownerUnit.Faction, dishIndex + 1);
                if (dishIndex < 5) {
                    UnitActiveSkill dishActiveSkill = Contexts.GameData.Get<UnitActiveSkill>(entity.battleAttackerInfo.currentActiveSkillIDs[0]);
                    auraAudioFXID = auraAudioFXID + string.Format("_{0}", dishActiveSkill.skillLv_s);
                }
                BattleEntity battleEntity = _battleContext.CreateEntity();
                // valueK_s becomes the aura's tick damage ratio, and the ward's entity id ties the
                // aura back to the ward.
                battleEntity.AddBattleActiveSkillAura(entity.id.Value, AuraType.NONE, singleStackValue, attackTickADamageRatio, auraAudioFXID);
                battleEntity.AddBattleOwnerUnitEID(entity.battleAttackerInfo.Eid);
                battleEntity.AddPosition(centerPos);
                battleEntity.AddTimer(singleStackValue);
                battleEntity.AddFollowPosition(entity.id.Value);
                // Attacker stats are copied field by field from the ward, with the ward position
                // as the origin and no facing direction.
                battleEntity.AddBattleAttackerInfo(entity.battleAttackerInfo.Eid, entity.battleAttackerInfo.WorldEid, entity.battleAttackerInfo.GDUnit, entity.battleAttackerInfo.currentActiveSkillIDs, entity.battleAttackerInfo.FinalAD, entity.battleAttackerInfo.FinalAP, entity.battleAttackerInfo.FinalHP, entity.battleAttackerInfo.FinalCriRate, entity.battleAttackerInfo.FinalCriDmg, entity.battleAttackerInfo.FinalADHit, entity.battleAttackerInfo.FinalAPHit, entity.battleAttackerInfo.FinalADPene, entity.battleAttackerInfo.FinalAPPene, entity.battleAttackerInfo.FinalADIgnoreDef, entity.battleAttackerInfo.FinalAPIgnoreDef, entity.battleAttackerInfo.FinalADAmp, entity.battleAttackerInfo.FinalAPAmp, entity.battleAttackerInfo.ADRate, entity.battleAttackerInfo.APRate, entity.battleAttackerInfo.Team, entity.battleAttackerInfo.UnitArtInfo, centerPos, DirX.NONE, -1);
                entity.AddBattleWardAuraEid(battleEntity.id.Value);
                // Zeroing both speeds freezes the ward, so the aura, which follows the ward's
                // position, stays where it opened.
                entity.ReplaceSpeed(0);
                entity.ReplaceYAxisSpeed(0);
                // The ward's timer uses the same stack value as the aura's, so both last equally
                // long. In Entitas, Add throws if the component already exists, so a ward that
                // already has a Timer or aura link cannot open again here.
                entity.AddTimer(singleStackValue);
                BattleEntity effectE = _battleContext.CreateEntity();
                Views.Effect.EffectData data = new Views.Effect.EffectData {
                    Pos = centerPos.ToUnityVector(),
                    LifeTime = 0f,
                    PrefabID = (dishIndex == 5) ? "dish_wp_area_2" : "heal_area_2",
                    Entity = battleEntity
                };
                data.Initialize(_battleContext.battleName.Value);
                effectE.AddBattleViewEffectData(data, 0, true);
                // The event carries the same stack value used for both timers.
                entity.AddBattleUnitMORIHWAEventWardPlaced(singleStackValue);
            }
		}
	}
}
