/*
 * Callback asking a unit's entity to play the sound with the given ID.
 */
using Entitas;

public interface IBattleEventUnitSoundEffectListener
{
    void OnBattleEventUnitSoundEffect(BattleEntity entity, string soundID);
}
