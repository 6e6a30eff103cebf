/*
 * Popup that shows one gear's card, its grade, specialty and part icons, and its stat values.
 * Initialize stores the gear and its same-grade list, sets up a level control and an upgrade
 * control, then fills the card, icons and stat texts at upgrade 0. When either control changes,
 * UpdateOverviewInfo picks a gear from the same-grade list by level and redraws the basic stat and
 * the stat rows at the chosen upgrade. Each stat text comes from GetPassiveEffectStatInfo, which
 * reads the effect from game data and formats its value.
 */
namespace UI.CollectBook
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;
    using Text = UnityEngine.UI.Text;
    using GameData;
    using GameData.JsonObject;
    using Meta;

    public class UICollectBookGearDetailInfoPopup : T2MenuUI
    {
        /// <summary>
        /// Range for the upgrade control; the popup opens at the minimum.
        /// </summary>
        private const int MIN_GEAR_UPGRADE_VALUE = 0;
        private const int MAX_GEAR_UPGRADE_VALUE = 10;

        #region Serialized Member
        [SerializeField]
        private GameObject m_kGearCardObject;
        [SerializeField]
        private Transform m_kGradeIconPanel;
        [SerializeField]
        private Transform m_kSpecialtyIconPanel;
        [SerializeField]
        private Transform m_kGearPartIconPanel;
        [SerializeField]
        private LocalizedText m_kBasicStatTitleText;
        [SerializeField]
        private Text m_kBasicStatValueText;
        [SerializeField]
        private List<BasicStatRow> m_listStatRows;
        [SerializeField]
        private RectTransform m_kAbilityRowRootTransform;
        [SerializeField]
        private GameObject m_kEmptyAbilityTextObject;
        [SerializeField]
        private UIOverViewControl m_kLevelOverViewControl;
        [SerializeField]
        private UIOverViewControl m_kUpgradeOverViewControl;
        [SerializeField]
        private GameObject m_kEmptyBasicStatPanel;
        #endregion

        #region Private Memeber
        private Gear m_kGearInfo;
        /// <summary>
        /// UpdateOverviewInfo indexes this list by level minus one.
        /// </summary>
        private List<Gear> m_listSameGradeGearInfos;

        private IUnityAssetService s_kAssetService;
        private GameDataService s_kGameDataService;
        #endregion

        #region Public Methods
        public void Initialize(Gear kGearInfo, List<Gear> listSameGradeGearInfos)
        {
            // Minimum and maximum are both 1, so the level control gets a one-level range, which
            // maps to index 0.
            int nMinValue = 1;
            int nMaxValue = 1;

            m_kGearInfo = kGearInfo;
            m_listSameGradeGearInfos = listSameGradeGearInfos;
            s_kAssetService = Contexts.Meta.AssetService;
            s_kGameDataService = Contexts.GameData;

            m_kLevelOverViewControl.Initialize(nMinValue, nMaxValue, "GUIDE_Dungeon_Desc04", UpdateOverviewInfo);
            m_kUpgradeOverViewControl.Initialize(MIN_GEAR_UPGRADE_VALUE, MAX_GEAR_UPGRADE_VALUE, "GUIDE_Blacksmith_Desc06", UpdateOverviewInfo);

            UpdateGearCard();
            UpdateGearGradeIcon();
            UpdateSpecialtyIcon();
            UpdateGearPartIcon();
            UpdateGearBasicStatText(m_kGearInfo, MIN_GEAR_UPGRADE_VALUE);
            UpdateGearDetailStatRowTexts(m_kGearInfo, MIN_GEAR_UPGRADE_VALUE);
            UpdateGearSubAbilityList();
        }

        /// <summary>
        /// Swaps the GearCard component on the card object for a UICollectBookGearCard. The new
        /// component is initialized from the old one before the old one is destroyed, and Unity
        /// carries out Object.Destroy at the end of the frame.
        /// </summary>
        private void UpdateGearCard()
        {
            GearCard kTempGearCard = null;
            UICollectBookGearCard kTempUICollectBookGearCard = null;

            kTempGearCard = m_kGearCardObject.GetComponent<GearCard>();
            kTempUICollectBookGearCard = m_kGearCardObject.AddComponent<UICollectBookGearCard>();
            kTempUICollectBookGearCard.InitializeByDetailInfoPopup(kTempGearCard, m_kGearInfo);
            
            UnityEngine.Object.Destroy(kTempGearCard);
        }

        private void UpdateGearGradeIcon()
        {
            string strGradeIconPath = "Common/MonsterCardIcon/EquipmentGradeIcon/";

            //strGradeIconPath: Common/MonsterCardIcon/EquipmentGradeIcon/Common

            switch (m_kGearInfo.grade)
            {
                //Common
                case (int)GameEnums.GearGradeEnum.Common: strGradeIconPath += "Common"; break;

                //UnCommon
                case (int)GameEnums.GearGradeEnum.Uncommon: strGradeIconPath += "UnCommon"; break;
                
                //Rare
                case (int)GameEnums.GearGradeEnum.Rare: strGradeIconPath += "Rare"; break;
                
                //Epic
                case (int)GameEnums.GearGradeEnum.Epic: strGradeIconPath += "Epic"; break;
                
                //Legendary
                case (int)GameEnums.GearGradeEnum.Legendary: strGradeIconPath += "Legend"; break;

                // Any grade outside the five cases leaves the panel without an icon. Legendary
                // uses the file name Legend.
                default: return;
            }

            //strGradeIconPath: Common/MonsterCardIcon/EquipmentGradeIcon/UnCommon
            s_kAssetService.LoadAssetPrefabUI(strGradeIconPath).CreateInst(m_kGradeIconPanel, false);
        }

        private void UpdateSpecialtyIcon()
        {
            string strSpcialtyIconPath = "Images/Specialties/";
            // The specialty string is lower-cased, so BEAST gives Images/Specialties/beast.
            string strSpecialityName = m_kGearInfo.specialty.ToLower();
            s_kAssetService.LoadAssetPrefab("ui", strSpcialtyIconPath + strSpecialityName).CreateInst(m_kSpecialtyIconPanel, false);
        }

        private void UpdateGearPartIcon()
        {
            string strGearPartIconPath = "Common/DungeonDropIcon/";
            // The part name is upper-cased, unlike the specialty.
            string strGearPartName = m_kGearInfo.part.ToUpper();
            s_kAssetService.LoadAssetPrefabUI(strGearPartIconPath + strGearPartName).CreateInst(m_kGearPartIconPanel, false);
        }

        private void UpdateGearBasicStatText(Gear kGearInfo, int nUpgrade)
        {
            // Title and value come from the first effect ID, so a gear with no effects leaves them
            // as they are.
            if (kGearInfo.effectIDs.Count == 0)
            {
                return;
            }
            UIStatInfo kTempUIStatInfo = GetPassiveEffectStatInfo(kGearInfo, kGearInfo.effectIDs[0], nUpgrade);
            m_kBasicStatTitleText.SetText(kTempUIStatInfo.StatTitleTextID);
            // The format {0:0.#} keeps at most one decimal and drops a zero one, so 12.34 gives
            // 12.3 and 5.0 gives 5. The result fills the stat's value format.
            m_kBasicStatValueText.text = string.Format(kTempUIStatInfo.StatValueFormat, string.Format("{0:0.#}", kTempUIStatInfo.StatValue));
        }

        /// <summary>
        /// 장비의 Stat 텍스트를 업데이트한다.
        /// </summary>
        /// <param name="kGearInfo">Stat을 갱신할 장비의 정보</param>
        /// <param name="nUpgrade">강화도</param>
        private void UpdateGearDetailStatRowTexts(Gear kGearInfo, int nUpgrade)
        {
            // With no effects, the empty panel is shown and the rows are left as they are.
            if(kGearInfo.effectIDs.Count == 0)
            {
                m_kEmptyBasicStatPanel.SetActive(true);
                return;
            }

            int nGearStatEffectIDCount = kGearInfo.effectIDs.Count;
            string strEffectID = string.Empty;
            UIStatInfo kTempUIStatInfo = null;
            BasicStatRow kTempBasicStatRow = null;

            // Row i shows effect i, so m_listStatRows needs at least as many rows as there are
            // effect IDs. Rows past that count are not touched.
            for (int nIndex = 0; nIndex < nGearStatEffectIDCount; nIndex++)
            {
                kTempBasicStatRow = m_listStatRows[nIndex];
                strEffectID = kGearInfo.effectIDs[nIndex];
                kTempUIStatInfo = GetPassiveEffectStatInfo(kGearInfo, strEffectID, nUpgrade);

                kTempBasicStatRow.StatTypeText.SetText(kTempUIStatInfo.StatTitleTextID);
                kTempBasicStatRow.StatValueText.text = string.Format(kTempUIStatInfo.StatValueFormat, string.Format("{0:0.#}", kTempUIStatInfo.StatValue));
                kTempBasicStatRow.Panel.SetActive(true);
            }
        }

        /// <summary>
        /// The effect must be a PassiveEffect_STAT whose stat_s and applyType_s exactly match enum
        /// names. Enum.Parse throws on unknown names, and a failed cast gives null, which throws at
        /// the first field read.
        /// </summary>
        private UIStatInfo GetPassiveEffectStatInfo(Gear kGearInfo, string strEffectID, int nUpgrade)
        {
            PassiveEffect_STAT kTempPassiveEffect_Stat = s_kGameDataService.GameData.GetPE(strEffectID) as PassiveEffect_STAT;
            UIStatInfo kTempUIStatInfo = new UIStatInfo();

            kTempUIStatInfo.StatValueFormat = LocalizedText.GetGearStatValuFormatText(
                (GameEnums.StatTypeEnum)Enum.Parse(typeof(GameEnums.StatTypeEnum), kTempPassiveEffect_Stat.stat_s),
                (GameEnums.StatApplyTypeEnum)Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), kTempPassiveEffect_Stat.applyType_s));

            // This value depends on nUpgrade, which is how the upgrade control changes the numbers
            // shown.
            kTempUIStatInfo.StatValue = s_kGameDataService.GetGearPassiveEffectStatValue(kGearInfo, strEffectID, nUpgrade, false);
            kTempUIStatInfo.StatTitleTextID = LocalizedText.GetStatTypeTextID((GameEnums.StatTypeEnum)Enum.Parse(typeof(GameEnums.StatTypeEnum), kTempPassiveEffect_Stat.stat_s));

            return kTempUIStatInfo;
        }

        private void UpdateGearSubAbilityList()
        {
            /* Sub Ability가 없으므로 일단 제외 시킨다. */
        }

        /// <summary>
        /// Both controls call this on change. The level is one-based, so level 1 reads index 0 of
        /// the same-grade list.
        /// </summary>
        private void UpdateOverviewInfo()
        {
            int nGearLevel = m_kLevelOverViewControl.CurrentValue - 1;
            int nGearUpgrade = m_kUpgradeOverViewControl.CurrentValue;
            Gear kTempGearInfo = m_listSameGradeGearInfos[nGearLevel];
            UpdateGearBasicStatText(kTempGearInfo, nGearUpgrade);
            UpdateGearDetailStatRowTexts(kTempGearInfo, nGearUpgrade);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            s_kAssetService = null;
            m_kGearInfo = null;

            m_kGearCardObject = null;

            m_kGradeIconPanel = null;

            m_kSpecialtyIconPanel = null;

            m_kGearPartIconPanel = null;

            m_kBasicStatTitleText = null;

            m_kBasicStatValueText = null;

            m_kAbilityRowRootTransform = null;

            m_kEmptyAbilityTextObject = null;

            m_listSameGradeGearInfos.Clear();
            m_listSameGradeGearInfos = null;

            // The overview controls get their own Destroy call before their references are
            // dropped.
            m_kLevelOverViewControl.Destroy();
            m_kLevelOverViewControl = null;

            m_kUpgradeOverViewControl.Destroy();
            m_kUpgradeOverViewControl = null;
        }
        #endregion

        /// <summary>
        /// Serializable so rows can be set in the inspector. Each row pairs a panel with its title
        /// and value texts.
        /// </summary>
        [Serializable]
        public class BasicStatRow
        {
            public GameObject Panel;
            public LocalizedText StatTypeText;
            public Text StatValueText;
        }
    }
}
