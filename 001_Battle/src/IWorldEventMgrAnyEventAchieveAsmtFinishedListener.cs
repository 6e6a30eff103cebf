/*
 * Declares a callback taking a WorldEntity and a bool finished value.
 */
using Entitas;

public interface IWorldEventMgrAnyEventAchieveAsmtFinishedListener
{
    void OnWorldEventMgrAnyEventAchieveAsmtFinished(WorldEntity entity, bool value);
}
