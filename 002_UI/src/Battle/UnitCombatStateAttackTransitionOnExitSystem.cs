using GameEnums;
using System.Collections.Generic;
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
    public class UnitCombatStateAttackTransitionOnExitSystem : ReactiveSystem<BattleEntity>
    {
        private BattleContext _battleContext;

        public UnitCombatStateAttackTransitionOnExitSystem(BattleContext battleContext)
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
                && entity.battleUnitCombatStateTransition.TransitFrom == GameEnums.UnitCombatState.ATTACK;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            // Both usage flags are cleared so a unit that left mid-action does not keep a stale
            // skill or normal attack state.
            foreach (var unitE in entities)
            {
                unitE.isBattleUnitCombatStateAttack = false;
                unitE.isBattleUnitUsingSkill = false;
                unitE.isBattleUnitUsingNormalAttack = false;

                // 이 유닛에 붙어있는 관통 공격 엔터티 제거
                var keyE = 
                    _battleContext.GetEntitiesWithBattlePeneAttackAttachedUnitEid(unitE.id.Value);

                foreach (var moverE in keyE)
                    moverE.isBattleDestroyed = true;

            }
        }
    }
}
