/*
 * Sealed Battle component linking a skill ID to an owner id through a primary index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public sealed class TriggeredComponent : IComponent
    {
        /// <summary>
        /// The primary index allows only one entity per OwnerEID.
        /// </summary>
        [PrimaryEntityIndex] public int OwnerEID;
        public string SkillID;
    }
}
