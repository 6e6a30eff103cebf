/*
 * Moves battle units and DOPE sub-units out of the appear state and into combat. The two execute
 * systems scan entities flagged as appearing. When each entity is ready, they write a UnitState
 * transition from Appear to Combat together with a combat sub-state transition, whose target
 * depends on unit type, battle name and team. The four reactive systems set the appear flag when a
 * UnitState transition targets Appear and clear it when one leaves Appear, split by whether the
 * entity is a battle unit or a DOPE sub-unit. Clearing the flag is what drops an entity from the
 * execute systems' groups.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace Battle
{
    /// <summary>
    /// 单位出场系统
    /// 登场动作结束后需要进行状态转移
    /// </summary>
    public class UnitStateAppearSystem : IExecuteSystem
    {
        readonly IGroup<BattleEntity> _units;
        readonly BattleContext _battleContext;
        readonly BattleManagerContext _battleManagerContext;

        public UnitStateAppearSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            // The manager context is looked up by this battle's name and is read here only for the
            // test-battle start flag.
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleUnit, BattleMatcher.BattleUnitStateAppear));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            foreach (var u in _units.GetEntities())
            {
                Process(u);
            }
        }

        /// <summary>
        /// 处理出场状态
        /// </summary>
        /// <param name="e"></param>
        void Process(BattleEntity e)
        {
            // A unit without a delay timer proceeds at once. A unit with one waits while the value
            // is above zero, and zero or less lets it through.
            if (e.hasBattleTimerUnitAppearDelay && e.battleTimerUnitAppearDelay.Value > 0)
            {
                return;
            }

            // In test builds, the battle named TestBattle holds every unit in appear until the
            // manager's test-battle-started flag is set. Other builds and battles skip this wait.
            if (Build.IsTestBuild)
            {
                if (_battleContext.battleName.Value == "TestBattle")
                {
                    if (!_battleManagerContext.btlMgrStateEntity.isBtlMgrTestBattleStarted)
                    {
                        return;
                    }
                }
            }

            // The unit-state and combat sub-state transitions are separate components, so both are
            // written. Each early return below keeps a later Replace from overwriting the
            // sub-state already chosen.
            e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Appear, GameEnums.UnitState.Combat);
            // Case order: scarecrow type wins over everything, then user-team units that are not
            // tokens in the two named battles, and everything else goes to Combat. Example: a
            // token unit on the user team in AssaultBattle falls through to Combat.
            if (e.isBattleUnitScarecrowType)
            {
                e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.Scarecrow);
                return;
            }
            if(_battleContext.battleName.Value == "IncidentEssenceBattle" || _battleContext.battleName.Value == "AssaultBattle")
            {
                if(e.battleTeam.Value == TeamType.User && !_battleContext.LogicService.IsTokenUnit(e))
                {
                    // Assault、IncidentEssence 战斗的时候，Ally 阵营中非召唤的单位进入战斗待机状态
                    e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.SlotPointMove);
                    return;
                }
            }
            e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.Combat);
        }
    }

    /// <summary>
    /// DOPE 子单位
    /// </summary>
    public class SubUnitDOPEStateAppearSystem : IExecuteSystem
    {
        readonly IGroup<BattleEntity> _units;
        readonly BattleContext _battleContext;

        public SubUnitDOPEStateAppearSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.AllOf(BattleMatcher.BattleSubUnitDOPE, BattleMatcher.BattleUnitStateAppear));
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
            {
                return;
            }

            foreach (var u in _units.GetEntities())
            {
                Process(u);
            }
        }

        /// <summary>
        /// 处理出场状态
        /// </summary>
        /// <param name="e"></param>
        void Process(BattleEntity e)
        {
            // Sub-units have no delay timer or test wait and no team or token check. In the two
            // named battles every sub-unit goes to SlotPointMove; in all others it goes to Combat.
            e.ReplaceBattleUnitStateTransition(GameEnums.UnitState.Appear, GameEnums.UnitState.Combat);
            if(_battleContext.battleName.Value == "IncidentEssenceBattle" || _battleContext.battleName.Value == "AssaultBattle")
            {
                // Assault、IncidentEssence 战斗的时候，子单位进入战斗待机状态
                e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.SlotPointMove);
                return;
            }
            e.ReplaceBattleUnitCombatStateTransition(GameEnums.UnitCombatState.None, GameEnums.UnitCombatState.Combat);
        }
    }

    /// <summary>
    /// 出场状态进入监听
    /// </summary>
    public class UnitStateAppearTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        BattleManagerContext _battleManagerContext;

        public UnitStateAppearTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Collects on the shared UnitState transition component. A single pair such as
            // (Appear, Combat) reaches both this system, which filters it out, and the on-exit
            // system, which acts on it.
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Only battle units are handled here. DOPE sub-units are matched by the separate pair
            // of systems below.
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Appear && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateAppear = true;
            }
        }

        void HandleYUSNA(BattleEntity unitE)
        {

        }
    }

    /// <summary>
    /// 出场状态退出监听
    /// </summary>
    public class UnitStateAppearTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public UnitStateAppearTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Clearing the flag on any transition away from Appear removes the unit from
            // UnitStateAppearSystem's group, which stops further Appear-to-Combat requests for it.
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Appear && entity.isBattleUnit;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateAppear = false;
            }
        }
    }

    /// <summary>
    /// DOPE 子单位 出场状态进入监听
    /// </summary>
    public class SubUnitDOPEStateAppearTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        BattleManagerContext _battleManagerContext;

        public SubUnitDOPEStateAppearTransitionOnEnterSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleManagerContext = Contexts.BattleManager(battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Same test as the unit on-enter system, but keyed on the DOPE sub-unit flag instead
            // of the battle unit flag.
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitTo == GameEnums.UnitState.Appear && entity.isBattleSubUnitDOPE;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateAppear = true;
            }
        }
    }

    /// <summary>
    /// DOPE 子单位 出场状态退出监听
    /// </summary>
    public class SubUnitDOPEStateAppearTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public SubUnitDOPEStateAppearTransitionOnExitSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }
        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            // Mirrors the unit on-exit filter for DOPE sub-units, taking them out of
            // SubUnitDOPEStateAppearSystem's group.
            return entity.hasBattleUnitStateTransition && entity.battleUnitStateTransition.TransitFrom == GameEnums.UnitState.Appear && entity.isBattleSubUnitDOPE;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var u in entities)
            {
                u.isBattleUnitStateAppear = false;
            }
        }
    }
}
