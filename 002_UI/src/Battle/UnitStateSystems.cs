/*
 * Assembles the unit state machine for one battle as an ordered Entitas feature, and the
 * registration order is the execution order. Per-state behaviour systems come first, then
 * per-character attack systems, then generic combat-state systems. The reactive transition enter
 * and exit systems follow, and the transition cleanup systems come last. Most regular-unit systems
 * sit next to a DOPE sub-unit counterpart. Two choices depend on the battle name: the
 * defense-position move system is added for two battles only, and the dead-transition enter system
 * varies by battle.
 */
namespace Battle
{
    using System.Runtime.CompilerServices;
    using Battle.Hannah;
    using UnityEngine;

    public class UnitStateSystems : Feature
    {
        public UnitStateSystems(BattleContext battleContext)
        {
            // Each regular-unit system is followed by its DOPE sub-unit counterpart, so sub-units
            // are handled at the same point of the frame.
            Add(new UnitStateInitSystem(battleContext));
            Add(new SubUnitDOPEStateInitSystem(battleContext));
            Add(new UnitStateAppearSystem(battleContext));
            Add(new SubUnitDOPEStateAppearSystem(battleContext));
            
            // Slot-point movement is added ahead of the combat state systems and runs before them
            // each frame.
            Add(new UnitCombatStateSlotPointMoveSystem(battleContext));
            Add(new SubUnitDOPECombatStateSlotPointMoveSystem(battleContext));
            Add(new UnitStateCombatSystem(battleContext));
            Add(new PortalStateCombatSystem(battleContext));
            Add(new SubUnitDOPEStateCombatSystem(battleContext));

            Add(new UnitCombatStateMoveSystem(battleContext));
            Add(new SubUnitDOPECombatStateMoveSystem(battleContext));
            // These are exact string comparisons on the battle name. Only IncidentEssenceBattle
            // and AssaultBattle get the extra movement system, placed right after the generic move
            // systems.
            if (battleContext.battleName.Value == "IncidentEssenceBattle" || battleContext.battleName.Value == "AssaultBattle")
            {
                Add(new UnitCombatStateMoveForDefensePositionBattleSystem(battleContext));
            }
            // Character-specific attack systems run before the generic
            // UnitCombatStateAttackSystem. The YUSNAG one shows the pattern: it picks its units by
            // logic group before processing them. NKAHO adds three plant systems, HANNAH a chain
            // attack system, and CARMELITA a move system instead.
            Add(new HELENACombatStateAttackSystem(battleContext));
            Add(new ORGELCombatStateAttackSystem(battleContext));
            Add(new SALVADORCombatStateAttackSystem(battleContext));
            Add(new D9CombatStateAttackSystem(battleContext));
            Add(new ERIKACombatStateAttackSystem(battleContext));
            Add(new CARMELITACombatStateMoveSystem(battleContext));
            Add(new SMIRECombatStateAttackSystem(battleContext));
            Add(new CLINGCombatStateAttackSystem(battleContext));
            Add(new NKAHOCombatStateAttackSystem(battleContext));
            Add(new NKAHOPlantGrabStateAttackSystem(battleContext));
            Add(new NKAHOPlantFireStateAttackSystem(battleContext));            
            Add(new NKAHOPlantSporeStateAttackSystem(battleContext));
            Add(new CARTERCombatStateAttackSystem(battleContext));
            Add(new KING_LANGCombatStateAttackSystem(battleContext));
            Add(new MORIHWACombatStateAttackSystem(battleContext));
            Add(new SHI_YANCombatStateAttackSystem(battleContext));
            Add(new OJCombatStateAttackSystem(battleContext));
            Add(new INGELSCombatStateAttackSystem(battleContext));
            Add(new DOPECombatStateAttackSystem(battleContext));
            Add(new SubUnitDOPECombatStateAttackSystem(battleContext));
            Add(new YUSNAGCombatStateAttackSystem(battleContext));
            Add(new HILLCombatStateAttackSystem(battleContext));
            Add(new URYUCombatStateAttackSystem(battleContext));
            Add(new MARINOCombatStateAttackSystem(battleContext));
            Add(new KATECombatStateAttackSystem(battleContext));
            Add(new CARAWAYCombatStateAttackSystem(battleContext));
            Add(new HANNAHCombatStateAttackSystem(battleContext));
            Add(new HANNAHChainAttackSystem(battleContext));
            Add(new TUBA_MOBCombatStateAttackSystem(battleContext));
            Add(new DELIVERY_MOBCombatStateAttackSystem(battleContext));
            
            // Generic attack, disabled and scarecrow combat-state systems follow every
            // character-specific system.
            Add(new UnitCombatStateAttackSystem(battleContext));
            Add(new UnitCombatStateDisabledSystem(battleContext));
            Add(new UnitCombatStateScarecrowSystem(battleContext));
            
            Add(new UnitStateVictorySystem(battleContext));
            Add(new SubUnitDOPEStateVictorySystem(battleContext));
            Add(new UnitStateDeadSystem(battleContext));
            Add(new SubUnitDOPEStateDeadSystem(battleContext));
            
            // Retreat behaviour systems close the per-state block. Everything after this point is
            // transition handling.
            Add(new UnitStateRetreatSystem(battleContext));
            Add(new SubUnitDOPEStateRetreatSystem(battleContext));
            // All enter and exit systems key on the same transition component. For a change from A
            // to B, whichever state's system is registered earlier runs first. Combat to Victory
            // runs the combat exit before the victory enter, but Victory to Dead runs the victory
            // exit before the dead enter.
            Add(new UnitStateInitTransitionOnEnterSystem(battleContext));
            Add(new UnitStateInitTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateInitTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateInitTransitionOnExitSystem(battleContext));
            
            Add(new UnitStateAppearTransitionOnEnterSystem(battleContext));
            Add(new UnitStateAppearTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateAppearTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateAppearTransitionOnExitSystem(battleContext));

            Add(new UnitStateCombatTransitionOnEnterSystem(battleContext));
            // NKAHO's combat enter system runs right after the generic one and before the combat
            // exit.
            Add(new NKAHOUnitStateCombatTransitionOnEnterSystem(battleContext));
            Add(new UnitStateCombatTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateCombatTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateCombatTransitionOnExitSystem(battleContext));
            Add(new UnitCombatStateMoveTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateMoveTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPECombatStateMoveTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPECombatStateMoveTransitionOnExitSystem(battleContext));
            Add(new UnitCombatStateSlotPointMoveTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateSlotPointMoveTransitionOnExitSystem(battleContext));

            Add(new UnitCombatStateJumpTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateJumpTransitionOnExitSystem(battleContext));
            // CARMELITA gets only an enter system for its move state; no matching exit system is
            // registered.
            Add(new CARMELITACombatStateMoveTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateAttackTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateAttackTransitionOnExitSystem(battleContext));
            Add(new UnitCombatStateDisabledTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateDisabledTransitionOnExitSystem(battleContext));
            Add(new UnitCombatStateScarecrowTransitionOnEnterSystem(battleContext));
            Add(new UnitCombatStateScarecrowTransitionOnExitSystem(battleContext));
            
            // This victory pair accepts only entities marked isBattleUnit, and the next pair only
            // DOPE sub-units, so each unit type is handled once.
            Add(new UnitStateVictoryTransitionOnEnterSystem(battleContext));
            Add(new UnitStateVictoryTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateVictoryTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateVictoryTransitionOnExitSystem(battleContext));
            
            // MainBattle and IdleBattle both use the main-battle dead-transition enter system, the
            // essence incident its own. Every other battle name uses the generic one.
            if (battleContext.battleName.Value == "MainBattle")
            {
                Add(new MainBattleUnitStateDeadTransitionOnEnterSystem(battleContext));
            }
            else if (battleContext.battleName.Value == "IdleBattle")
            {
                Add(new MainBattleUnitStateDeadTransitionOnEnterSystem(battleContext));
            }
            else if (battleContext.battleName.Value == "IncidentEssenceBattle")
            {
                Add(new IncidentEssenceBattleUnitStateDeadTransitionOnEnterSystem(battleContext));
            }
            else
            {
                Add(new UnitStateDeadTransitionOnEnterSystem(battleContext));
            }
            // The dead exit system is the same in every battle; only the enter system varies.
            Add(new UnitStateDeadTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateDeadTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateDeadTransitionOnExitSystem(battleContext));

            Add(new UnitStateRetreatTransitionOnEnterSystem(battleContext));
            Add(new SubUnitDOPEStateRetreatTransitionOnEnterSystem(battleContext));
            Add(new UnitStateRetreatTransitionOnExitSystem(battleContext));
            Add(new SubUnitDOPEStateRetreatTransitionOnExitSystem(battleContext));

            // Cleanup systems come last, so every enter and exit system has processed this frame's
            // transitions before cleanup runs.
            Add(new UnitStateTransitionCleanupSystem(battleContext));
            Add(new SubUnitDOPEStateTransitionCleanupSystem(battleContext));
            Add(new UnitCombatStateTransitionCleanupSystem(battleContext));
            Add(new SubUnitDOPECombatStateTransitionCleanupSystem(battleContext));
        }
    }
}
