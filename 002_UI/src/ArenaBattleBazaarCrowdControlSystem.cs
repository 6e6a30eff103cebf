/*
 * Stops both bazaar crowd spawners once they meet. It reads the X positions of the user and enemy
 * spawners, and when the gap between them is at most the BAZAAR_MIN_GAP constant, it removes Speed
 * from every spawner.
 */
using Entitas;
using GameEnums;
using System.Collections.Generic;
using System.Linq;
using System;

public class ArenaBattleBazaarCrowdControlSystem : IExecuteSystem
{
    private readonly BattleContext _battleContext;

    private IGroup<BattleEntity> _spawners;
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();

    public ArenaBattleBazaarCrowdControlSystem(BattleContext battleContext)
    {
        _battleContext = battleContext;

        _spawners = _battleContext.GetGroup(BattleMatcher.BattleUnitSpawner);
    }

    public void Execute()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        // Only the first spawner's Speed is checked; without it, the crowds count as already
        // stopped and the frame ends early.
        if (_spawners.count > 0)
        {
            if (!_spawners.AsEnumerable().First().hasSpeed)
                return;
        }

        float playerPosX = 0f;
        float enemyPosX = 0f;
        // With several spawners on one side, the last one iterated wins; a side with no spawner
        // keeps X at 0.
        foreach (var spawner in _spawners)
        {
            if (spawner.battleTeam.Value == TeamType.User)
                playerPosX = spawner.position.Value.X;
            else
                enemyPosX = spawner.position.Value.X;
        }

        var MIN_GAP = Contexts.GetConstant<float>("BAZAAR_MIN_GAP");
        if (Math.Abs(playerPosX - enemyPosX) <= MIN_GAP)
        {
            foreach (var spawner in _spawners.GetEntities(_buffer))
            {
                spawner.RemoveSpeed();
            }
        }
    }
}
