/*
 * Holds one active skill row and builds the skill's description text. SetupSecurity copies every
 * serialized field into an Obscured _s field, and the later methods read only those copies, so it
 * must run first. StaticSetupTableCache files each row under its raw categoryID. GetDescText fills
 * a 1000-slot float array from three sources: the skill's own values, its effect sets, and its
 * attack actions with their area effects, crowd controls, push and protector entries. It then
 * formats the concept's description text with that array, so a placeholder {n} in the text shows
 * slot n.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class UnitActiveSkill : BaseGenWithStringID<UnitActiveSkill>
    {
        /// <summary>Effect keys a skill's view looks up per skin (SkinViewEffectSO), by name.</summary>
        public enum SkinViewEffectType
        {
            MISSILE_ID,
            METEOR,
        }

        [SerializeField]
        private string groupID;

        [SerializeField]
        private string categoryID;

        [SerializeField]
        private string conceptID;

        [SerializeField]
        private int skillLv;

        [SerializeField]
        private int unitLv;

        [SerializeField]
        private string attackActionA;

        [SerializeField]
        private string attackActionB;

        [SerializeField]
        private string attackActionC;

        [SerializeField]
        private string attackActionD;

        [SerializeField]
        private string attackActionE;

        [SerializeField]
        private float triggerPct;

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
        private string strValueA;

        [SerializeField]
        private string strValueB;

        [SerializeField]
        private string strValueC;

        [SerializeField]
        private string strValueD;

        [SerializeField]
        private string strValueE;

        [SerializeField]
        private string strValueF;



        /// <summary>
        /// Obscured copies filled by SetupSecurity; GetDescText and GetConcept read these, never
        /// the private serialized fields.
        /// </summary>
        [NonSerialized]
        public ObscuredString groupID_s;

        [NonSerialized]
        public ObscuredString categoryID_s;

        [NonSerialized]
        public ObscuredString conceptID_s;

        [NonSerialized]
        public ObscuredInt skillLv_s;

        [NonSerialized]
        public ObscuredInt unitLv_s;

        [NonSerialized]
        public ObscuredString attackActionA_s;

        [NonSerialized]
        public ObscuredString attackActionB_s;

        [NonSerialized]
        public ObscuredString attackActionC_s;

        [NonSerialized]
        public ObscuredString attackActionD_s;

        [NonSerialized]
        public ObscuredString attackActionE_s;

        [NonSerialized]
        public ObscuredFloat triggerPct_s;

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
        public ObscuredString strValueA_s;

        [NonSerialized]
        public ObscuredString strValueB_s;

        [NonSerialized]
        public ObscuredString strValueC_s;

        [NonSerialized]
        public ObscuredString strValueD_s;

        [NonSerialized]
        public ObscuredString strValueE_s;

        [NonSerialized]
        public ObscuredString strValueF_s;



        public override void SetupSecurity()
        {
            base.SetupSecurity();

            groupID_s = Convert.ToString(groupID);
            categoryID_s = Convert.ToString(categoryID);
            conceptID_s = Convert.ToString(conceptID);
            skillLv_s = Convert.ToInt32(skillLv);
            unitLv_s = Convert.ToInt32(unitLv);
            attackActionA_s = Convert.ToString(attackActionA);
            attackActionB_s = Convert.ToString(attackActionB);
            attackActionC_s = Convert.ToString(attackActionC);
            attackActionD_s = Convert.ToString(attackActionD);
            attackActionE_s = Convert.ToString(attackActionE);
            triggerPct_s = Convert.ToSingle(triggerPct);
            valueA_s = Convert.ToSingle(valueA);
            valueB_s = Convert.ToSingle(valueB);
            valueC_s = Convert.ToSingle(valueC);
            valueD_s = Convert.ToSingle(valueD);
            valueE_s = Convert.ToSingle(valueE);
            valueF_s = Convert.ToSingle(valueF);
            valueG_s = Convert.ToSingle(valueG);
            strValueA_s = Convert.ToString(strValueA);
            strValueB_s = Convert.ToString(strValueB);
            strValueC_s = Convert.ToString(strValueC);
            strValueD_s = Convert.ToString(strValueD);
            strValueE_s = Convert.ToString(strValueE);
            strValueF_s = Convert.ToString(strValueF);

        }
        /// <summary>
        /// Groups rows by the raw categoryID string, so a category's skills share one sub-list in
        /// GetRows order.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<UnitActiveSkill> dt)
        {
            foreach (var v in dt.GetRows())
            {
                dt.GetSubList(v.categoryID).Add(v);
            }
        }

        /// <summary>
        /// Looks up the concept row by conceptID_s; GetDescText reads DescTextID straight off the
        /// result.
        /// </summary>
        public UnitActiveSkillConcept GetConcept()
        {
            return GameData.Get<UnitActiveSkillConcept>(conceptID_s);
        }

        /// <summary>
        /// The slot layout, by example: slots 1 to 7 hold valueA to valueG, and effect-set values
        /// start at slot 10. Attack action A owns slots 100 to 199, B owns 200 to 299, and so on up
        /// to E at 500 to 599. A slot nothing writes stays 0, so an unused placeholder prints 0.
        /// </summary>
        public string GetDescText()
        {
            // The size sets the highest placeholder the text can use, {999}; every slot starts at
            // 0.
            float[] valueArr = new float[1000];
            bool needToLog = GameData.IsShowActiveSkillDescLog();
            // Slot 0 is never written, so valueA is {1} rather than {0}.
            valueArr[1] = valueA_s;
            valueArr[2] = valueB_s;
            valueArr[3] = valueC_s;
            valueArr[4] = valueD_s;
            valueArr[5] = valueE_s;
            valueArr[6] = valueF_s;
            valueArr[7] = valueG_s;

            // Only non-empty effect set ids are kept, so a skill with strValueA empty and
            // strValueB set still starts writing at slot 10.
            List<string> strList = new List<string>();

            if (!string.IsNullOrEmpty(strValueA_s))
            {
                strList.Add(strValueA_s);
            }
            if (!string.IsNullOrEmpty(strValueB_s))
            {
                strList.Add(strValueB_s);
            }
            if (!string.IsNullOrEmpty(strValueC_s))
            {
                strList.Add(strValueC_s);
            }
            if (!string.IsNullOrEmpty(strValueD_s))
            {
                strList.Add(strValueD_s);
            }
            if (!string.IsNullOrEmpty(strValueE_s))
            {
                strList.Add(strValueE_s);
            }
            if (!string.IsNullOrEmpty(strValueF_s))
            {
                strList.Add(strValueF_s);
            }


            int idx;
            if (strList.Any())
            {
                // idx is passed by ref, so each effect advances it past the slots it wrote: with
                // two non-passive effects, the first fills 10 and 11 and the second fills 12 and
                // 13.
                idx = 10;
                foreach (var v in strList)
                {
                    List<UnitActiveSkillEffect> uaeList = GameData.GetList<UnitActiveSkillEffect>(v);
                    if (uaeList.Any())
                    {
                        foreach (var uae in uaeList)
                        {
                            uae.SetAETextByActiveEffect(ref idx,ref valueArr);
                        }
                    }
                }
            }

            List<string> attackActionName = new List<string>();
            attackActionName.Add(attackActionA_s);
            attackActionName.Add(attackActionB_s);
            attackActionName.Add(attackActionC_s);
            attackActionName.Add(attackActionD_s);
            attackActionName.Add(attackActionE_s);

            // Counts actions A to E as 1 to 5; empty or unknown entries still advance idx, so
            // action C always uses the 300 block even when B is missing.
            idx = 1;
            foreach (var v in attackActionName)
            {
                if (string.IsNullOrEmpty(v))
                {
                    idx += 1;
                    continue;
                }
                AttackAction a = GameData.Get<AttackAction>(v);
                if (a == null)
                {
                    idx += 1;
                    continue;
                }
                // The first four slots of a block hold splashRadius_s, peneSpeed_s, peneDist_s and
                // randomSelect_s cast to int; for action B these are slots 200 to 203.
                int targetOrder = 100 * idx;
                valueArr[targetOrder++] = a.splashRadius_s;
                valueArr[targetOrder++] = a.peneSpeed_s;
                valueArr[targetOrder++] = a.peneDist_s;
                valueArr[targetOrder++] = (int)a.randomSelect_s;
                if (a.aeIDs_s.Any())
                {
                    // Area effects start at offset +10. Each aeID writes its effectRadius_s, then
                    // its effect set's slots continue from the advanced targetOrder, so the next
                    // aeID follows directly. For example, action A with one non-passive effect
                    // gives 110 radius, 111 duration and 112 value.
                    targetOrder = 100 * idx + 10;
                    foreach (var aeID in a.aeIDs_s)
                    {
                        AttackAE ae = GameData.Get<AttackAE>(aeID);
                        valueArr[targetOrder++] = ae.effectRadius_s;
                        List<UnitActiveSkillEffect> uaeList = GameData.GetList<UnitActiveSkillEffect>(ae.activeEffectSetID_s);
                        foreach (var uae in uaeList)
                        {
                            uae.SetAETextByActiveEffect(ref targetOrder, ref valueArr);
                        }
                    }
                }

                if (a.ccIDs_s.Any())
                {
                    // Crowd controls start at +40 with three slots each, so action A's second ccID
                    // fills 143 to 145.
                    targetOrder = 100 * idx + 40;
                    foreach (var ccID in a.ccIDs_s)
                    {
                        AttackCC cc = GameData.Get<AttackCC>(ccID);
                        valueArr[targetOrder++] = cc.chance_s;
                        valueArr[targetOrder++] = cc.duration_s;
                        valueArr[targetOrder++] = cc.effectRadius_s;
                    }
                }
                if (!string.IsNullOrEmpty(a.pushID_s))
                {
                    // Push is a single id rather than a list, so it fills only the +60 pair.
                    targetOrder = 100 * idx + 60;
                    AttackPush ap = GameData.Get<AttackPush>(a.pushID_s);
                    valueArr[targetOrder++] = ap.chance_s;
                    valueArr[targetOrder++] = ap.distance_s;
                }
                if (!string.IsNullOrEmpty(a.protectorID_s))
                {
                    // A single protector fills +70 to +72; for action E that is 570 to 572.
                    targetOrder = 100 * idx + 70;
                    AttackProtector apt = GameData.Get<AttackProtector>(a.protectorID_s);
                    valueArr[targetOrder++] = apt.chance_s;
                    valueArr[targetOrder++] = (int)apt.count_s;
                    valueArr[targetOrder++] = apt.duration_s;
                }
                idx += 1;
            }
            // Cast<object>() boxes every float so the array binds as the params argument list
            // rather than as one object. GetTextResolve turns the concept's DescTextID into the
            // format string.
            return string.Format(GameData.GetTextResolve(GetConcept().DescTextID), valueArr.Cast<object>().ToArray());
        }
    }
}
