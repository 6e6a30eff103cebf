/*
 * Declares a callback whose single argument is the WorldEntity concerned.
 */
using Entitas;

public interface IWorldListenerAnyVaultCurrencyListener
{
    void OnWorldListenerAnyVaultCurrency(WorldEntity entity);
}
