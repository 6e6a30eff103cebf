/*
 * Declares a callback taking a WorldEntity and current and max counts as long.
 */
using Entitas;

public interface IWorldContOpenAsmtCountListener
{
    void OnWorldContOpenAsmtCount(WorldEntity entity, long currCnt, long maxCnt);
}
