using System.Collections.Generic;
using System.Numerics;
using FFEntitasBase._FFCore;
using GameData;
using GameData.JsonObject;
using GameEnums;
using Views.ActiveSkill;

namespace Battle
{
    /// <summary>
    /// Active skill with three variants chosen by the stored selected-skill index: a ground shot, a
    /// sonic wave, or a 20-hit barrage.
    /// </summary>
    public class ActiveSkillSystem_DOPE : ActiveSkillSystemBase
    {
        private const int TOTAL_ATK_CNT = 20;
        private const float SKILL_1_PRE_DELAY = 0.5f;
        private const float SKILL_2_PRE_DELAY = 0.6666667f;
        private const int SKILL_3_TRIGGER_FRAME = 70;
        /// <summary>
        /// These are animation frames at 30 fps. The array length must equal TOTAL_ATK_CNT, because
        /// the loop indexes it up to that count.
        /// </summary>
        private readonly int[] SKILL_3_ATK_FRAMES = new int[]
        {
            115, 119, 122, 124, 126, 128, 130, 132, 134, 136, 138, 140, 142, 144, 146, 148, 151, 154, 158, 163
        };

        public ActiveSkillSystem_DOPE(BattleContext battleContext) : base(battleContext, "DOPE_SKILL")
        {
        }
        
        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);
            foreach(var ownerE in entities)
            {
                if (!ownerE.isBattleDestroyed) continue;
                var skillOwnerE = _battleContext.GetEntityWithId(ownerE.battleActiveSkillTriggered.OwnerEID);
                if (!IsOwnerValid(skillOwnerE)) continue;

                string skillID = ownerE.battleActiveSkillTriggered.SkillID;
                UnitActiveSkill skillData = _gdSkillDic[skillID];

                int skillTypeIndex = skillOwnerE.battleUnitDOPESelectedSkillIndex.Value;
                // The selection is consumed here, so every cast needs a fresh index set before it
                // triggers.
                skillOwnerE.RemoveBattleUnitDOPESelectedSkillIndex();

                // Index 1 is the ground shot and index 2 is the sonic wave. Any other value takes
                // the barrage branch.
                if (skillTypeIndex is 1 or 2) // 發地面彈或聲波
                {
                    var dmgBase = skillTypeIndex == 1 ? skillData.valueA_s : skillData.valueB_s;
                    Vector2 targetPos = skillOwnerE.position.Value;

                    var enemyAttackGroupE =
                        _battleContext.LogicService.CreateAttackGroupEntity(
                            skillOwnerE.id.Value, AttackSuspendFlag.None);

                    var arealE = _battleContext.LogicService.CreateArealEffectByPos(skillOwnerE, enemyAttackGroupE.id.Value, targetPos, EffectTarget.ENEMY,
                        dmgBase, skillTypeIndex == 1 ? SKILL_1_PRE_DELAY : SKILL_2_PRE_DELAY, AttackMode.Order);
                    _battleContext.LogicService.AddAttackAction(arealE, skillTypeIndex == 1 ? skillData.attackActionA_s : skillData.attackActionB_s);
                }
                else
                {
                    var targetUnitE = _battleContext.GetEntityWithId(ownerE.battleTargetInfo.Eid);
                    // The barrage needs a live target. If there is none, the trigger is dropped
                    // entirely, including the finishing hit below.
                    if (!_battleContext.LogicService.IsBtlUnitInCombat(targetUnitE)) continue;
                    var type3DmgBonus = skillData.valueC_s;
                    type3DmgBonus /= 100f;
                    var type3DmgBase = skillData.valueD_s;
                    var type3FirstAtkPushBreakMoveTime = skillData.valueE_s;

                    var playerAttackGroupE =
                        _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.All);

                    for (int i = 0; i < TOTAL_ATK_CNT; i++)
                    {
                        var splashEntity = 
                            _battleContext.LogicService.CreateSplashAttackEntityByTarget(
                                skillOwnerE, targetUnitE,
                                playerAttackGroupE.id.Value, type3DmgBase, 
                                (SKILL_3_ATK_FRAMES[i] - SKILL_3_TRIGGER_FRAME) / 30f, 
                                AttackMode.Order, false, TOTAL_ATK_CNT);
                        splashEntity.AddBattleActiveSkillBonus(type3DmgBonus);
                        // Every barrage hit pushes, not only the first, using valueE_s as the move
                        // time.
                        splashEntity.AddBattleAttackPushUnit(100f, 
                            type3FirstAtkPushBreakMoveTime,
                            UnitPushType.MoveUnit);
                        if (i == TOTAL_ATK_CNT - 1) // 最後一擊加動作
                        {
                            _battleContext.LogicService.AddAttackAction(splashEntity, skillData.attackActionC_s);
                        }
                    }
                }

                // This runs after every variant. If the triggered target is still in combat, an
                // immediate extra splash is added using valueF_s and valueG_s.
                var remainingAtkUnitE = _battleContext.GetEntityWithId(ownerE.battleTargetInfo.Eid);
                if(_battleContext.LogicService.IsBtlUnitInCombat(remainingAtkUnitE)) // 衰小倒楣，補刀！
                {
                    var remainingAtkBonus = skillData.valueF_s;
                    remainingAtkBonus /= 100f;
                    var remainingAtkRange = skillData.valueG_s;

                    var remainingAtkGroupE =
                        _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, AttackSuspendFlag.All);
                    var remainingAtkE = _battleContext.LogicService.CreateSplashAttackEntityByTarget(skillOwnerE, remainingAtkUnitE, 
                        remainingAtkGroupE.id.Value, remainingAtkRange, 
                        0, AttackMode.Order);
                    remainingAtkE.AddBattleActiveSkillBonus(remainingAtkBonus);
                }

            }
        }
    }
}
