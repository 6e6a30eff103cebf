/*
 * Callback for a fixed-destination missile, given the flying time, owner id and a System.Numerics
 * destination position.
 */
using Entitas;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Numerics;

public interface IBattleFixedDestinationMissileListener
{
    void OnBattleFixedDestinationMissile(BattleEntity entity, ObscuredFloat flyingTime, Vector2 destPos, int ownerEid);
}
