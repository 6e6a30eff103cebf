/*
 * Protector detail of an attack holding chance, count and duration, which SetupSecurity copies
 * into Obscured fields after the base target settings.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class AttackProtector : AttackActionDetailBase
    {
        public override void SetupSecurity()
        {
            // Runs first so the inherited target fields are mirrored as well.
            base.SetupSecurity();
            chance_s = chance;
            count_s = count;
            duration_s = duration;
        }

        [SerializeField] private float chance;
        [SerializeField] private int count;
        [SerializeField] private float duration;

        [NonSerialized] public ObscuredFloat chance_s;
        [NonSerialized] public ObscuredInt count_s;
        [NonSerialized] public ObscuredFloat duration_s;
    }
}
