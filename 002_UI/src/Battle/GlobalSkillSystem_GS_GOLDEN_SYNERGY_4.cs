/*
 * Deals a one-off hit, sized from the target's HP, to each in-combat unit that is not on the team
 * that triggered the global skill, and marks each hit visually.
 */
using System.Collections.Generic;
using System.Linq;

using Entitas;

using CodeStage.AntiCheat.ObscuredTypes;

using Utilities;
using Battle;

namespace Battle
{
    public class GlobalSkillSystem_GS_GOLDEN_SYNERGY_4 : GlobalSkillSystemBase
    {
        public GlobalSkillSystem_GS_GOLDEN_SYNERGY_4(BattleContext battleContext) : base(battleContext, "GS_GOLDEN_SYNERGY_4")
        {}

        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (var ent in entities)
            {
                var team = ent.battleGlobalSkillTriggered.Team;

                foreach (var unitE in _units.AsEnumerable().Where(unitE => unitE.battleTeam.Value != team && _battleContext.LogicService.IsBtlUnitInCombat(unitE)))
                {
                    // Damage is valueA percent of the target's final HP stat, so 5000 HP with a
                    // valueA of 10 gives 500. It goes through a proxy damage entity made by the
                    // logic service, not a direct HP change.
                    var damagePct = _gdSkill.valueA;
                    var damageValue = unitE.battleFinalStatHP.Value.FloatMulti(damagePct / 100f);

                    _battleContext.LogicService.CreateBattleProxyDamage(damageValue, 0L, _skillID, GameEnums.TeamType.User, unitE.id.Value, false, -1, false);

                    unitE.ReplaceBattleEventGlow(Battle.Event.GlowColor.COLOR_NONE, false);
                    // The hit effect name depends on whether the target currently has a shield.
                    unitE.ReplaceBattleEventUnitHitEffect(false, UnitHitEffectType.EFFECT, _battleContext.LogicService.HasShield(unitE) ? "shield_damage_blue_001" : "damage_001");
                }
            }
        }
    }
}
