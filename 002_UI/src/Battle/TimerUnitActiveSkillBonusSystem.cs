/*
 * Adds the frame delta to a skill cooldown bonus on units that are using normal attacks while
 * their active skill cooldown has already run out.
 */
namespace Battle
{
    using Entitas;
    using System.Collections.Generic;
    public class TimerUnitActiveSkillBonusSystem : IExecuteSystem
    {
        readonly private BattleContext _battleContext;
        readonly private BattleManagerContext _battleManagerContext;

        readonly private List<BattleEntity> _buffer = new List<BattleEntity>();

        /// <summary>
        /// Only units flagged as using a normal attack are visited, so other units gain no bonus
        /// time here.
        /// </summary>
        IGroup<BattleEntity> _normalAttackUnits;

        public TimerUnitActiveSkillBonusSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);

            _normalAttackUnits = battleContext.GetGroup(BattleMatcher.BattleUnitUsingNormalAttack);
        }

        public void Execute()
        {
            if (_battleContext.isReadyToDeactivate)
                return;

            float deltaTime = _battleManagerContext.btlMgrDeltaTime.Value;

            foreach (var unit in _normalAttackUnits.GetEntities(_buffer))
            {
                //스킬의 잔여 쿨타임이 0일 때만 알고리즘 적용
                if (unit.battleActiveSkillCooltime.Value <= 0)
                    unit.ReplaceBattleUnitSkillCooltimeBonus(unit.battleUnitSkillCooltimeBonus.Value + deltaTime);
            }
        }
    }
}
