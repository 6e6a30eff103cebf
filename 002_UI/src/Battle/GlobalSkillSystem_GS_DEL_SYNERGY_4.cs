/*
 * When a global skill trigger fires, this queues an immediate cooldown reset for each in-combat
 * unit on the triggering team whose unit data region is "DEL". Each reset is a new entity that
 * carries a reset request and a zero timer. The units are not changed directly here.
 */
using System.Collections.Generic;
using System.Linq;

using Entitas;

using CodeStage.AntiCheat.ObscuredTypes;

using Utilities;
using Battle;

namespace Battle
{
    public class GlobalSkillSystem_GS_DEL_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_DEL_SYNERGY_4(BattleContext battleContext) : base(battleContext, "GS_DEL_SYNERGY_4")
        {}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var ent in entities)
            {
                var team = ent.battleGlobalSkillTriggered.Team;

                foreach (var unitE in _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value == team && unitE.battleGDUnit.GDUnit.region_s == "DEL" && _battleContext.LogicService.IsBtlUnitInCombat(unitE)))
                {
                    var resetE = _battleContext.CreateEntity();
                    resetE.AddBattleUnitCooltimeReset(unitE.id.Value, 0f, false, true);
                    resetE.AddTimer(0f);
                }
            }
        }
    }
}
