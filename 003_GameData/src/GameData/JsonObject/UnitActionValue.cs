/*
 * Holds one action value row of sixteen floats, valueA to valueP, grouped by a logicGroup string.
 * SetupSecurity copies the floats into Obscured fields, which are the only public way to read
 * them, since the serialized floats are private. StaticSetupTableCache then walks every row of the
 * table and appends it to the table's sub-list for its logicGroup. Rows sharing a group end up
 * together in GetRows order. logicGroup gets no Obscured copy, so the grouping reads the raw
 * serialized string.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitActionValue : BaseGenWithStringID<UnitActionValue>
    {


        /// <summary>
        /// Grouping key read only by StaticSetupTableCache; it is private with no _s copy.
        /// </summary>
        [SerializeField]
        private string logicGroup;

        [SerializeField]
        private float valueA;

        [SerializeField]
        private float valueB;

        [SerializeField]
        private float valueC;

        [SerializeField]
        private float valueD;

        [SerializeField]
        private float valueE;

        [SerializeField]
        private float valueF;

        [SerializeField]
        private float valueG;

        [SerializeField]
        private float valueH;

        [SerializeField]
        private float valueI;

        [SerializeField]
        private float valueJ;

        [SerializeField]
        private float valueK;

        [SerializeField]
        private float valueL;

        [SerializeField]
        private float valueM;

        [SerializeField]
        private float valueN;

        [SerializeField]
        private float valueO;

        [SerializeField]
        private float valueP;

        [NonSerialized]
        public ObscuredFloat valueA_s;

        [NonSerialized]
        public ObscuredFloat valueB_s;

        [NonSerialized]
        public ObscuredFloat valueC_s;

        [NonSerialized]
        public ObscuredFloat valueD_s;

        [NonSerialized]
        public ObscuredFloat valueE_s;

        [NonSerialized]
        public ObscuredFloat valueF_s;

        [NonSerialized]
        public ObscuredFloat valueG_s;

        [NonSerialized]
        public ObscuredFloat valueH_s;

        [NonSerialized]
        public ObscuredFloat valueI_s;

        [NonSerialized]
        public ObscuredFloat valueJ_s;

        [NonSerialized]
        public ObscuredFloat valueK_s;

        [NonSerialized]
        public ObscuredFloat valueL_s;

        [NonSerialized]
        public ObscuredFloat valueM_s;

        [NonSerialized]
        public ObscuredFloat valueN_s;

        [NonSerialized]
        public ObscuredFloat valueO_s;

        [NonSerialized]
        public ObscuredFloat valueP_s;




        /// <summary>
        /// Must run before any valueX_s is read; until then those fields have not received the
        /// table values.
        /// </summary>
        public override void SetupSecurity()
        {
            base.SetupSecurity();
            valueA_s = Convert.ToSingle(valueA);
            valueB_s = Convert.ToSingle(valueB);
            valueC_s = Convert.ToSingle(valueC);
            valueD_s = Convert.ToSingle(valueD);
            valueE_s = Convert.ToSingle(valueE);
            valueF_s = Convert.ToSingle(valueF);
            valueG_s = Convert.ToSingle(valueG);
            valueH_s = Convert.ToSingle(valueH);
            valueI_s = Convert.ToSingle(valueI);
            valueJ_s = Convert.ToSingle(valueJ);
            valueK_s = Convert.ToSingle(valueK);
            valueL_s = Convert.ToSingle(valueL);
            valueM_s = Convert.ToSingle(valueM);
            valueN_s = Convert.ToSingle(valueN);
            valueO_s = Convert.ToSingle(valueO);
            valueP_s = Convert.ToSingle(valueP);

        }
        /// <summary>
        /// Rows that share a logicGroup end up in one sub-list, in the order GetRows returns them,
        /// and each row is added to exactly one list per call.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<UnitActionValue> dt)
        {
            foreach (var v in dt.GetRows())
            {
                dt.GetSubList(v.logicGroup).Add(v);
            }
        }
    }
}
