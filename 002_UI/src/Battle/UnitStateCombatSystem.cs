/*
 * Ends the combat state of battle units and DOPE sub-units by writing a UnitState transition out
 * of Combat. The base class holds the shared contexts, a reusable buffer and a group that each
 * derived constructor fills in. It also has helpers that clear combat sub-states before writing
 * the new pair. UnitStateCombatSystem decides for each unit from its HP, its retreat flag and the
 * battle manager's outcome flags. SubUnitDOPEStateCombatSystem copies whichever transition out of
 * Combat its parent unit currently carries.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle
{
    public class UnitStateCombatSystemBase : IExecuteSystem
    {
        protected readonly List<BattleEntity> _buffer = new List<BattleEntity>();

        protected readonly BattleContext _battleContext;
        protected readonly BattleManagerContext _battleManagerContext;
        /// <summary>
        /// Assigned by each derived constructor; the base constructor leaves it unset.
        /// </summary>
        protected IGroup<BattleEntity> _units;

        public UnitStateCombatSystemBase(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        }

        void Process(BattleEntity e)
        {

            if (e.battleCurHP.Value == 0)
            {
                TransitToDeadState(e);
                return;
            }

            if (e.isBattleUnitRetreat)
            {
                TransitToRetreatState(e);
                return;
            }

            var battleManagerE = _battleManagerContext.btlMgrStateEntity;
            if (battleManagerE.isBtlMgrStateVictory || battleManagerE.isBtlMgrStateDefeat || battleManagerE.isBtlMgrStateRestart)
            {
                TransitToVictoryState(e);
            }
        }

        protected void TransitToDeadState(BattleEntity e)
        {
            RemoveSubStates(e);
            e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Combat, GameEnums.UnitState.Dead);
        }

        protected void TransitToVictoryState(BattleEntity e)
        {
            RemoveSubStates(e);
            e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Combat, GameEnums.UnitState.Victory);
        }

        protected void TransitToRetreatState(BattleEntity e)
        {
            RemoveSubStates(e);
            e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Combat, GameEnums.UnitState.Retreat);
        }

        /// <summary>
        /// Clears the move and attack flags and drops any pending combat sub-state transition. The
        /// reactive systems that test for that component in Filter then skip the unit, so no
        /// sub-state change fires after it leaves Combat.
        /// </summary>
        void RemoveSubStates(BattleEntity e)
        {
            e.isBattleUnitCombatStateMove = false;
            e.isBattleUnitCombatStateAttack = false;
            if (e.hasBattleUnitCombatStateTransition)
            {
                e.RemoveBattleUnitCombatStateTransition();
            }
        }

        /// <summary>
        /// Does nothing in the base class; each derived system overrides it to walk its own group.
        /// </summary>
        public virtual void Execute()
        {

        }
    }

    /// <summary>
    /// 战斗中的流程状态控制
    /// </summary>
    public class UnitStateCombatSystem : UnitStateCombatSystemBase
    {
        public UnitStateCombatSystem(BattleContext battleContext) : base(battleContext)
        {
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateCombat));
        }

        public override void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            foreach (var u in _units.GetEntities(_buffer))
            {
                Process(u);
            }
        }

        void Process(BattleEntity e)
        {
            // Portals in the combat state are never moved out of it by this system.
            if (e.isBattlePortal)
            {
                return;
            }
            // Checks run in priority order: zero HP leads to Dead before the retreat flag is read,
            // and both come before the battle outcome. Example: a retreating unit at 0 HP goes to
            // Dead.
            if (e.battleCurHP.Value == 0)
            {
                TransitToDeadState(e);
                return;
            }

            if (e.isBattleUnitRetreat)
            {
                TransitToRetreatState(e);
                return;
            }

            var battleManagerE = _battleManagerContext.btlMgrStateEntity;
            // Victory, defeat and restart of the battle all send the unit to the Victory state.
            if (battleManagerE.isBtlMgrStateVictory || battleManagerE.isBtlMgrStateDefeat || battleManagerE.isBtlMgrStateRestart)
            {
                TransitToVictoryState(e);
            }
        }
    }

    /// <summary>
    /// 子 DOPE 单位继承父单位的状态
    /// </summary>
    public class SubUnitDOPEStateCombatSystem : UnitStateCombatSystemBase
    {
        public SubUnitDOPEStateCombatSystem(BattleContext battleContext) : base(battleContext)
        {
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleSubUnitDOPE, BattleMatcher.BattleUnitStateCombat));
        }

        public override void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            foreach (var u in _units.GetEntities(_buffer))
            {
                Process(u);
            }
        }

        void Process(BattleEntity e)
        {
            // The parent is found by its stored entity id, and a missing parent leaves the
            // sub-unit unchanged.
            var parentUnitE = _battleContext.GetEntityWithId(e.battleParentUnitDOPEEid.Value);
            if (parentUnitE is null)
            {
                return;
            }

            // The parent's transition is visible only while its component is present, so the
            // sub-unit follows it only while that lasts. Only Dead, Victory and Retreat targets
            // are copied; None, Appear and Combat leave the sub-unit in Combat.
            if (parentUnitE.hasBattleUnitStateTransition && parentUnitE.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Combat)
            {
                switch (parentUnitE.battleUnitStateTransition.TransitTo)
                {
                    case GameEnums.UnitState.None:
                    case GameEnums.UnitState.Appear:
                        break;
                    case GameEnums.UnitState.Combat:
                        break;
                    case GameEnums.UnitState.Dead:
                        TransitToDeadState(e);
                        break;
                    case GameEnums.UnitState.Victory:
                        TransitToVictoryState(e);
                        break;
                    case GameEnums.UnitState.Retreat:
                        TransitToRetreatState(e);
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
