/*
 * Declares a callback taking a BattleEntity, an EditableEffectGroupData and an activation flag.
 */
using Entitas;
using Views.Effect;

public interface IBattleViewAnyEffectGroupListener
{
    void OnBattleViewAnyEffectGroup(BattleEntity entity, EditableEffectGroupData data, bool activated);
}
