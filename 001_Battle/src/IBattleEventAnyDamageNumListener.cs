/*
 * Callback for damage numbers: owner id, heal flag, value as text and critical flag.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventAnyDamageNumListener
{
    void OnBattleEventAnyDamageNum(BattleEntity entity, int ownerEid, bool isHeal, string damageValue, bool isCritical);
}
