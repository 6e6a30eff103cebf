/*
 * Callback given an entity and its new BEATRICEAnchorAttackState value.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleBEATRICEAnchorAttackStateListener
{
    void OnBattleBEATRICEAnchorAttackState(BattleEntity entity, BEATRICEAnchorAttackState state);
}
