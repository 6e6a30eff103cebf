/*
 * Battle component for a timed DmgRestore effect with Any-target events; EffectID is obscured, the
 * prefab name is plain.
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
    public class DmgRestoreComponent : IComponent
    {
        /// <summary>
        /// Non-unique index, so each owner may have several DmgRestore entities.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public ObscuredString EffectID;
        public ObscuredFloat Value;
        public ObscuredFloat Duration;
        public string EffPrefab;
    }
}
