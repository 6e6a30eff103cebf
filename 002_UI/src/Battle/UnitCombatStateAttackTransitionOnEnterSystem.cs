using GameEnums;
using System.Collections.Generic;
using System.Linq;
using Entitas;

namespace Battle
{
    /// <summary>
    /// [2019-08-21]
    /// 체력이 5초마다 10퍼씩 닳고 neverDie 스킬 사용시 연산으로 인해 유닛 이동모션이 떨림.
    /// BattleChangeHealthActionAct에서 ChangeBattleUnitCombatState 메서드를 호출하고있는데
    /// 유닛의 이동 관련 처리를 이 클래스에서 처리해주기 때문에 Disable 및 Alive, Dead 상태로 전환했을때 처리해줘야한다고 판단.
    /// neverDie 스킬 사용시 UnitCombatStateTransitDisabledActSystem.cs에서 처리되어 이동모션이 멈추는 것이고 그 후 다시 Move state가 되어 이동 모션이 재개되는 것.
    /// </summary>
    public class UnitCombatStateAttackTransitionOnEnterSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public UnitCombatStateAttackTransitionOnEnterSystem(BattleContext battleContext)
            : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleUnitCombatStateTransition);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return
                entity.hasBattleUnitCombatStateTransition
                && entity.battleUnitCombatStateTransition.TransitTo == GameEnums.UnitCombatState.ATTACK;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            // Stopping before setting the attack flag keeps move motion from carrying into the
            // attack state.
            foreach (var unitE in entities)
            {
                _battleContext.LogicService.StopUnit(unitE);
                unitE.isBattleUnitCombatStateAttack = true;

                // 관련있는 유닛 갱신.
                if (unitE.hasBattleUnitInitialMoveSpeedBoost)
                {
                    // 초기 이동속도 100%로 변경
                    var group = _battleContext.GetGroup(BattleMatcher.BattleUnit)
                        .AsEnumerable().Where(otherE => otherE.hasBattleUnitInitialMoveSpeedBoost);

                    foreach (var utilE in group)
                    {
                        utilE.ReplaceBattleUnitInitialMoveSpeedBoost(1);
                        if (utilE.hasBattleSubUnitDOPEEid)
                        {
                            // This assumes the DOPE id resolves to a live entity.
                            var dopeE = _battleContext.GetEntityWithId(utilE.battleSubUnitDOPEEid.Value);
                            if (dopeE.hasBattleUnitInitialMoveSpeedBoost)
                            {
                                dopeE.ReplaceBattleUnitInitialMoveSpeedBoost(1);
                            }
                        }
                    }
                }
            }
        }
    }
}
