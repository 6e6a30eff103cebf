/*
 * Describes a LEGEND passive effect with three numeric values and a category ID, all copied into
 * secured fields by SetupSecurity. It publishes no text values and uses the fixed suffix
 * "NOT_DEFINED".
 */
using System;
using GameEnums;
using UnityEngine;


namespace GameData.JsonObject
{
    [System.Serializable]
    public class PassiveEffect_LEGEND : PassiveEffect
    {
        [SerializeField]
        float valueA;                       // 공방속생or공뎀증뎀or속도
        [SerializeField]
        float valueB;                       // 방뎀or방어or방어or공속or공격
        [SerializeField]
        float valueC;                       // 체력or체력or체력or체력or방어
        [SerializeField]
        string categoryID;                  // 종족 ID

        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  valueA_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  valueB_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat  valueC_s;
        [NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString categoryID_s;



        public override PassiveEffectType GetPassiveEffectType() { return PassiveEffectType.LEGEND; }

        public override void SetupSecurity()
        {
            base.SetupSecurity();
            // Each of the four fields is copied one to one. The _s fields keep their defaults
            // until this runs, so valueA_s through categoryID_s read as zero or default before
            // then.
            valueA_s = valueA;
            valueB_s = valueB;
            valueC_s = valueC;
            categoryID_s = categoryID;
        }


        protected override string GetTextIDSuffix()
        { return "NOT_DEFINED"; }
    }
}
