/*
 * Battle component holding all inputs of a DotDamage tick: base value, AD and AP rates,
 * ignore-defense, penetration and amp factors, plus the attacker's team and unit ID.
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
    public class DotDamageComponent : IComponent
    {
        /// <summary>
        /// Non-unique index, letting one owner carry several DotDamage entities at once.
        /// </summary>
        [EntityIndex] public int OwnerEID;
        public string EffectID;
        public GameEnums.ActiveSkillEffectType EffectType;
        public ObscuredFloat Duration;
        public ObscuredFloat DotValue;
        /// <summary>
        /// AD and AP fields come in matched pairs and reach Any listeners in this declaration
        /// order.
        /// </summary>
        public ObscuredFloat ADRate;
        public ObscuredFloat APRate;
        public ObscuredFloat ADIgnoreDef;
        public ObscuredFloat APIgnoreDef;
        public ObscuredFloat ADPene;
        public ObscuredFloat APPene;
        public ObscuredFloat ADAmp;
        public ObscuredFloat APAmp;
        public string EffPrefab;
        public GameEnums.TeamType AttackerUnitTeam;
        public string AttackerUnitID;
        public bool IsHPBaseDot;
    }
}
