/*
 * Builds the spawn list for each user-team unit spawner when its spawner component is first added.
 * The collector uses Added, so replacing the spawner later does not rebuild the list. Spawners
 * without a position or on another team are skipped, and
 * LogicService.GenerateSpawnListForPlayableUnit produces the list.
 */
using System.Collections.Generic;
using Entitas;
using GameEnums;
using UnityEngine;

namespace Battle
{
    public class UserUnitInitialSpawnListGenSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;
        private readonly BattleManagerContext _battleManagerContext;

        public UserUnitInitialSpawnListGenSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _battleManagerContext = Contexts.BattleManager(_battleContext.battleName.Value);
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(
                BattleMatcher.Added(BattleMatcher.BattleUnitSpawner)
            );
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleUnitSpawner && entity.hasPosition && entity.hasBattleTeam &&
                   entity.battleTeam.Value == TeamType.User;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var battleUnitSpawnE in entities)
            {
                _battleContext.LogicService.GenerateSpawnListForPlayableUnit(battleUnitSpawnE);
            }
        }
    }
}
