/*
 * Shows the details of one gear item in one of three modes: an owned gear entity, an armory cold
 * gear entity, or static gear data carried by a ValuObj. Initialize resolves the gear data for the
 * mode, and UpdateDetailInfo hands the mode, the IDs and that data to each sub-panel. The enchant
 * and upgrade buttons check that their content is unlocked, then close this popup and open the
 * matching menu for the gear entity. The change button opens the equip select popup for the unit's
 * slot and relays its finish events after closing this popup.
 */
using FF;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using FF.Types.Valu;
using FENVOLIA.Backend;

namespace UI.GearDetailInfoPopup
{
    public class UIGearDetailInfoPopup : T2MenuUI
    {
        [SerializeField]
        private UIGearTitleInfo m_kTitleInfo;

        [SerializeField]
        private UIGearIconInfo m_kIconInfo;

        [SerializeField]
        private UIGearTotalPowerInfo m_kTotalPowerInfo;

        [SerializeField]
        private UIGearPartSpecialtyInfo m_kSpecialtyInfo;

        [SerializeField]
        private UIGearRegionInfo m_kRegionInfo;

        [SerializeField]
        private UIGearStatInfo m_kStatInfo;

        [SerializeField]
        private UIGearRegionBuffInfo m_kRegionBuffInfo;

        [SerializeField]
        private UIGearEnchantInfo m_kEnchantInfo;

        [SerializeField]
        private UIGearRegionSetEffectInfo m_kSetEffectInfo;

        [SerializeField]
        private UIGearButtonInfo m_kButtonInfo;

        private int m_nUnitEntityID = -1;

        private int m_nGearEntityID = -1;

        private WorldContext s_kWorldContext;
        private GameData.JsonObject.Gear m_kGearData;
        private EGearDetailInfoType m_ePopupType;
        private ValuObj m_kValuObj;

        public UnityEvent EquipFinishedEvent;

        public UnityEvent UnequipFinishedEvent;

        public UnityEvent ReplaceFinishedEvent;

        // 초기화 처리
        public void Initialize(EGearDetailInfoType eType, int nGearEntityID, int nUnitEntityID = -1, ValuObj kValuObj = null)
        {
            s_kWorldContext = Contexts.World;

            m_ePopupType = eType;
            m_nUnitEntityID = nUnitEntityID;
            m_nGearEntityID = nGearEntityID;
            m_kValuObj = kValuObj;

            // The entity is looked up in every mode, but only GEAR and COLD_GEAR read it. In
            // VALU_OBJ mode the equip select popup passes -1, and the data comes from the
            // ValuObj's gear ID.
            WorldEntity kGearEntity = Contexts.World.GetEntityWithId(nGearEntityID);
            switch (eType)
            {
                case EGearDetailInfoType.GEAR:
                    m_kGearData = kGearEntity.worldGDGear.GDGear;
                    break;
                case EGearDetailInfoType.COLD_GEAR:
                    m_kGearData = kGearEntity.worldArmoryColdGearIDObj.GDGear;
                    break;
                case EGearDetailInfoType.VALU_OBJ:
                    m_kGearData = Contexts.GameData.Get<GameData.JsonObject.Gear>(kValuObj.GER.gearID);
                    break;
                default:
                    // Any other type, such as NONE, returns before UpdateDetailInfo and leaves the
                    // sub-panels unset.
                    return;
            }
            UpdateDetailInfo();
        }

        // 상세 정보를 갱신합니다.
        private void UpdateDetailInfo()
        {
            string strGearName = Meta.GameDataService.GetGearName(m_kGearData);
            m_kTitleInfo.Initialize(strGearName, m_kGearData.grade);
            m_kIconInfo.Initialize(m_ePopupType, m_nUnitEntityID, m_nGearEntityID, m_kValuObj);
            m_kTotalPowerInfo.Initialize(m_ePopupType, m_kGearData, m_nGearEntityID);
            m_kSpecialtyInfo.Initialize(m_kGearData.Part, m_kGearData.Specialty);
            m_kRegionInfo.Initialize(m_ePopupType,m_kGearData.region);
            m_kStatInfo.Initialize(m_ePopupType, m_kGearData, m_nGearEntityID, m_nUnitEntityID);
            m_kRegionBuffInfo.Initialize(m_ePopupType, m_nUnitEntityID, m_kGearData.region);
            m_kEnchantInfo.Initialize(m_ePopupType, m_kGearData, m_nGearEntityID);
            m_kSetEffectInfo.Initialize(m_ePopupType, m_nUnitEntityID, m_kGearData);
            // The button panel receives the grade and entity ID for its upgrade badge. In
            // COLD_GEAR and VALU_OBJ modes it hides itself before using them.
            m_kButtonInfo.Initialize(m_ePopupType, m_kGearData.grade, m_nGearEntityID);
        }

        // 장비 마법봉인 버튼을 눌렀을 때 호출합니다.
        public void OnClickGearEnchantButton()
        {
            string strContentID = "gear_enchant";
            if (Contexts.World.IsUnlocked(strContentID))
            {
                // This popup closes before the enchant menu opens, and the menu receives the gear
                // entity ID.
                this.Close();
                FF.UIOpener.OpenMenuUI("ui_unitdetailinfo", "Enchant/Enchant", (go) =>
                {
                    go.GetComponent<Enchant.GearMagicEnchant>().Initialize(m_nGearEntityID);
                });
            }
            else
            {
                FF.UIOpener.OpenRequireUnlockToastMessage(strContentID);
            }
        }

        private void UpdateEnchantIcon()
        {
            m_kEnchantInfo.UpdateEnchantIcon(m_nGearEntityID);
        }

        // 장비 강화 버튼을 눌렀을 때 호출합니다.
        public void OnClickUpgradeButton()
        {
            string strContentID = "gear_upgrade";
            if (Contexts.World.IsUnlocked(strContentID))
            {
                WorldEntity kGearEntity = Contexts.World.GetEntityWithId(m_nGearEntityID);
                // This uses the same cap as the button badge. At the cap a toast is shown and this
                // popup stays open.
                if (kGearEntity.worldGearUpgrade.Value < Contexts.GetConstant<int>("GEAR_MAX_UPGRADE"))
                {
                    this.Close();
                    FF.UIOpener.OpenMenuUI("ui_gear", "Reinforce/Reinforce", (go) =>
                    {
                        go.GetComponent<GearUpgrade.GearUpgradeMenu>().Initialize(m_nGearEntityID);
                    });
                }
                else
                {
                    FF.UIOpener.OpenToastMessage("GEAR_DETAIL_INFO_MAX_UPGRADED_GEAR");
                }
            }
            else
            {
                FF.UIOpener.OpenRequireUnlockToastMessage(strContentID);
            }
        }

        // 장비 교체 버튼을 눌렀을 때 호출합니다.
        public void OnClickChangeButton()
        {
            // 장착가능한 장비 정보가 있을시 장비선택 패널 표시합니다.
            WorldEntity kUnitEntity = Contexts.World.GetEntityWithId(m_nUnitEntityID);

            // Uses the GUID the unit wears in this gear's part, not this popup's gear entity. When
            // that slot holds nothing, the button does nothing.
            string strGearGuid = kUnitEntity.GetUnitGearGuidForPart(m_kGearData.Part);
            if (string.IsNullOrEmpty(strGearGuid))
            {
                return;
            }

            FF.UIOpener.OpenMenuUI(
                "ui_unitdetailinfo",
                "UnitDetailInfoEquipGear",
                (go) =>
                {
                    UI.EquipSelect.UIGearEquipSelectPopup equipSelectPopup = go.GetComponent<UI.EquipSelect.UIGearEquipSelectPopup>();
                    equipSelectPopup.Initialize(m_nUnitEntityID, strGearGuid, m_kGearData.Part);
                    // The select popup has already closed itself when these events fire. This
                    // popup then closes too and relays the event to its own listeners.
                    equipSelectPopup.EquipFinishedEvent.AddListener(() =>
                    {
                        base.Close();
                        EquipFinishedEvent.Invoke();
                    });
                    equipSelectPopup.ReplaceFinishedEvent.AddListener(() =>
                    {
                        base.Close();
                        ReplaceFinishedEvent.Invoke();
                    });
                }
            );
        }

        // 뒤로가기 버튼
        public void OnClickBackButton()
        {
            this.Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickBackButton();
        }

        private void OnUnequipGearResponse(L3FuncRes l3FuncRes)
        {
            // Listeners are notified last, after the reply's changes are applied, the popup is
            // closed and the unequip sound is played.
            FuncResBase funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
            Contexts.World.ApplyChanges(funcRes);
            this.Close();
            Controllers.AudioController.PlaySFX("UI_UNEQUIP", false);
            this.UnequipFinishedEvent.Invoke();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kTitleInfo = null;
            m_kIconInfo = null;
            m_kTotalPowerInfo = null;
            m_kSpecialtyInfo = null;
            m_kRegionInfo = null;
            m_kStatInfo = null;
            m_kRegionBuffInfo = null;
            m_kEnchantInfo = null;
            m_kSetEffectInfo = null;
            m_kButtonInfo = null;

            // 장비정보 관련 상태 초기화
            s_kWorldContext = null;
            m_kGearData = null;
            m_ePopupType = EGearDetailInfoType.NONE;
            // Both IDs return to -1, the same value as their field initialisers.
            m_nUnitEntityID = -1;
            m_nGearEntityID = -1;
            m_kValuObj = null;
        }
    }
}
