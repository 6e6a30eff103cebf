/*
 * Lists the gear a unit can put into one slot and equips the chosen item through the server.
 * Initialize stores the unit, the slot and the worn GUID, builds a GearOrColdGearFindSortHelper
 * and fills one row per sorted candidate. It shows the worn item only when a GUID was given. A
 * row's equip callback sends cold gear to PutOnGear and owned gear to SwitchGear. Each of these
 * records beforehand whether the slot was filled, and on a successful reply it applies the
 * changes, closes the popup and raises ReplaceFinishedEvent or EquipFinishedEvent. OnDestroy
 * returns the pooled icon and drops listeners.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.Icons;
using Utilities;
using UnityEngine.Events;
using FF.Types.Valu;
using FENVOLIA.Backend;
using FF.Res;
using FENVOLIA;

namespace UI.EquipSelect
{
    public class UIGearEquipSelectPopup : T2MenuUI
    {
        private int m_nUnitEntityID = -1;                      // 유닛 엔티티 ID

        [SerializeField]
        private GameObject m_kEquipedGearIconPanelObject;      // 현재 착용중인 장비 아이콘 오브젝트

        [SerializeField]
        private Transform m_kGearIconBase;                     // 현재 착용중인 장비 아이콘이 배치될 오브젝트

        [SerializeField]
        private UnityEngine.UI.Text m_kGearTotalPowerText;     // 장비 종합전투력 표시 텍스트

        [SerializeField]
        private Transform m_kListContent;                      // 선택된 유닛의 장비 행이 배치될 컨텐츠

        [HideInInspector]
        public UnityEvent EquipFinishedEvent;                  // 신규 장비 착용/ 수령 장비 착용이 완료되면 발행하는 이벤트 핸들러
        [HideInInspector]
        public UnityEvent ReplaceFinishedEvent;                // 장비 교체가 완료되면 발행하는 이벤트 핸들러

        private string m_strGearGUID;                          // 현재 착용중인 장비 guid
        private GameEnums.GearPart m_eGearPart;                // 현재 선택된 장비 슬롯 부위

        private GearIcon m_kGearIcon = null;                   // 현재 착용중인 장비 아이콘

        private GearOrColdGearFindSortHelper m_kFindSortHelper = null;

        // 초기화 처리
        public void Initialize(int nUnitEntityID, GameEnums.GearPart ePart)
        {
            // An empty GUID means nothing is worn in the slot. No candidate is removed from the
            // list, and the worn-item panel is hidden.
            Initialize(nUnitEntityID, string.Empty, ePart);
        }

        public void Initialize(int nUnitEntityID, string strGearGUID, GameEnums.GearPart ePart)
        {
            m_nUnitEntityID = nUnitEntityID;
            m_strGearGUID = strGearGUID;
            m_eGearPart = ePart;

            m_kFindSortHelper = new GearOrColdGearFindSortHelper();
            // The helper must hold the unit ID before sorting, because its cold gear filter and
            // its region-based keys read the stored ID.
            m_kFindSortHelper.Initialize(m_nUnitEntityID);

            Contexts.World.GetEntityWithWorldGearGuid(strGearGUID);
            // The worn GUID is passed so that the worn item is left out of the rows.
            List<WorldEntity> wholeGearEntityList = m_kFindSortHelper.SortWholeGearData(nUnitEntityID, strGearGUID, ePart);
            SetGearRows(wholeGearEntityList);

            if (!string.IsNullOrEmpty(m_strGearGUID))
            {
                SetEquipedGearInfo(m_strGearGUID);
            }
            else
            {
                m_kEquipedGearIconPanelObject.SetActive(false);
            }
        }

        // 현재 착용중인 장비 정보를 설정합니다.
        private void SetEquipedGearInfo(string strGearGUID)
        {
            m_kEquipedGearIconPanelObject.SetActive(true);
            WorldEntity gearEntity = Contexts.World.GetEntityWithWorldGearGuid(strGearGUID);

            GameData.JsonObject.Gear gearData = gearEntity.worldGDGear.GDGear;
            // The icon and the hold popup are built from a ValuObj holding the gear's data id with
            // count 1, not from the entity. The upgrade level is applied to the icon separately.
            ValuObj kEquipedGearObj = ValuObj.CreateValuGER(gearData.id, 1);

            string strUnitRegion = Contexts.World.GetEntityWithId(m_nUnitEntityID).worldGDUnit.GDUnit.region_s;
            long gearTotalPower = gearEntity.GetGearTotalPower(strUnitRegion);

            // 장비 아이콘 배치
            m_kGearIcon = IconPool.Instance.Get(kEquipedGearObj, m_kGearIconBase, false) as GearIcon;
            m_kGearIcon.gameObject.SetActive(true);
            m_kGearIcon.TouchPanel.SetActive(false);
            m_kGearIcon.SetUpgrade(gearEntity.worldGearUpgrade.Value);
            m_kGearIcon.SetActiveHoldEventTrigger(true);

            m_kGearIcon.HoldEvent.AddListener((eventData) =>
            {
                FF.UIOpener.OpenMenuUI("ui_gear", "GearDetailInfoPopup", (go) =>
                {
                    // VALU_OBJ mode with -1 for both the gear and unit IDs makes the detail popup
                    // take its gear data from the ValuObj.
                    go.GetComponent<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>().Initialize(UI.GearDetailInfoPopup.EGearDetailInfoType.VALU_OBJ, -1, -1, ValuObj.CreateValuGER(gearData.id, 1));
                });
            });

            // 장비 종합 전투력 설정
            m_kGearTotalPowerText.text = FFInteger.FormattedStr(gearTotalPower, FFInteger.FormatType.Comma);
        }

        // 선택된 유닛에 대한 목록을 셋팅합니다.
        private void SetGearRows(List<WorldEntity> listWholeGearEntites)
        {
            string strUnitRegion = Contexts.World.GetEntityWithId(m_nUnitEntityID).worldGDUnit.GDUnit.region_s;
            // Creates one row per entity, following the sorted order. Each row gets the unit's
            // region and calls OnClickEquipButton with its entity ID.
            for (int i = 0; i < listWholeGearEntites.Count; i++)
            {
                GameObject gearRowObject = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitdetailinfo", "UnitDetailInfoEquipGearRow").CreateInst(m_kListContent, false);
                GearEquipSelectRow gearRow = gearRowObject.GetComponent<GearEquipSelectRow>();
                gearRow.Initialize(listWholeGearEntites[i], strUnitRegion);
                gearRow.FuncOnClickEquip = OnClickEquipButton;
            }
        }

        // 장비 착용/교체 버튼
        private void OnClickEquipButton(int nGearOrColdGearEntityID)
        {
            WorldEntity gearEntity = Contexts.World.GetEntityWithId(nGearOrColdGearEntityID);
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(m_nUnitEntityID);

            string strCurrEquipedGearGuid = unitEntity.GetUnitGearGuidForPart(m_eGearPart);
            string strUnitGuid = string.Empty;
            string strGearGuid = string.Empty;
            string strGearPart = string.Empty;

            // Cold gear is equipped by its armory ID. Owned gear is switched by its GUID, with the
            // slot's part sent as the enum name string.
            if (m_kFindSortHelper.IsColdGear(gearEntity))
            {
                PutOnGear(unitEntity.worldUnitGuid.Value, gearEntity.worldArmoryColdGearID.Value);
            }
            else
            {
                strUnitGuid = unitEntity.worldUnitGuid.Value;
                strGearGuid = gearEntity.worldGearGuid.Value;
                strGearPart = m_eGearPart.ToString();
                SwitchGear(strUnitGuid, strGearGuid, strGearPart);
            }
            return;
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        private void PutOnGear(string strUnitGuid, string strColdGearUnitGuid)
        {
            WorldEntity unitE = Contexts.World.GetEntityWithWorldUnitGuid(strUnitGuid);
            GameData.JsonObject.Gear dGear = Contexts.World.GetEntityWithWorldArmoryColdGearID(strColdGearUnitGuid).worldArmoryColdGearIDObj.GDGear;
            // This is read before the request, so it reflects the slot as it was before the server
            // change. The hasUnitGear check keeps the part lookup from running on a unit without a
            // gear component.
            bool replacing = unitE.hasUnitGear && (unitE.GetUnitGearGuidForPart(dGear.Part) != null);

            // The request carries unitGuid, coldGearUnitGuid and onlyFirstInSet set to false,
            // added through the chained AddPD calls. Nothing in this callback runs on a reply that
            // is not OK.
            SimpleNetwork.GetInstance().LockEncryptTrans("gear/putOnGearV2", delegate (L3FuncRes l3FuncRes)
            {
                GearPutOnGearV2 funcRes = FuncHelper.FuncResFromL3Res<GearPutOnGearV2>(l3FuncRes);
                if (funcRes.IsOK)
                {
                    Contexts.World.ApplyChanges(funcRes);
                    FF.UIOpener.CloseLoadingUI("gear/putOnGearV2");
                    // The popup closes before the slot is updated and the event is raised, so
                    // listeners run after it is gone.
                    base.Close();

                    if (replacing)
                    {
                        // When the slot was already filled, the reply's gearUpdated is registered
                        // as a user-owned world gear and the slot points at its guid. A fresh
                        // equip points the slot at newGearGuid instead.
                        Contexts.WorldInstService.CreateWorldInstGear(funcRes.gearUpdated, isUserOwned: true);
                        unitE.SetUnitGear(dGear.part, funcRes.gearUpdated.guid);
                        ReplaceFinishedEvent?.Invoke();
                    }
                    else
                    {
                        unitE.SetUnitGear(dGear.part, funcRes.newGearGuid);
                        EquipFinishedEvent?.Invoke();
                    }
                }
            }).AddPD(new ValuKVPair
            {
                Key = "unitGuid",
                VA = ValuAtom.CreateUnwrapped(strUnitGuid)
            }).AddPD(new ValuKVPair
            {
                Key = "coldGearUnitGuid",
                VA = ValuAtom.CreateUnwrapped(strColdGearUnitGuid)
            }).AddPD(new ValuKVPair
            {
                Key = "onlyFirstInSet",
                VA = ValuAtom.CreateUnwrapped(false)
            });
        }

        private void SwitchGear(string strUnitGuid, string strGearGuid, string strGearPart)
        {
            // The unit's gear component is queried with the part name string, the same value that
            // is sent as gearPart.
            bool replacing = Contexts.World.GetEntityWithWorldUnitGuid(strUnitGuid).unitGear.Has(strGearPart);

            SimpleNetwork.GetInstance().LockEncryptTrans("gear/switchGear", delegate (L3FuncRes l3FuncRes)
            {
                GearSwitchGear funcRes = FuncHelper.FuncResFromL3Res<GearSwitchGear>(l3FuncRes);
                if (funcRes.IsOK)
                {
                    Contexts.World.ApplyChanges(funcRes);
                    FF.UIOpener.CloseLoadingUI("gear/switchGear");
                    base.Close();

                    if (replacing)
                    {
                        ReplaceFinishedEvent?.Invoke();
                    }
                    else
                    {
                        EquipFinishedEvent?.Invoke();
                    }
                }
            }).AddPD(new ValuKVPair
            {
                Key = "unitGuid",
                VA = ValuAtom.CreateUnwrapped(strUnitGuid)
            }).AddPD(new ValuKVPair
            {
                Key = "gearGuid",
                VA = ValuAtom.CreateUnwrapped(strGearGuid)
            }).AddPD(new ValuKVPair
            {
                Key = "gearPart",
                VA = ValuAtom.CreateUnwrapped(strGearPart)
            });
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // 캐싱한 Icon object 반환
            if (m_kGearIcon != null)
            {
                // The worn icon was taken from IconPool in SetEquipedGearInfo, so it is handed
                // back to the pool here.
                GameObjectPool<string, Icon>.Return(m_kGearIcon);
                m_kGearIcon = null;
            }

            m_kEquipedGearIconPanelObject = null;
            m_kListContent = null;

            // Handlers added by the opener are cleared before the events are dropped.
            EquipFinishedEvent.RemoveAllListeners();
            ReplaceFinishedEvent.RemoveAllListeners();
            EquipFinishedEvent = null;
            ReplaceFinishedEvent = null;

            m_kFindSortHelper.Destory();
            m_kFindSortHelper = null;
        }
    }
}
