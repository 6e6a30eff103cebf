/*
 * Battle component for a timed DotHeal effect whose tick value is an obscured long, with its
 * prefab and healer unit ID.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    [Event(EventTarget.Any)]
    public class DotHealComponent : IComponent
    {
        /// <summary>
        /// Non-unique owner index, so several DotHeal entities may share one owner.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public string EffectID;
        public ObscuredFloat Duration;
        public ObscuredLong DotValue;
        public string EffPrefab;
        public string HealerUnitID;
    }
}
