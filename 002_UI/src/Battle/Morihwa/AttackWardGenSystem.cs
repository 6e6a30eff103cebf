/*
 * Turns a finished MopSupport curve-fire attack into a ward entity that bounces away from its
 * target. Each attack whose timer has run out gets one ward with a skin-specific dish prefab. The
 * ward spawns at the target and gets a short bounce timer, a horizontal and a random vertical
 * speed, a copy of the attacker's stats and the attack mode. TimerWardBounceSystem counts down the
 * bounce timer added here.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;
using Views.ActiveSkill;

namespace Battle.Morihwa
{
    public class AttackWardGenSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        readonly int DISH_COUNT = 5;
        /// <summary>
        /// Divided by 30 when stored, so 20 gives a bounce timer of about 0.667, in the units of
        /// the battle manager's delta time.
        /// </summary>
        readonly int WARD_BOUNCE_FRAME = 20;

        /// <summary>
        /// Normal attacks push the ward along the attacker's facing at this speed, while skill
        /// attacks use the slower speed in the opposite direction.
        /// </summary>
        readonly float WARD_BOUNCE_SPEED_NORMAL = 2f;
        readonly float WARD_BOUNCE_SPEED_SKILL = 0.5f;

        public AttackWardGenSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.AllOf(BattleMatcher.Timer, BattleMatcher.BattleCurveFireAttack));
        }

        protected override bool Filter(BattleEntity entity)
        {
            // The collector gathers entities that gain both Timer and BattleCurveFireAttack. This
            // check also requires the timer to be at zero or below and the attacker to be in the
            // MopSupport logic group.
            return entity.hasBattleCurveFireAttack && entity.hasTimer && entity.timer.Value <= 0 &&
                   entity.hasBattleAttackerInfo &&
                   entity.battleAttackerInfo.GDUnit.LogicGroup == UnitLogicGroup.MopSupport;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var attackE in entities)
            {
                // Filter does not check dish index, target info, attack mode or facing, so every
                // attack that reaches this point must already carry them. Index 0 maps to the
                // effect key DISH_WARD_1 and index 1 to DISH_WARD_2.
                int index = attackE.battleUnitMORIHWADishIndex.Value;

                string wardPrefabPath = SkinViewEffectSO.GetStatic(attackE.battleAttackerInfo.GDUnit.PrefabGroup).GetEffectIDForSkin(
                    attackE.battleAttackerInfo.GDUnit.ViewID,
                    $"DISH_WARD_{index + 1}"
                );

                // Uses the target's live position while its entity still exists, and otherwise the
                // last position recorded in the target info.
                System.Numerics.Vector2 spawnPos = _battleContext
                    .GetEntityWithId(attackE.battleTargetInfo.Eid)?.position.Value ?? attackE.battleTargetInfo.LastPosition;
                
                var ward = _battleContext.CreateEntity();
                ward.AddBattleWard(attackE.battleAttackerInfo.GDUnit.id_s);
                ward.AddBattleAsset(wardPrefabPath, AssetType.Effect, "", "effects");
                ward.AddPosition(spawnPos);
                ward.AddBattleUnitMORIHWATimerWardBounce(WARD_BOUNCE_FRAME / 30f);
                ward.AddBattleUnitMORIHWADishIndex(index);

                if (attackE.battleAttackMode.Value == AttackMode.Normal)
                {
                    ward.AddSpeed(attackE.battleFaceDir.Value == DirX.Right ? WARD_BOUNCE_SPEED_NORMAL : -WARD_BOUNCE_SPEED_NORMAL);
                }
                else
                {
                    // Skill mode flips the sign: an attacker facing right gives the ward a speed
                    // of -0.5 instead of +2.
                    ward.AddSpeed(attackE.battleFaceDir.Value == DirX.Right ? -WARD_BOUNCE_SPEED_SKILL : WARD_BOUNCE_SPEED_SKILL);
                }

                // Vertical speed is drawn from the battle's named random stream, between -0.5 and
                // 0.5.
                ward.ReplaceYAxisSpeed(Contexts.Meta.RandomService.Float(_battleContext.battleName.Value, -0.5f, 0.5f));

                // The ward gets a copy of the attacker's final stats, rates, team and art info,
                // positioned at the spawn point, with facing fixed to Right.
                ward.AddBattleAttackerInfo(
                    attackE.battleAttackerInfo.Eid,
                    attackE.battleAttackerInfo.WorldEid,
                    attackE.battleAttackerInfo.GDUnit,
                    attackE.battleAttackerInfo.currentActiveSkillIDs,
                    attackE.battleAttackerInfo.FinalAD,
                    attackE.battleAttackerInfo.FinalAP,
                    attackE.battleAttackerInfo.FinalHP,
                    attackE.battleAttackerInfo.FinalCriRate,
                    attackE.battleAttackerInfo.FinalCriDmg,

                    attackE.battleAttackerInfo.FinalADHit,
                    attackE.battleAttackerInfo.FinalAPHit,
                    attackE.battleAttackerInfo.FinalADPene,
                    attackE.battleAttackerInfo.FinalAPPene,
                    attackE.battleAttackerInfo.FinalADIgnoreDef,
                    attackE.battleAttackerInfo.FinalAPIgnoreDef,
                    attackE.battleAttackerInfo.FinalADAmp,
                    attackE.battleAttackerInfo.FinalAPAmp,

                    attackE.battleAttackerInfo.ADRate,
                    attackE.battleAttackerInfo.APRate,
                    attackE.battleAttackerInfo.Team,

                    attackE.battleAttackerInfo.UnitArtInfo,

                    spawnPos,

                    DirX.Right, // facedir
                    -1 // parent dope eid
                );
                
                ward.AddBattleAttackMode(attackE.battleAttackMode.Value);
            }
        }
    }
}
