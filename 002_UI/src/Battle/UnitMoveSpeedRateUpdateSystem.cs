/*
 * Recomputes a unit's move-speed rate whenever its final move-speed stat is set, as the final
 * speed divided by the base speed in the unit data. Units that carry the initial move-speed boost
 * component are skipped and keep their current rate.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    public class UnitMoveSpeedRateUpdateSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;
        public UnitMoveSpeedRateUpdateSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFinalStatMoveSpeed);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.isBattleUnit && entity.hasBattleFinalStatMoveSpeed;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var battleUnitE in entities)
            {
                if (!battleUnitE.hasBattleUnitInitialMoveSpeedBoost)
                {
                    // For example, a final speed of 150 over a base speed of 100 gives a rate of
                    // 1.5.
                    var newRate = (float)(battleUnitE.battleFinalStatMoveSpeed.Value / (float)battleUnitE.battleGDUnit.GDUnit.speed_s);
                    battleUnitE.ReplaceBattleUnitMoveSpeedRate(newRate);

                    // Electronic units also copy the rate onto the first entity indexed by this
                    // unit's id under BattleParentUnitDOPEEid, if one exists.
                    if (battleUnitE.battleGDUnit.GDUnit.LogicGroup == UnitLogicGroup.Electronic)
                    {
                        var parentE = _battleContext.GetEntitiesWithBattleParentUnitDOPEEid(battleUnitE.id.Value).FirstOrDefault();
                        if (parentE != null)
                            parentE.ReplaceBattleUnitMoveSpeedRate(newRate);
                    }
                }
            }
        }
    }
}
