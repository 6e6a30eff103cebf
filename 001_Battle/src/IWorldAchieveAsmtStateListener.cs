/*
 * Declares a callback taking a WorldEntity, a GameEnums.AsmtState and current and max long counts.
 */
using Entitas;

public interface IWorldAchieveAsmtStateListener
{
    void OnWorldAchieveAsmtState(WorldEntity entity, GameEnums.AsmtState asmtState, long currCnt, long maxCnt);
}
