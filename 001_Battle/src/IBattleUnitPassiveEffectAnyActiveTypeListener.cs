/*
 * Declares a callback taking a BattleEntity, an effect id string, a float duration and a prefab
 * name.
 */
using Entitas;

public interface IBattleUnitPassiveEffectAnyActiveTypeListener
{
    void OnBattleUnitPassiveEffectAnyActiveType(BattleEntity entity, string effectID, float duration, string effectPrefab);
}
