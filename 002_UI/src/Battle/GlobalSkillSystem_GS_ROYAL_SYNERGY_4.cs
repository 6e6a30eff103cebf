/*
 * Applies this skill's active buff set to each in-combat unit on the triggering team whose unit
 * data region is "ROYAL".
 */
using System.Collections.Generic;
using System.Linq;

using Entitas;

using CodeStage.AntiCheat.ObscuredTypes;

using Utilities;
using Battle;

namespace Battle
{
    public class GlobalSkillSystem_GS_ROYAL_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_ROYAL_SYNERGY_4(BattleContext battleContext) : base(battleContext, "GS_ROYAL_SYNERGY_4")
        {}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var ent in entities)
            {
                var team = ent.battleGlobalSkillTriggered.Team;

                foreach (var unitE in _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value == team && unitE.battleGDUnit.GDUnit.region_s == "ROYAL" && _battleContext.LogicService.IsBtlUnitInCombat(unitE)))
                {
                    // A fresh attacker info is built for each target from the triggering team and
                    // a fixed unit entry looked up in game data. It is passed as the buff source
                    // where PassiveEffectLoseHPSystem passes a unit entity, and the last argument
                    // is null.
                    var attackerInfoComponent = new AttackerInfoComponent()
                    {
                        Team = team,
                        GDUnit = Contexts.GameData.GetUnit("SHIRLEY_CLASSIC")
                    };

                    _battleContext.LogicService.ActivateActiveSkillBuffs(_skillID, attackerInfoComponent, unitE, null);
                }
            }
        }
    }
}
