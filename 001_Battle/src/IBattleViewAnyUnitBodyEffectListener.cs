/*
 * Declares a callback taking a BattleEntity, an owner eid, effect id and prefab strings, a
 * BodyEffectClearType and a duration.
 */
using Entitas;
using static FF.EntityView.BattleView;

public interface IBattleViewAnyUnitBodyEffectListener
{
    void OnBattleViewAnyUnitBodyEffect(BattleEntity entity, int ownerEid, string effID, string effPrefab, BodyEffectClearType bodyEffectClearType, float duration);
}
