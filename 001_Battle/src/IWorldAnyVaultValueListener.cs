/*
 * Declares a callback taking a WorldEntity and a VaultCrn value.
 */
using Entitas;
using FF.Res;

public interface IWorldAnyVaultValueListener
{
    void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn value);
}
