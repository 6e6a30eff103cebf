/*
 * Returns a named bone's field position as a UnityEngine Vector2, not a System.Numerics one.
 */
using BattleUnitView = FF.EntitasBase.ViewInterface.IBattleUnitView;
using UnityEngine;

namespace FF.EntitasBase.ViewInterface
{
    public interface IBattleUnitView
    {
        Vector2 GetUnitBonePositionInField(string boneName);
    }
}
