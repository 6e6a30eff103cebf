/*
 * Fills paired title and value texts with a gear's stat effects, one pair per id in
 * kGearData.effectIDs, matched by index. Initialize first blanks every pair, then fills them by
 * type. GEAR and COLD_GEAR show each effect's major value followed by a green signed difference up
 * to the stat computed at the gear's upgrade. GEAR also adds a region bonus to that difference
 * when the unit's region equals the gear's. VALU_OBJ prints the stat computed at upgrade 0 in the
 * stat's format. Both lists need at least as many entries as there are effect ids.
 */
using Meta;
using System.Collections.Generic;
using UI.CollectBook;
using UnityEngine;
using UnityEngine.UI;

namespace UI.GearDetailInfoPopup
{
    public class UIGearStatInfo : MonoBehaviour
    {
        #region SerilizeFiled

        /// <summary>
        /// Titles and values are paired by index, and blanking walks both by the title count. The
        /// value list must therefore be at least as long as this one.
        /// </summary>
        [SerializeField] private List<LocalizedText> m_listStatTitleTexts;
        [SerializeField] private List<Text> m_listStatValuTexts;
        #endregion

        #region Public methods

        public void Initialize(EGearDetailInfoType eType, GameData.JsonObject.Gear kGearData, int nGearEntityID, int nUnitEntityID)
        {
            SetDisabledStatTexts();

            switch (eType)
            {
                case EGearDetailInfoType.GEAR:
                    SetStatTextsByGear(kGearData, nGearEntityID, nUnitEntityID);
                    break;

                case EGearDetailInfoType.COLD_GEAR:
                    SetStatTextsByColdGear(kGearData, nGearEntityID);
                    break;

                case EGearDetailInfoType.VALU_OBJ:
                    SetStatTextsByValuObj(kGearData);
                    break;

            }
        }
        #endregion

        #region Private methods
        
        /// <summary>
        /// Slots past the gear's effect count stay blank after filling.
        /// </summary>
        private void SetDisabledStatTexts()
        {
            for(int i = 0; i < m_listStatTitleTexts.Count; i++)
            {
                m_listStatTitleTexts[i].SetText("");
                m_listStatValuTexts[i].text = "";
            }
        }

        private void SetStatTextsByValuObj(GameData.JsonObject.Gear kGearData)
        {
            // Items shown as a ValuObj are computed at upgrade 0.
            List<string> listEffect = kGearData.effectIDs;
            int nUpgrade = 0;
            UIStatInfo statInfo = null;

            for(int i = 0; i < listEffect.Count; i++)
            {
                statInfo    = GetPassiveEffectStatInfoByGearData(kGearData, listEffect[i], nUpgrade);
                
                SetStatTitleText(m_listStatTitleTexts[i],statInfo.StatTitleTextID);
                // The same statInfo is passed as both arguments, so SetStatValueText takes its
                // equal-values branch and prints only the formatted value.
                SetStatValueText(m_listStatValuTexts[i],statInfo,statInfo);
            }




        }

        private void SetStatTextsByColdGear(GameData.JsonObject.Gear kGearData, int nEntityID)
        {
            // The upgrade level comes from the cold gear id object, not from a gear upgrade
            // component.
            int nUpgrade = Contexts.World.GetEntityWithId(nEntityID).worldArmoryColdGearIDObj.CGIDObj.upgrade;

            List<string> listEffect = kGearData.effectIDs;
            
            for(int i = 0; i < listEffect.Count; i++)
            {
                string      effectID    = listEffect[i];
                LocalizedText textTitle = m_listStatTitleTexts[i];
                Text        textValue   = m_listStatValuTexts[i];

                GameData.JsonObject.PassiveEffect  pe = Contexts.GameData.GameData.GetPE(effectID);

                double      upgradeValue            = pe.GetEffectMajorValue();
                string      upgradeText             = pe.GetEffectTextWithoutValue(upgradeValue);

                // pureValue is the computed stat minus the major value. With a computed 120 and a
                // major 100 it is 20, shown as the 100 text followed by a green " + " and the 20
                // text.
                double      pureValue               = Contexts.GameData.GetGearPassiveEffectStatValue(kGearData, effectID, nUpgrade, false);
                pureValue                          -= upgradeValue;

                string      pureText                = pe.GetEffectTextWithoutValue(pureValue);

                textTitle.SetText(pe.GetEffectTextHead());

                // A negative difference takes the " - " branch. Zero shows only the base text, or
                // an empty string if that text is null.
                if(0 < pureValue)
                    textValue.text = upgradeText + "<color=#008000ff> + " + pureText + "</color>";

                else if(pureValue < 0)
                    textValue.text = upgradeText + "<color=#008000ff> - " + pureText + "</color>";

                else if(0 == pureValue)
                    textValue.text = upgradeText ?? "";
            }
        }

        private void SetStatTextsByGear(GameData.JsonObject.Gear kGearData, int nGearEntityID, int nUnitEntityID)
        {
            // This upgrade level is read from the gear entity's worldGearUpgrade component.
            int nUpgrade            = Contexts.World.GetEntityWithId(nGearEntityID).worldGearUpgrade.Value;
            List<string> listEffect = kGearData.effectIDs;

            string unitRegion   = Contexts.World.GetEntityWithId(nUnitEntityID).worldGDUnit.GDUnit.region_s;
            string gearRegion   = kGearData.region;
            float  unitRegionBuffPerecnt = Contexts.GetConstant<float>("GEAR_REGION_BUFF_PCT");

            for(int i = 0; i < listEffect.Count; i++)
            {
                string      effectID    = listEffect[i];
                LocalizedText textTitle = m_listStatTitleTexts[i];
                Text        textValue   = m_listStatValuTexts[i];

                GameData.JsonObject.PassiveEffect  pe = Contexts.GameData.GameData.GetPE(effectID);

                double      upgradeValue            = pe.GetEffectMajorValue();
                string      upgradeText             = pe.GetEffectTextWithoutValue(upgradeValue);

                double      pureValue               = Contexts.GameData.GetGearPassiveEffectStatValue(kGearData, effectID, nUpgrade, false);
                pureValue                          -= upgradeValue;

                // A region match adds major value × pct / 100. With major 100, pct 10 and computed
                // 120, pureValue becomes 20 + 10 = 30.
                if(unitRegion == gearRegion)
                    pureValue += upgradeValue * (unitRegionBuffPerecnt / 100f);

                string      pureText                = pe.GetEffectTextWithoutValue(pureValue);

                textTitle.SetText(pe.GetEffectTextHead());

                if(0 < pureValue)
                    textValue.text = upgradeText + "<color=#008000ff> + " + pureText + "</color>";

                else if(pureValue < 0)
                    textValue.text = upgradeText + "<color=#008000ff> - " + pureText + "</color>";

                else if(0 == pureValue)
                    textValue.text = upgradeText ?? "";
            }
        }
        
        /// <summary>
        /// Reactivates the title object if it was hidden before setting its key.
        /// </summary>
        private void SetStatTitleText(LocalizedText kText, string strTextID)
        {
            if(!kText.gameObject.activeSelf)
                kText.gameObject.SetActive(true);

            kText.SetText(strTextID);
        }

        /// <summary>
        /// Equal values print once with at most one decimal. Otherwise the pure value is printed,
        /// then two spaces and a green "+ diff" with up to two decimals. Upgrade 12.5 and pure 10
        /// give the formatted 10 followed by "  + 2.5" in green.
        /// </summary>
        private void SetStatValueText(Text kUIText, UIStatInfo kUpgradeStatInfo, UIStatInfo kPureStatInfo)
        {
            UIStatInfo  diffStatInfo = new UIStatInfo();
            string      strValue      = string.Empty;
            string      strDiffValue  = string.Empty.PadLeft(2);

            if(!kUIText.gameObject.activeSelf)
                kUIText.gameObject.SetActive(true);

            diffStatInfo.StatTitleTextID    = kPureStatInfo.StatTitleTextID;
            diffStatInfo.StatValueFormat    = kPureStatInfo.StatValueFormat;
            diffStatInfo.StatValue          = (kUpgradeStatInfo.StatValue - kPureStatInfo.StatValue);

            if(kUpgradeStatInfo.StatValue == kPureStatInfo.StatValue)
            {
                kUIText.text = string.Format(kUpgradeStatInfo.StatValueFormat, string.Format("{0:0.#}",kUpgradeStatInfo.StatValue));
                return;
            }

            strValue      = string.Format(kPureStatInfo.StatValueFormat, string.Format("{0:0.#}",kPureStatInfo.StatValue));
            strDiffValue += string.Format("<color=#008000ff> + {0:0.##}</color>", diffStatInfo.StatValue);

            kUIText.text = strValue + strDiffValue;
        }

        private UIStatInfo GetPassiveEffectStatInfoByGearData(GameData.JsonObject.Gear kGearInfo, string strEffectID, int nUpgrade)
        {
            // Enum.Parse throws if stat_s or applyType_s is not a name in its enum.
            GameData.JsonObject.PassiveEffect_STAT peStat = Contexts.GameData.GameData.GetPE(strEffectID) as GameData.JsonObject.PassiveEffect_STAT;

            return new UIStatInfo
            {
                StatValueFormat = LocalizedText.GetGearStatValuFormatText((GameEnums.StatTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatTypeEnum)  , (string)peStat.stat_s))
                                    , (GameEnums.StatApplyTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), (string)peStat.applyType_s))),
                StatValue       = Contexts.GameData.GetGearPassiveEffectStatValue(kGearInfo, strEffectID, nUpgrade, false),
                StatTitleTextID = peStat.GetEffectTextHead()
            };
        }

        
        /// <summary>
        /// Same shape as the data-based builder, but the value comes from the gear entity at the
        /// given upgrade.
        /// </summary>
        private UIStatInfo GetPassiveEffectStatInfoByGearEntity(WorldEntity kGearEntity, string strEffectID, int nUpgrade)
        {
            GameData.JsonObject.PassiveEffect_STAT peStat = Contexts.GameData.GameData.GetPE(strEffectID) as GameData.JsonObject.PassiveEffect_STAT;

            return new UIStatInfo
            {
                StatValueFormat = LocalizedText.GetGearStatValuFormatText((GameEnums.StatTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatTypeEnum)  , (string)peStat.stat_s))
                                    , (GameEnums.StatApplyTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), (string)peStat.applyType_s))),
                StatValue       = kGearEntity.GetGearPassiveEffectStatValue(strEffectID, nUpgrade),
                StatTitleTextID = peStat.GetEffectTextHead()
            };
        }

        /// <summary>
        /// Like the entity builder above, but it asks the entity for its pure value and takes no
        /// upgrade argument.
        /// </summary>
        private UIStatInfo GetPassiveEffectPureStatInfoByGearEntity(WorldEntity kGearEntity, string strEffectID)
        {
            GameData.JsonObject.PassiveEffect_STAT peStat = Contexts.GameData.GameData.GetPE(strEffectID) as GameData.JsonObject.PassiveEffect_STAT;

            return new UIStatInfo
            {
                StatValueFormat = LocalizedText.GetGearStatValuFormatText((GameEnums.StatTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatTypeEnum)  , (string)peStat.stat_s))
                                    , (GameEnums.StatApplyTypeEnum) (System.Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), (string)peStat.applyType_s))),
                StatValue       = kGearEntity.GetGearPassiveEffectPureStatValue(strEffectID),
                StatTitleTextID = peStat.GetEffectTextHead()
            };
        }

        /// <summary>
        /// Empties both serialized lists, then drops the references.
        /// </summary>
        void OnDestroy()
        {
            m_listStatTitleTexts.Clear();
            m_listStatValuTexts.Clear();
            m_listStatTitleTexts = null;
            m_listStatValuTexts  = null;   
        }
        #endregion
    }
}
