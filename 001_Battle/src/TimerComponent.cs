/*
 * Obscured float timer value usable by Battle and BattleManager entities.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

[Battle, BattleManager]
public sealed class TimerComponent : IComponent
{
    public ObscuredFloat Value;
}
