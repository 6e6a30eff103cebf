/*
 * Holds one effect row of an effect set and writes its numbers into a skill description's value
 * array. SetupSecurity copies the serialized fields into Obscured _s fields. Four enum properties
 * parse those string copies on first read and cache them, with NULL_VAL as the unparsed mark.
 * StaticSetupTableCache files each row under its raw effectSetID. SetAETextByActiveEffect takes
 * the next free slot from its caller and writes two values; for a passive effect it then hands the
 * advanced slot on to the passive effect's own writer.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

namespace GameData.JsonObject
{
    /// <summary>
    /// {1} = 유지시간
    /// {2} = Value
    /// </summary>
    [Serializable]
    public class UnitActiveSkillEffect : BaseGenWithStringID<UnitActiveSkillEffect>
    {
        [SerializeField]
        private string effectSetID;

        [SerializeField]
        private string categoryID;

        [SerializeField]
        private string type;

        [SerializeField]
        private bool isGoodEffect;

        [SerializeField]
        private bool permanent;

        [SerializeField]
        private string target;

        [SerializeField]
        private string stat;

        [SerializeField]
        private string applyType;

        [SerializeField]
        private string dotBase;

        [SerializeField]
        private float duration;

        [SerializeField]
        private float value;

        [SerializeField]
        private float ad_rate;

        [SerializeField]
        private float ap_rate;

        [SerializeField]
        private string psvEffID;




        [NonSerialized]
        public ObscuredString effectSetID_s;

        [NonSerialized]
        public ObscuredString categoryID_s;

        [NonSerialized]
        public ObscuredString type_s;

        [NonSerialized]
        public ObscuredBool isGoodEffect_s;

        [NonSerialized]
        public ObscuredBool permanent_s;

        [NonSerialized]
        public ObscuredString target_s;

        [NonSerialized]
        public ObscuredString stat_s;

        [NonSerialized]
        public ObscuredString applyType_s;

        [NonSerialized]
        public ObscuredString dotBase_s;

        [NonSerialized]
        public ObscuredFloat duration_s;

        [NonSerialized]
        public ObscuredFloat value_s;

        [NonSerialized]
        public ObscuredFloat ad_rate_s;

        [NonSerialized]
        public ObscuredFloat ap_rate_s;

        [NonSerialized]
        public ObscuredString psvEffID_s;

        public string effPrefab;


        /// <summary>
        /// NULL_VAL means not parsed yet; a string whose parse result is NULL_VAL is parsed again
        /// on each read.
        /// </summary>
        GameEnums.ActiveSkillEffectType _type = GameEnums.ActiveSkillEffectType.NULL_VAL;
        GameEnums.EffectTarget _target = GameEnums.EffectTarget.NULL_VAL;
        GameEnums.StatTypeEnum _stat = GameEnums.StatTypeEnum.NULL_VAL;
        GameEnums.StatApplyTypeEnum _applyType = GameEnums.StatApplyTypeEnum.NULL_VAL;


        public GameEnums.ActiveSkillEffectType Type
        {
            get
            {
                // Enum.Parse is case-sensitive and throws ArgumentException on text that names no
                // member, so a bad type string fails here on the first read.
                if(_type == GameEnums.ActiveSkillEffectType.NULL_VAL)
                    _type = (GameEnums.ActiveSkillEffectType)Enum.Parse(typeof(GameEnums.ActiveSkillEffectType), type_s);
                return _type;
            }
        }
        public GameEnums.EffectTarget Target
        {
            get
            {
                if(_target == GameEnums.EffectTarget.NULL_VAL)
                    _target = (GameEnums.EffectTarget)Enum.Parse(typeof(GameEnums.EffectTarget), target_s);
                return _target;
            }
        }
        public GameEnums.StatTypeEnum Stat
        {
            get
            {
                if(_stat == GameEnums.StatTypeEnum.NULL_VAL)
                    _stat = (GameEnums.StatTypeEnum)Enum.Parse(typeof(GameEnums.StatTypeEnum), stat_s);
                return _stat;
            }
        }

        public GameEnums.StatApplyTypeEnum ApplyType
        {
            get
            {
                if(_applyType == GameEnums.StatApplyTypeEnum.NULL_VAL)
                    _applyType = (GameEnums.StatApplyTypeEnum)Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), applyType_s);
                return _applyType;
            }
        }



        public override void SetupSecurity()
        {
            base.SetupSecurity();
            effectSetID_s = Convert.ToString(effectSetID);
            categoryID_s = Convert.ToString(categoryID);
            type_s = Convert.ToString(type);
            isGoodEffect_s = Convert.ToBoolean(isGoodEffect);
            permanent_s = Convert.ToBoolean(permanent);
            target_s = Convert.ToString(target);
            stat_s = Convert.ToString(stat);
            applyType_s = Convert.ToString(applyType);
            dotBase_s = Convert.ToString(dotBase);
            duration_s = Convert.ToSingle(duration);
            value_s = Convert.ToSingle(value);
            ad_rate_s = Convert.ToSingle(ad_rate);
            ap_rate_s = Convert.ToSingle(ap_rate);
            psvEffID_s = Convert.ToString(psvEffID);
        }
        /// <summary>
        /// Rows sharing an effectSetID land in one sub-list; UnitActiveSkill.GetDescText asks
        /// GameData.GetList for effects by effect set id and walks them in that list's order.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<UnitActiveSkillEffect> dt)
        {
            foreach(var v in dt.GetRows())
            {
                dt.GetSubList(v.effectSetID).Add(v);
            }
        }
        /// <summary>
        /// Worked example: called with idx 10, it writes duration_s to slot 10 and value_s to slot
        /// 11, then returns with idx at 12, where the caller or the passive effect writer
        /// continues.
        /// </summary>
        public void SetAETextByActiveEffect(ref int idx, ref float[] valueArr)
        {
            bool needToLog = GameData.IsShowActiveSkillDescLog();


            valueArr[idx++] = duration_s;
            valueArr[idx++] = value_s;

            if (needToLog)
            {
                // The tripled braces print a literal brace around the slot number, so the log
                // reads like the placeholder it fills, for example {10}: 3.
                Debug.Log($"{{{idx - 2}}}: {duration_s}");
                Debug.Log($"{{{idx - 1}}}: {value_s}");
            }

            // 패시브 이펙트일 경우
            if(Type == GameEnums.ActiveSkillEffectType.PASSIVE_EFFECT)
            {
                // Reads Type, which parses type_s on first use; the writer fetched by
                // GetPE(psvEffID_s) starts at the already advanced idx, after this effect's two
                // slots.
                GameData.GetPE(psvEffID_s).SetAETextByPassiveEffect(ref idx, ref valueArr);
            }
        }
    }
}
