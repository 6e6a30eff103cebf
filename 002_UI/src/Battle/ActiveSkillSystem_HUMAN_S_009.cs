using System.Collections.Generic;
using Views;
using Views.ActiveSkill;
using GameEnums;
using DG.Tweening;
using FENVOLIA.Helper;
using Battle.View;
using GameData.JsonObject;
using GameData;


namespace Battle
{
    /// <summary>
    /// Melee skill where the caster becomes untargetable for NONTARGET_TIME while the hit lands
    /// after HIT_DELAY.
    /// </summary>
    public class ActiveSkillSystem_HUMAN_S_009 : ActiveSkillSystemBase
    {
        // variable.
        // 1. valueA_s : 數值A sroc (int), 普通攻擊 X% 傷害


        private const float NONTARGET_TIME = 1f;
        /// <summary>
        /// The hit comes 0.167 s in, well inside the 1 s untargetable window.
        /// </summary>
        private const float HIT_DELAY      = 0.166666667f;

        public ActiveSkillSystem_HUMAN_S_009(BattleContext battleContext) : base(battleContext, "HUMAN_S_009_SKILL")
        {
        }

        /// <summary>
        /// Each destroyed skill entity with a valid owner gets an untargetable window and a melee
        /// attack.
        /// </summary>
        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var battleSkillEntity in entities)
            {
                if (!battleSkillEntity.isBattleDestroyed)
                    continue;

                var ownUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleActiveSkillTriggered.OwnerEID);
                // Only the owner is checked here. The target's combat state is not checked before
                // the attack is built.
                if (!IsOwnerValid(ownUnitEntity))
                    continue;

                // 查找目標
                var tgtUnitEntity = _battleContext.GetEntityWithId(battleSkillEntity.battleTargetInfo.Eid);

                var skillID = battleSkillEntity.battleActiveSkillTriggered.SkillID;
                var jsonActiveSkill = _gdSkillDic[skillID];

                // 屬性設定
                _battleContext.LogicService.AddBtlUnitSubStatusNontargetableToOpponent(ownUnitEntity, NONTARGET_TIME);

                // 建立攻擊群組
                var atkGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(ownUnitEntity.id.Value, AttackSuspendFlag.NONE);

                // 建立攻擊
                var attackEntity = _battleContext.LogicService.CreateMeleeAttackEntity(ownUnitEntity, tgtUnitEntity, atkGroupEntity.id.Value, HIT_DELAY, AttackMode.NORMAL, 1, true);

                // Converts the integer percentage to a multiplier, so 180 becomes 1.8.
                var atk = (float)jsonActiveSkill.valueA_s / 100;
                attackEntity.AddBattleActiveSkillBonus(atk);

                // 特效/音效 View
                var specificHitEffect = SkinViewEffectSO.GetStatic(ownUnitEntity.battleGDUnit.GDUnit.PrefabGroup).GetEffectIDForSkin(ownUnitEntity.battleGDUnit.GDUnit.ViewID, "HIT_EFF");
                // The same skin hit effect is used for both hit lists.
                attackEntity.ReplaceBattleAttackUnitHitEffect(new List<string> {specificHitEffect}, new List<string> {specificHitEffect});
                // 核心攻擊初步判定命中才播發附加效果特效+判定
                attackEntity.isBattleMainAttack = true;

                // The attached status depends on the main attack hitting.
                _battleContext.LogicService.AddAttackAction(attackEntity, jsonActiveSkill.attackActionA_s);
            }
        }
    }
}
