/*
 * Declares a callback taking a WorldEntity and a long mission count.
 */
using Entitas;

public interface IWorldContOpenAnyAsmtMisCntListener
{
    void OnWorldContOpenAnyAsmtMisCnt(WorldEntity entity, long value);
}
