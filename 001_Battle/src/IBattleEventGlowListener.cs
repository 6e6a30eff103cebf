/*
 * Callback for a glow on an entity, given its GlowColor and critical flag.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleEventGlowListener
{
    void OnBattleEventGlow(BattleEntity entity, Battle.Event.GlowColor damageColor, bool isCritical);
}
