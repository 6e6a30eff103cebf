/*
 * Callback for any sound effect, given its sound ID and a float delay.
 */
using Entitas;

public interface IBattleSoundAnyEffectListener
{
    void OnBattleSoundAnyEffect(BattleEntity entity, string soundID, float delay);
}
