using System.Collections.Generic;
using Debug = FENVOLIA.Debug;
using Entitas;

using GameEnums;
using GameData.JsonObject;
using static GameDefineConstants;
using FENVOLIA.Extensions;
using TimeEvent = Views.SpineInfo.EventT;
using CodeStage.AntiCheat.ObscuredTypes;
using static FENVOLIA.Helper.Extensions;
using UnityEngine;
using Views;

namespace Battle
{
    /// <summary>
    /// Helena's skill. Nine sequential hits on the skill's stored target, spaced by the
    /// "atk_interval" Spine event.
    /// </summary>
    public class ActiveSkillSystem_HELENA : ActiveSkillSystemBase
    {
        const float HEAL_PART_START_TIME = 2.4333334f;

        public ActiveSkillSystem_HELENA(BattleContext battleContext)
            : base(battleContext, "HELENA_SKILL")
		{
		}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var skillE in entities)
            {
                if(skillE.isBattleDestroyed)
                {
                    var skillOwnerE = _battleContext.GetEntityWithId(skillE.battleActiveSkillTriggered.OwnerEID);
                    if (IsOwnerValid(skillOwnerE) == true)
                    {
                        var skillID = skillE.battleActiveSkillTriggered.SkillID;
                        var skillData = _gdSkillDic[skillID];

                        // Uses the target recorded on the skill entity, not a fresh search, and
                        // does nothing if that target has left combat.
                        var targetE = _battleContext.GetEntityWithId(skillE.battleTargetInfo.Eid);
                        if (_battleContext.LogicService.IsBtlUnitInCombat(targetE))
                        {
                            var groupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value,AttackSuspendFlag.AfterSuspended);

                            var mainPowerPert = skillData.valueA_s;
                            mainPowerPert = (ObscuredFloat)((float)mainPowerPert / 100f);

                            for (int i = 0; i < 9; ++i)
                            {
                                var atkInterval = skillOwnerE.battleUnitPropertySpineInfo.Value.TryGet(TimeEvent.Int, "atk_interval").EventTime;

                                // Hit i fires at i × atk_interval. The literal 9 must match the
                                // loop bound and the i == 8 check below.
                                var attackE = _battleContext.LogicService.CreateAttackEntity_HELENA(skillOwnerE, targetE, groupE.id.Value, atkInterval * i, AttackMode.Hard, 9, i);
                                attackE.AddBattleActiveSkillBonus(mainPowerPert);
                                if (i == 0)
                                    attackE.isBattleMainAttack = true;

                                // The attack action is attached only to the ninth, final hit.
                                if (i == 8)
                                    _battleContext.LogicService.AddAttackAction(attackE, skillData.attackActionA_s);
                            }
                        }
                    }
                }
            }
        }
    }
}
