/*
 * Callback for a BEATRICE anchor attack, given target and return positions, stay delay and extra
 * length.
 */
using Entitas;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

public interface IBattleBEATRICEAnchorAttackListener
{
    void OnBattleBEATRICEAnchorAttack(BattleEntity entity, Vector2 targetPos, Vector2 returnPos, ObscuredFloat stayDelay, ObscuredFloat extraLength);
}
