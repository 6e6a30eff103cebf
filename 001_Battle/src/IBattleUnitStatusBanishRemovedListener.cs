/*
 * Declares a callback whose single argument is the BattleEntity concerned; no extra data.
 */
using Entitas;

public interface IBattleUnitStatusBanishRemovedListener
{
    void OnBattleUnitStatusBanishRemoved(BattleEntity entity);
}
