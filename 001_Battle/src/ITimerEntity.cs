/*
 * Declares an entity contract for an ObscuredFloat TimerComponent with has, add, replace and
 * remove members.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;

public interface ITimerEntity
{
    TimerComponent timer { get; }
    bool hasTimer { get; }
    void AddTimer(ObscuredFloat newValue);
    void ReplaceTimer(ObscuredFloat newValue);
    void RemoveTimer();
}
