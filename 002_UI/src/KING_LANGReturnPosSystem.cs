/*
 * When a KING_LANG return-position timer with Time at or below zero is added or replaced, the unit
 * is snapped to the stored position. The timer component is then removed.
 */
using Entitas;
using GameEnums;

/// <summary>
/// BattleUnit: KING_LANG 還原到原位置
/// </summary>
public class KING_LANGReturnPosSystem : ReactiveSystem<BattleEntity>
{
    public KING_LANGReturnPosSystem(BattleContext battleContext)
        : base(battleContext)
    {
    }

    protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
    {
        return context.CreateCollector(BattleMatcher.BattleUnitKING_LANGTimerReturnPos.Added());
    }

    protected override bool Filter(BattleEntity entity)
    {
        return entity.hasBattleUnitKING_LANGTimerReturnPos &&
               entity.battleUnitKING_LANGTimerReturnPos.Time <= 0;
    }

    protected override void Execute(System.Collections.Generic.List<BattleEntity> entities)
    {
        foreach (var e in entities)
        {
            // Pos is read before the component is removed, so the order of these two calls
            // matters.
            e.ReplacePosition(e.battleUnitKING_LANGTimerReturnPos.Pos);
            e.RemoveBattleUnitKING_LANGTimerReturnPos();
        }
    }
}
