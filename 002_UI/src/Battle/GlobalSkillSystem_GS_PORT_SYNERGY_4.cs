/*
 * Rolls a stun against each in-combat unit that is not on the triggering team. The chance is
 * lowered by that unit's own stun reduction.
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
    public class GlobalSkillSystem_GS_PORT_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_PORT_SYNERGY_4(BattleContext battleContext) : base(battleContext, "GS_PORT_SYNERGY_4")
        {}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var ent in entities)
            {
                var team = ent.battleGlobalSkillTriggered.Team;

                foreach (var unitE in _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value != team && _battleContext.LogicService.IsBtlUnitInCombat(unitE)))
                {
                    var stunSec = _gdSkill.valueA;

                    // valueA is passed as the stun duration and valueB is the base chance in
                    // percent. A base of 30 with a reduction of 10 leaves 20, which is rolled as
                    // 0.2. Max keeps a reduction larger than the base from making the chance
                    // negative.
                    var stunPct = _gdSkill.valueB;
                    var decreasePct = _battleContext.LogicService.GetStunDecreasePct(unitE.id.Value);

                    stunPct = Math.Max(0f, stunPct - decreasePct);

                    if (Contexts.Meta.RandomService.Bool(_battleContext.battleName.Value, stunPct / 100f) == true)
                    {
                        _battleContext.LogicService.GenerateCCProxy(GameEnums.CCType.STUN, 100, stunSec, unitE);
                    }
                }
            }
        }
    }
}
