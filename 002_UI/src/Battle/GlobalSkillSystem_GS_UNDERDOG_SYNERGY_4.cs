/*
 * Pushes each in-combat unit that is not on the triggering team. Each unit is rolled against a
 * chance that starts at 100 percent and drops by that unit's push reduction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Entitas;

using CodeStage.AntiCheat.ObscuredTypes;

using Utilities;
using Battle;

namespace Battle
{
    public class GlobalSkillSystem_GS_UNDERDOG_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_UNDERDOG_SYNERGY_4(BattleContext battleContext) : base(battleContext, "GS_UNDERDOG_SYNERGY_4")
        {}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var ent in entities)
            {
                var team = ent.battleGlobalSkillTriggered.Team;

                foreach (var unitE in _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value != team && _battleContext.LogicService.IsBtlUnitInCombat(unitE)))
                {
                    var stunPct = 100f;
                    var decreasePct = _battleContext.LogicService.GetPushDecreasePct(unitE.id.Value);

                    // With no reduction the chance is 1 and the target is pushed. A reduction of
                    // 100 or more clamps the chance to 0.
                    stunPct = Math.Max(0f, stunPct - decreasePct);

                    if (Contexts.Meta.RandomService.Bool(_battleContext.battleName.Value, stunPct / 100f) == true)
                    {
                        var lerpDistance  = team == GameEnums.TeamType.User ? _gdSkill.valueA : _gdSkill.valueA;
                        var pushEntity = _battleContext.CreateEntity();
                        // The second argument is 0.1 and the third is valueA divided by that same
                        // 0.1, so a valueA of 2 gives 20.
                        pushEntity.AddBattleProxyPush(unitE.id.Value, 0.1f, lerpDistance / 0.10f);
                    }
                }
            }
        }
    }
}
