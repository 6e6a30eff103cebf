/*
 * Enumerations that configure an effect: how it moves, how a group picks its member, what position
 * it anchors to, and which way it faces.
 */
using UnityEngine;
using System;

namespace Views.Effect
{
    public enum EffectBehaviorType
    {
        Fixed = 0,
        DirectMissile,
        CurvedMissile
    }

    public enum EffectGroupType
    {
        Random,         // 数组中其中一个随机播放
    }

    public enum EffectPosBaseType
    {
        Unit,
        Portal,
        GroundDisplay,
        ParentObjectRoot,
        CENTER,
        OBJ_POS,
        /// <summary>
        /// These aliases share Unit's value, so they cannot be told apart from Unit at runtime.
        /// </summary>
        NPC = Unit,
        UnitPos = Unit,
        BaseUnit = Unit,
    }

    public enum EffectFaceDirType
    {
        FollowUnit,
        Random,
        ForceLeft,
        ForceRight,
        Follow = FollowUnit,
        Left = ForceLeft,
        Right = ForceRight,
    }
}
