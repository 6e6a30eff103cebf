/*
 * Declares a callback taking a BattleEntity, an EffectData, a float delay and an activation flag.
 */
using Entitas;
using Views.Effect;

public interface IBattleViewAnyEffectDataListener
{
    void OnBattleViewAnyEffectData(BattleEntity entity, EffectData data, float delay, bool activated);
}
