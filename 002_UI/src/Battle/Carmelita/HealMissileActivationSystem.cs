using System.Collections.Generic;
using System.Linq;
using Entitas;
using FENVOLIA.Helper;
using UnityEngine;
using Battle.Systems;
using GameData.JsonObject;
using Views.ActiveSkill;
using UMath = UnityEngine.Mathf;
using Views.Effect;

namespace Battle.Carmelita
{
    /// <summary>
    /// Fires Carmelita's heal missile at an ally chosen by the skill's AI search type once its
    /// pre-attack delay has ended.
    /// </summary>
    public class HealMissileActivationSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        protected IGroup<BattleEntity> _units;
        
        string _battleName;
        
        const string BONE_NAME = "p_eff_heal_1";
        
        public HealMissileActivationSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _battleName = battleContext.battleName.Value;
        }
        
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleTimerPreAtkDelay);
        }
        
        protected override bool Filter(BattleEntity entity)
        {
            // The fired flag keeps a later replace of the delay timer from launching a second
            // missile.
            return entity.isBattleCarmelitaHeal
            && entity.hasBattleTimerPreAtkDelay
            && entity.battleTimerPreAtkDelay.Activated
            && entity.battleTimerPreAtkDelay.Value <= 0f
            && !entity.isBattleFiredMissile
            ;
        }
        
        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var entity in entities)
            {
                var targetUnits = _battleContext.LogicService
                    .GetTargetableUnitsOfTeam(entity.battleAttackerInfo.Team);
                 
                // With no targetable ally the missile entity is destroyed instead of being left
                // pending.
                if (!targetUnits.Any())
                {
                    entity.isBattleDestroyed = true;
                    continue;
                }
                
                UnitActiveSkill gdActiveSkill = Contexts.Meta.GD
                    .Get<UnitActiveSkill>(entity.battleAttackerInfo.currentActiveSkillIDs[0]);
                
                BattleEntity targetUnit = _battleContext.LogicService
                    .GetTargetUnitByAISearchType(targetUnits, -1,
                     gdActiveSkill.strValueB_s, gdActiveSkill.strValueC_s, gdActiveSkill.id_s);

                if (targetUnit == null)
                {
                    entity.isBattleDestroyed = true;
                    continue;
                }
                
                // The attack action is added only after a target is confirmed, so destroyed
                // missiles never get one.
                _battleContext.LogicService.AddAttackAction(entity, gdActiveSkill.attackActionB_s);
                
                entity.AddBattleTargetInfo(targetUnit.id.Value, targetUnit.position.Value);

                Unit gdUnit = entity.battleAttackerInfo.GDUnit;
                
                string audioID = SkinViewEffectSO
                    .GetStatic(gdUnit.PrefabGroup)
                    .GetEffectIDForSkin(gdUnit.ViewID, "EFF_SHOT_HEAL");
                
                entity.AddBattleAsset(audioID, AssetType.Sound, "", "effects");
                
                // Flight time is drawn from the per-battle random service between 0.4 and 0.6
                // seconds.
                entity.AddTimer(Contexts.Meta.RandomService.Float(_battleName, 0.4f, 0.6f));

                entity.isBattleFiredMissile = true;
                
                var gangEffect = _battleContext.GetEntityWithBattleUnitCARMELITAGangEffect(entity.id.Value);
                
                // The gang effect, its game object and its view are optional; without them the
                // missile keeps its default start position.
                if (gangEffect == null)
                    continue;

                GameObject magicEffect = _battleContext.ObjLookup.GetGameObject(gangEffect.id.Value);

                if (magicEffect == null)
                    continue;
                
                SimpleEffectView effectView = magicEffect.GetComponent<SimpleEffectView>();
                if (effectView == null)
                    continue;
                
                // Starts the missile from the effect's heal bone, converted from Unity to
                // System.Numerics coordinates.
                Vector2 bonePos = effectView.GetBonePosition(BONE_NAME);
                entity.ReplaceBattleAttackCustomStartPos(bonePos.ToSystemVector());
            }
        }
    }
}
