/*
 * Runs the shared combat attack logic only for units whose game data places them in the YUSNAG
 * logic group, and defines their normal attack. That attack is a single melee hit on a fresh
 * attack group, played with the normal animation command, marked cancellable and main, and
 * followed by hit-search AI.
 */
namespace Battle
{
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class YUSNAGCombatStateAttackSystem : UnitCombatStateAttackSystemBase
    {
        public YUSNAGCombatStateAttackSystem(BattleContext battleContext) : base(battleContext)
        {
        }

        public override void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }
            
            foreach (var unitE in _units.GetEntities())
            {
                // The logic group is read from the unit's game data, so only YUSNAG units go
                // through Process; all other units are skipped.
                if (unitE.battleGDUnit.GDUnit.LogicGroup == GameEnums.UnitLogicGroup.YUSNAG)
                {
                    Process(unitE);
                }
            }
        }
        
        protected override void ProcessNormalAttack(BattleEntity unitE, BattleEntity targetE)
        {
            // A new attack group is created per attack, tied to the attacker's id and carrying the
            // Blink_OnLastHit suspend flag. The melee attack joins it by group id and uses the
            // unit's pre-attack delay property.
            var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(unitE.id.Value, AttackSuspendFlag.Blink_OnLastHit);
            var attackE = _battleContext.LogicService.CreateMeleeAttackEntity(unitE, targetE, attackGroupE.id.Value, unitE.battleUnitPropertyPreAtkDelay.Value, GameEnums.AttackMode.Normal, 1, true);
            
            unitE.ReplaceBattleEventUnitAnimCommand(GameEnums.UnitAnimCommand.Play_Normal);
            
            // Both flags are set on the attack entity after creation, before hit-search AI runs
            // for the unit.
            attackE.isBattleAttackCancellable = true;
            attackE.isBattleMainAttack = true;
            
            ProcessHitSearchAI(unitE);
        }
    }
}
