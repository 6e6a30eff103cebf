/*
 * Declares a callback taking a WorldEntity and an achievement id string.
 */
using Entitas;

public interface IWorldEventMgrAnyEventAchieveAsmtIDListener
{
    void OnWorldEventMgrAnyEventAchieveAsmtID(WorldEntity entity, string value);
}
