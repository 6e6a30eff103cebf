/*
 * Declares a callback taking a WorldEntity and a GameEnums.AsmtState value.
 */
using Entitas;

public interface IWorldContOpenAsmtStateListener
{
    void OnWorldContOpenAsmtState(WorldEntity entity, GameEnums.AsmtState asmtState);
}
