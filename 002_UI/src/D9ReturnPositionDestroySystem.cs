/*
 * Polled every frame, the system scans all entities that carry a D9 return position. It marks one
 * destroyed as soon as either the owner unit or the D9 unit it refers to is no longer in combat.
 * Nothing runs while the battle context is ready to deactivate.
 */
using System.Collections.Generic;
using Battle;
using Entitas;
using GameEnums;
using World;

/// <summary>
/// D9 DigTrap 位置在戰場上時，Own Unit 或 D9 移出 combat，D9 DigTrap 就會 destroy
/// </summary>
public class D9ReturnPositionDestroySystem : IExecuteSystem
{
    private readonly BattleContext _battleContext;
    /// <summary>
    /// GetEntities reuses this list each frame, so the scan works on a filled list rather than
    /// allocating a new array.
    /// </summary>
    private readonly List<BattleEntity> _buffer = new List<BattleEntity>();
    private IGroup<BattleEntity> _returnPosEs;

    public D9ReturnPositionDestroySystem(BattleContext battleContext)
    {
        _battleContext = battleContext;
        _returnPosEs = _battleContext.GetGroup(BattleMatcher.BattleUnitD9ReturnPosition);
    }

    public void Execute()
    {
        if (_battleContext.isReadyToDeactivate)
            return;

        foreach (var e in _returnPosEs.GetEntities(_buffer))
        {
            var d9OwnerIsNOTInCombat = !_battleContext.LogicService.IsBtlUnitInCombat(_battleContext.GetEntityWithId(e.battleUnitD9ReturnPosition.OwnerUnitEid));
            var d9IsNOTInCombat = !_battleContext.LogicService.IsBtlUnitInCombat(_battleContext.GetEntityWithId(e.battleUnitD9ReturnPosition.D9UnitEid));

            if (d9OwnerIsNOTInCombat || d9IsNOTInCombat)
                e.isBattleDestroyed = true;
        }
    }
}
