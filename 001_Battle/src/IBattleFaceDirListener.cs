/*
 * Callback given an entity and its new horizontal facing as a DirX value.
 */
using Entitas;
using UnityEngine;
using Battle;

public interface IBattleFaceDirListener
{
    void OnBattleFaceDir(BattleEntity entity, GameEnums.DirX value);
}
