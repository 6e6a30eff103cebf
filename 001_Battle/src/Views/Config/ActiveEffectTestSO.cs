/*
 * Play-mode test asset for battle effects. It holds one effect chosen from a fixed enum, plus
 * lists of active effect set IDs and trigger-type passive effect IDs. LoadUnitData reads the game
 * data tables and fills two private label/value lists whose labels have the form "type/id".
 * GetStatic fetches the shared instance of the asset from a fixed path.
 */
using System.Collections;
using GameData;
using GameData.JsonObject;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Views.Config
{
    [CreateAssetMenu(fileName = "New ActiveEffectTestSO", menuName = "ProjectFF/ActiveEffectTestSO", order = 3)]
    public class ActiveEffectTestSO : AssetSOBase
    {
        [Header("액티브 효과 그래픽 리소스 테스트")]
        [Header("<유닛 위에 마우스 커서를 올리고 숫자 0키로 발동>")]
        public EFF_IDS effID;
        /// <summary>
        /// Unity serializes effID by its number, and the members count up from 0 in declaration
        /// order, so inserting or reordering members shifts what saved assets refer to.
        /// </summary>
        public enum EFF_IDS
        {
            BUFF_TOTAL_ATK = 0,
            BUFF_HP,
            BUFF_AD,
            BUFF_AP,
            BUFF_TOTAL_AMP,
            BUFF_AD_AMP,
            BUFF_AP_AMP,
            BUFF_TOTAL_HIT,
            BUFF_AD_HIT,
            BUFF_AP_HIT,
            BUFF_CRIR,
            BUFF_CRID,
            BUFF_TOTAL_IG_DEF,
            BUFF_AD_IG_DEF,
            BUFF_AP_IG_DEF,
            BUFF_TOTAL_PENE,
            BUFF_AD_PENE,
            BUFF_AP_PENE,
            BUFF_TOTAL_DEF,
            BUFF_AD_DEF,
            BUFF_AP_DEF,
            BUFF_TOTAL_RES,
            BUFF_AD_RES,
            BUFF_AP_RES,
            BUFF_TOTAL_DOD,
            BUFF_AD_DOD,
            BUFF_AP_DOD,
            BUFF_MSPD,
            BUFF_ADLY,
            BUFF_COOL,
            BUFF_HEAL_INC,
            DECREASE_CC_TIME,
            DEBUFF_TOTAL_ATK,
            DEBUFF_HP,
            DEBUFF_AD,
            DEBUFF_AP,
            DEBUFF_TOTAL_AMP,
            DEBUFF_AD_AMP,
            DEBUFF_AP_AMP,
            DEBUFF_TOTAL_HIT,
            DEBUFF_AD_HIT,
            DEBUFF_AP_HIT,
            DEBUFF_CRIR,
            DEBUFF_CRID,
            DEBUFF_TOTAL_IG_DEF,
            DEBUFF_AD_IG_DEF,
            DEBUFF_AP_IG_DEF,
            DEBUFF_TOTAL_PENE,
            DEBUFF_AD_PENE,
            DEBUFF_AP_PENE,
            DEBUFF_TOTAL_DEF,
            DEBUFF_AD_DEF,
            DEBUFF_AP_DEF,
            DEBUFF_TOTAL_RES,
            DEBUFF_AD_RES,
            DEBUFF_AP_RES,
            DEBUFF_TOTAL_DOD,
            DEBUFF_AD_DOD,
            DEBUFF_AP_DOD,
            DEBUFF_MSPD,
            DEBUFF_ADLY,
            DEBUFF_COOL,
            DEBUFF_HEAL_INC,
            DOT_BLEED,
            DOT_POISON,
            DOT_BURN,
            INCREASE_CC_TIME,
            DOT_HEAL_HP,
            DOT_HEAL_AD,
            DOT_HEAL_AP,
            ENDURANCE,
            SHIELD_HP,
            SHIELD_AD,
            SHIELD_AP,
            ACCUM_DMG,
            LAST_STAND,
            THORN,
            DISPEL_1,
            DISPEL_ALL,
            DISPEL_REPEAT,
            RECOVERY_1,
            RECOVERY_ALL,
            RECOVERY_REPEAT,
            REMOVE_DOT_BLEED,
            REMOVE_DOT_BLEED_REPEAT,
            REMOVE_DOT_POISON,
            REMOVE_DOT_POISON_REPEAT,
            REMOVE_DOT_BURN,
            REMOVE_DOT_BURN_REPEAT,
        }

        [Header("실제 액티브 효과 테스트")]
        [Header("<유닛 위에 마우스 커서를 올리고 N키로 발동>")]
        public List<string> testActiveEffectSetIDs;


        #region Passive Trigger

        [Header("TRIGGER 타입 패시브 효과 추가")]
        [Header("<??? 키로 발동>")]
        public List<string> testTriggerPassiveEffectIDs;

        #endregion

        /// <summary>
        /// Reads the tables through the live Contexts, so it only runs in play mode. Outside play
        /// mode it logs a message and leaves both lists as they were.
        /// </summary>
        void LoadUnitData()
        {
            if (!Application.isPlaying) 
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }
            

            var effTable = Contexts.GameData.GameData.GetTable<UnitActiveSkillEffect>();
            ValueDropdownList<string> effectSetIDList = new ValueDropdownList<string>();
            // Rows are walked one at a time, so a set ID found in several rows is added once per
            // row. Each label takes its type from the first row that GetList returns for that ID;
            // for example, type BUFF with ID E1 gives "BUFF/E1".
            foreach (var effectSetID_s in effTable.GetRows().Select(gdEffect => gdEffect.effectSetID_s))
            {
                var first = Contexts.Meta.GD.GetList<UnitActiveSkillEffect>(effectSetID_s).First();
                string text = $"{first.type_s}/{effectSetID_s}";
                effectSetIDList.Add(text, effectSetID_s);
            }
            EffectSetIDs = effectSetIDList;
            

            var peTable = Contexts.GameData.GameData.GetTable<PassiveEffect_TRIGGER>();

            {
                ValueDropdownList<string> peIDList = new ValueDropdownList<string>();
                foreach (var effectID_s in peTable.GetRows().Select(gdEffect =>gdEffect.effectID_s))
                {
                    // The label's type comes from the resolved passive effect's PassiveEffectType,
                    // not from the table row itself.
                    var pe = Contexts.GameData.GameData.GetPE(effectID_s);
                    string text = $"{pe.PassiveEffectType.ToString()}/{effectID_s}";
                    peIDList.Add(text, effectID_s);
                }

                PassiveEffectIDs = peIDList;
                
            }
        }
        
        /// <summary>
        /// Both lists start empty, so anything that reads them before LoadUnitData runs gets no
        /// entries instead of null.
        /// </summary>
        private IEnumerable EffectSetIDs = new ValueDropdownList<string>();
        private IEnumerable PassiveEffectIDs = new ValueDropdownList<string>();

        public static ActiveEffectTestSO GetStatic()
        {
            // Whatever the asset service returns for this fixed path is passed straight through,
            // null included.
            return Contexts.Meta.AssetService.GetStaticSO<ActiveEffectTestSO>("so", "Battle/Config/ActiveEffectTest");
        }
    }
}
