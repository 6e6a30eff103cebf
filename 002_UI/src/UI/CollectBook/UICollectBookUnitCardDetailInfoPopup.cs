using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Res;
using GameData.JsonObject;
using Meta;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Badge;
using UI.Unit;
using UI.UnitCard;
using UI.UnitCard.Valu;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.CollectBook
{
    using Unit = GameData.JsonObject.Unit;

    /// <summary>
    /// UICollectBookUnitCardDetailInfoPopup, UICollectBookGallery에서 유닛 카드의 영역을 선택할 경우 그 선택한 카드에 대한 상세 정보를 보여주는 UI.
    /// </summary>
    public class UICollectBookUnitCardDetailInfoPopup : T2MenuUI
    {
        /// <summary>획득하고 오지 않은 유닛 보상 받기 버튼</summary>
        [SerializeField] private GameObject m_kAcquiredButton;

        /// <summary>획득 보상이 없는 유닛 버튼</summary>
        [SerializeField] private GameObject m_kUnacquiredButton;

        /// <summary>이미 보상을 획득한 유닛 버튼</summary>
        [SerializeField] private GameObject m_kAlreadyAcquiredButton;

        /// <summary>카드가 배치될 슬롯</summary>
        [SerializeField] private Transform m_kCardSlotPanel;

        /// <summary>이 팝업에서 보여지는 유닛트리카드</summary>
        [SerializeField] private ValuUnitCard m_kUnitTreeCard;

        /// <summary>유닛 특성 아이콘</summary>
        [SerializeField] private UnitSpecialtyIcon m_kUnitSpecialtyIcon;

        /// <summary>유닛 특성 설명 텍스트</summary>
        [SerializeField] private LocalizedText m_kSpecailtyText;

        /// <summary>유닛 출신 지역 아이콘이 배치될 슬롯</summary>
        [SerializeField] private Transform m_kRegionIconPanel;

        /// <summary>유닛 출신지역 설명 텍스트</summary>
        [SerializeField] private LocalizedText m_kRegionText;

        /// <summary>액티브 스킬 아이콘이 배치될 슬롯</summary>
        [SerializeField] private Transform m_kActiveSkillIconPanel;

        /// <summary>유닛 액티브 스킬 설명 텍스트</summary>
        [SerializeField] private LocalizedText m_kActiveSkillText;

        /// <summary>유닛이 가진 패시브 스킬의 아이콘 리스트 </summary>
        [SerializeField] private List<UnitDetailInfoPassiveSkillRow> m_listPassiveSkillIcons;

        /// <summary>패시브 스킬의 툴팁이 보여지기 전에 배경으로 가리기위한 오브젝트</summary>
        [SerializeField] private GameObject m_kToolTipBackground;

        /// <summary>유닛의 패시브 스킬의 툴팁</summary>
        [SerializeField] private UICollectBookPassiveSkillTooltip m_kToolTip;

        /// <summary>유닛의 스탯 상세 정보 List</summary>
        [SerializeField] private List<UnitDetailInfoStatRow> m_listStatRows;

        /// <summary>유닛의 해시태그가 들어갈 곳</summary>
        [SerializeField] private Transform m_kHashTagContentTransform;

        /// <summary>보상으로 지급되는 다이아몬드 수량</summary>
        [SerializeField] private Text m_kRewardAmount;

        /// <summary>이 팝업에 전달받은 유닛 정보</summary>
        private Unit m_kUnitInfo;

        /// <summary>유닛 스탯 정보</summary>
        private CollectBookUnitStatInfo m_kUnitStatInfo;

        /// <summary>돌아갈 유닛 트리로의 콜백</summary>
        private Action m_funcCallBackReturnTreeView;

        /// <summary>
        /// Cached from Contexts.Meta in Initialize; the region and active skill loaders use it, so
        /// both must run after it is set.
        /// </summary>
        private IUnityAssetService s_kAssetService;

        /// <summary>
        /// 스탯 상세 정보 팝업을 엽니다.
        /// </summary>
        public void OnClickStatDetailButton()
        {
            UIOpener.OpenMenuUI("ui_unitdetailinfo", "UnitDetailStatInfo", delegate (GameObject go)
                                                                           {
                                                                               go.GetComponent<UnitDetailStatInfo>().Init(m_kUnitStatInfo);
                                                                           });
        }

        /// <summary>
        /// 패시브 스킬 행을 클릭했을 때 해당 스킬의 툴팁을 띄우는 메서드
        /// </summary>
        /// <param name="row"> UnitDetailInfoPassiveSkillRow 클래스 </param>
        public void OnClickPassiveSkillRow(UnitDetailInfoPassiveSkillRow row)
        {
            OpenPassiveSkillTooltip(row.PassiveSkillID, new Vector2(0.5f, 0.5f), Vector3.zero);
        }

        /// <summary>
        /// 뒤로가기 버튼을 클릭했을 때 실행합니다.
        /// </summary>
        public void OnClickCloseButton()
        {
            Close();
            // The popup closes first, then the tree view is shown again through the callback.
            m_funcCallBackReturnTreeView?.Invoke();
        }

        /// <summary>
        /// 기초정보 버튼 클릭했을 때 실행
        /// </summary>
        private void OnClickBaseInfoIcon()
        {
            UIOpener.OpenMenuUI("ui_unitdetailinfo", "UnitBaseInfo", delegate (GameObject go)
                                                                     {
                                                                         go.GetComponent<UnitBaseInfo>().SetUnitByData(m_kUnitInfo);
                                                                     });
        }
        
        /// <summary>
        /// 보상 받기 버튼 클릭 시 실행할 메서드
        /// </summary>
        /// <param name="r_sReward">보상이 될 재화</param>
        private void OnClickRewardButton(string r_sReward)
        {
            // This is the live set held by the world component, not a copy; the success path adds
            // to it and then passes the same set back through Replace so listeners see a change.
            HashSet<string> oldOpenUnitIDs = Contexts.World.worldColBookUnitOpenReward.UnitIDs;

            ColBookTakeUnitOpenReward.Request(
                (FENVOLIA.Backend.L3FuncRes l3FuncRes) =>
                {
                    // The loading UI is closed before the result is checked, so it also closes
                    // when the request fails.
                    UIOpener.CloseLoadingUI("colbook/takeUnitOpenReward");
                    
                    ColBookTakeUnitOpenReward s_v3FuncRes =
                        FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<ColBookTakeUnitOpenReward>(l3FuncRes);
                    
                    // On failure nothing changes locally, so the reward button keeps offering the
                    // claim.
                    if (s_v3FuncRes.IsOK == true)
                    {
                        // ReSharper disable once PossibleNullReferenceException
                        Contexts.World.ApplyChanges(s_v3FuncRes);
                        // Changes are applied before the result popup opens, so the popup and
                        // currency displays reflect the new totals.
                        UIOpener.OpenCommonValuPopupUI(s_v3FuncRes.addValuResults);

                        // The unit is marked as claimed only after the server accepts, which keeps
                        // the local set in step with the backend.
                        oldOpenUnitIDs.Add(m_kUnitInfo.id_s);
                        Contexts.World.ReplaceWorldColBookUnitOpenReward(oldOpenUnitIDs);

                        // Refreshing the button now flips it to the already-claimed state without
                        // reopening the popup.
                        UpdateRewardButton(m_kUnitInfo);
                    }
                }, m_kUnitInfo.id_s);
        }

        #region Initializes

        /// <summary>
        /// 컬렉션 유닛 상세 정보 팝업 유닛 정보 설정 합니다.
        /// </summary>
        /// <param name="kUnitTreeInfo">UnitTree 정보</param>
        /// <param name="funcCallBackReturnTreeView">
        /// 뒤로가기를 했을 경우 돌아가기 위한 UnitTreeView 클래스의 Show 메서드
        /// </param>
        public void Initialize(UnitTree kUnitTreeInfo, Action funcCallBackReturnTreeView)
        {
            // The popup shows the unit that the tree entry points to; every setter below reads
            // this Unit, not the tree entry.
            Unit kUnit = Contexts.GameData.Get<Unit>(kUnitTreeInfo.unitID);
            m_kUnitInfo = kUnit;
            m_funcCallBackReturnTreeView = funcCallBackReturnTreeView;
            s_kAssetService = Contexts.Meta.AssetService;

            // 보상받기 버튼 조정
            UpdateRewardButton(kUnit);
            
            // 보상 수량 설정
            SetRewardAmount();
            SetUnitTreeCard(kUnit);
            SetRegionIconInfo(kUnit.region_s);
            SetSpecialityIconInfo(kUnit);
            SetActiveSkillIconInfo(kUnit);
            SetPassiveSkillIconInfo(kUnit);
            SetStatInfo(kUnit);
            SetHashTags(kUnit);
            
            // Initialize adds listeners each time it runs and nothing removes them, so calling it
            // twice on one instance makes each click fire twice; the region, specialty and skill
            // buttons behave the same way.
            m_kToolTipBackground.GetComponent<Button>().onClick.AddListener(OnClickTooltipBackground);
        }

        /// <summary>
        /// 보상 받기 버튼 상태 조정
        /// </summary>
        private void UpdateRewardButton(Unit a_kUnitInfo)
        {
            // 아직 획득하지 않았으면 
            if (Contexts.World.GetHeroStatsUnitEntity(a_kUnitInfo.id_s).worldHeroStatsUnitValues.Value.get <= 0)
            {
                // A unit counts as unacquired when its get count is zero or less; then only the
                // no-reward button shows.
                m_kUnacquiredButton.SetActive(true);
                m_kAcquiredButton.SetActive(false);
                m_kAlreadyAcquiredButton.SetActive(false);
            }
            else
            {
                m_kUnacquiredButton.SetActive(false);

                // Owned units show claimed or claimable depending on whether their id is in the
                // open-reward set.
                if (Contexts.World.worldColBookUnitOpenReward.UnitIDs.Contains(a_kUnitInfo.id_s))
                {
                    m_kAlreadyAcquiredButton.SetActive(true);
                    m_kAcquiredButton.SetActive(false);
                }
                else
                {
                    m_kAcquiredButton.SetActive(true);
                    m_kAlreadyAcquiredButton.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 보상 수량 설정
        /// </summary>
        private void SetRewardAmount()
        {
            // The reward is shown only when the first entry of this bundle is a diamond currency;
            // any other shape leaves the label empty.
            ValuBundle s_kRewards = Contexts.GameData.Get<ValuBundle>("COL_BOOK_UNIT_OPEN_REWARD");

            long nRewardPriceAmount = 0;
            
            // Cleared first so an early return never leaves a stale amount from an earlier unit.
            m_kRewardAmount.text = "";
            
            if (s_kRewards.valus.Count <= 0)
            {
                return;
            }
            else if (s_kRewards.valus[0].Category != FF.Types.Valu.Category.CRN)
            {
                return;
            }
            else if (s_kRewards.valus[0].CRN.Type != CrnType.diamond)
            {
                return;
            }

            // Only the first entry is read; extra entries in the bundle are not shown. For
            // example, a first entry of 50 DIA shows "50".
            nRewardPriceAmount = s_kRewards.valus[0].CRN.amount;
            
            m_kRewardAmount.text = nRewardPriceAmount.ToString();
        }

        /// <summary>
        ///  전달받은 kUnitInfo로 Unit 정보 표시
        /// </summary>
        /// <param name="kUnitInfo">표시하고 싶은 라인을 가진 Unit</param>
        public void SetUnitTreeCard(Unit kUnitInfo)
        {
            m_kUnitTreeCard.Initialize(kUnitInfo);
        }

        /// <summary>
        /// 유닛 출신 지역 아이콘 설정
        /// </summary>
        private void SetRegionIconInfo(string strRegionIconPath)
        {
            string strIconPath = GetRegionIconPath(strRegionIconPath);
            
            GameObject kRegionIconSlot = s_kAssetService
                                         .LoadAssetPrefabUI(strIconPath)
                                         .CreateInst(m_kRegionIconPanel, false);
            
            kRegionIconSlot.GetComponentInChildren<Image>();
            kRegionIconSlot.transform.localScale = Vector3.one;
            // The localization key is built from the raw region value, e.g. region "EAST" gives
            // "UNIT_REGION_EAST".
            m_kRegionText.SetText($"UNIT_REGION_{strRegionIconPath}");
            // The button is looked up on the panel's parent, so the icon panel must sit under a
            // node that holds the info button.
            m_kRegionIconPanel.parent.GetComponentInChildren<Button>().onClick.AddListener(OnClickBaseInfoIcon);
        }

        /// <summary>
        /// 유닛 특성 설정
        /// </summary>
        private void SetSpecialityIconInfo(Unit kUnitInfo)
        {
            GameObject kSpecialtyIconSlot = m_kUnitSpecialtyIcon.SetSpecialty(kUnitInfo.Specialty);

            kSpecialtyIconSlot.GetComponentInChildren<Image>();
            kSpecialtyIconSlot.transform.localScale = Vector3.one;
            // Key format mirrors the region one, e.g. specialty "TANK" gives
            // "UNIT_SPECIALTY_TANK".
            m_kSpecailtyText.SetText($"UNIT_SPECIALTY_{kUnitInfo.specialty_s}");

            m_kUnitSpecialtyIcon.transform.parent.GetComponentInChildren<Button>().onClick
                                .AddListener(OnClickBaseInfoIcon);
        }

        /// <summary>
        /// 유닛의 액티브 스킬 설정
        /// </summary>
        private void SetActiveSkillIconInfo(Unit kUnitInfo)
        {
            string strIconPath = GetActiveSkillIconPath(kUnitInfo);

            GameObject kActiveSkillIconSlot = s_kAssetService
                                              .LoadAssetPrefab("ui", $"UIImage/{strIconPath}")
                                              .CreateInst(m_kActiveSkillIconPanel, false);
            
            kActiveSkillIconSlot.GetComponent<Image>();
            kActiveSkillIconSlot.transform.localScale = Vector3.one;
            // The text uses the same default active skill whose icon path was loaded above.
            m_kActiveSkillText.SetText(kUnitInfo.GetDefaultActiveSkill().GetConcept().NameTextID);

            m_kActiveSkillIconPanel.parent.GetComponentInChildren<Button>().onClick.AddListener(OnClickBaseInfoIcon);
        }

        /// <summary>
        /// 유닛에 정보에 있는 패시브 스킬을 유닛 상세도에 미리 생성된 오브젝트에 순서대로 설정
        /// </summary>
        private void SetPassiveSkillIconInfo(Unit kUnitInfo)
        {
            // 리스트로 만들어진 패시브 스킬 의 갯수만큼 동일한 ID를 가지고 있는지 확인하여 추가 하면서
            // 스킬을 연동한 유닛에 대한 같은 스킬을 획득할 때마다(진화를 했을 경우)
            // 데이터를 가지고 있지 않도록 필터링
            int nLength = m_listPassiveSkillIcons.Count;
            List<NewPassiveSkillIconInfo> listPassiveSkillInfos = null;
            string strPassiveSkillID = string.Empty;
            int nMaxLevel = 0;

            // 1. 유닛의 상세 팝업의 패시브 스킬을 적용하기 전 비어 있도록 만든다.
            for (int i = 0; i < nLength; i++)
            {
                UnitDetailInfoPassiveSkillRow a_kPassiveSkill = m_listPassiveSkillIcons[i];

                // 1-1. 패시브 스킬 보기 버튼 이벤트 등록 버튼
                Button s_kButton = a_kPassiveSkill.gameObject.GetComponentInChildren<Button>();

                // Listeners are cleared before adding, so repeated setup of a row never stacks
                // click handlers.
                s_kButton.onClick.RemoveAllListeners();
                // The closure captures the row declared inside the loop, so each button opens its
                // own row.
                s_kButton.onClick.AddListener(() => { OnClickPassiveSkillRow(a_kPassiveSkill); });

                // 1-2 패시브 스킬을 적용할 패시브 스킬 영역에 대한 데이터를 생성(리셋)
                a_kPassiveSkill.gameObject.SetActive(false);
            }

            // 2. 유닛의 패시브 스킬의 필터링의 수치를 가져오기
            listPassiveSkillInfos = GetPassiveSkillInfos(kUnitInfo);
            // Rows are indexed by position, so a unit with more distinct passive skills than
            // prepared rows would index past the row list.
            nLength = listPassiveSkillInfos.Count;

            // 3. 유닛의 상세 팝업의 패시브 스킬 적용하기
            for (int i = 0; i < nLength; i++)
            {
                UnitDetailInfoPassiveSkillRow kUnitDetailPassiveSkillRow = m_listPassiveSkillIcons[i];

                // 3-1. 패시브 스킬의 정보를 복사하는 정보(레퍼런스만 가져왔음)
                strPassiveSkillID = listPassiveSkillInfos[i].PassiveSkillInfo.id_s;
                nMaxLevel = listPassiveSkillInfos[i].MaxLevel;

                kUnitDetailPassiveSkillRow.Init(strPassiveSkillID, nMaxLevel);
                kUnitDetailPassiveSkillRow.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// 유닛 스탯 정보를 오브젝트에 설정하여 표시
        /// </summary>
        /// <param name="a_kUnitInfo"></param>
        private void SetStatInfo(Unit a_kUnitInfo)
        {
            // Stats are computed only once per popup; a later call with another unit keeps showing
            // the first unit's stats.
            if (m_kUnitStatInfo == null)
            {
                UpdateStatInfo(a_kUnitInfo);
            }

            // Row order is fixed by index: HP, HP restore, AD, AP, AD defence, AP defence; the
            // stat row list needs at least six entries.
            m_listStatRows[0].StatTypeText.SetText("STAT_TYPE_HP");
            m_listStatRows[0].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.HP);

            m_listStatRows[1].StatTypeText.SetText("STAT_TYPE_HP_RESTORE");
            m_listStatRows[1].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.HPRestore);

            m_listStatRows[2].StatTypeText.SetText("STAT_TYPE_AD");
            m_listStatRows[2].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.AD);

            m_listStatRows[3].StatTypeText.SetText("STAT_TYPE_AP");
            m_listStatRows[3].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.AP);

            m_listStatRows[4].StatTypeText.SetText("STAT_TYPE_AD_DEF");
            m_listStatRows[4].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.ADDef);

            m_listStatRows[5].StatTypeText.SetText("STAT_TYPE_AP_DEF");
            m_listStatRows[5].StatValueText.text = FFInteger.FormattedStr(m_kUnitStatInfo.APDef);
        }

        /// <summary>
        /// 유닛 해시태그를 설정
        /// </summary>
        /// <param name="a_kUnitInfo"></param>
        private void SetHashTags(Unit a_kUnitInfo)
        {
            // One row per hashtag of the unit, every second row on a clear background (as the relic
            // book's ability rows).
            for (int i = 0; i < a_kUnitInfo.Hashtags.Count; i++)
            {
                UICollectBookHashTagRow kRow = s_kAssetService.LoadAssetPrefabUI("VillageLibrary/HashTagInfoRow")
                    .CreateInst(m_kHashTagContentTransform, false).GetComponent<UICollectBookHashTagRow>();
                kRow.SetHashTagRowTexts("UHN_" + a_kUnitInfo.Hashtags[i].id, "UHD_" + a_kUnitInfo.Hashtags[i].id);
                if (i % 2 != 0)
                {
                    kRow.SetBackgroundAlphaColor(0.0f);
                }
            }
        }
        
        #endregion

        #region private method

        /// <summary>
        /// 현재 유닛이 쓰고있는 스킬을 기준으로 하여 스탯 데이터 갱신
        /// </summary>
        private void UpdateStatInfo(Unit a_kUnitInfo)
        {
            // A level 1 unit of this type made for the view (as the gacha lists' unit info does), its
            // stats taken, and the unit let go.
            string strPartyID = GameEnums.PartyType.MainBattle.ToString();
            WorldEntity kUnitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(a_kUnitInfo.id_s, 1, strPartyID);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStats(kUnitE, strPartyID);
            m_kUnitStatInfo = new CollectBookUnitStatInfo(Contexts.WorldUnitHelperService.GetUnitStatEntity(kUnitE.id.Value, strPartyID));
            kUnitE.isWorldDestroyed = true;
        }

        /// <summary>
        /// 출신 지역 아이콘 파일 이름 획득
        /// </summary>
        private string GetRegionIconPath(string strRegion)
        {
            return $"Common/RegionIcon/{strRegion}";
        }

        /// <summary>
        /// 현재 유닛의 액티브 스킬 아이콘 파일 이름 획득
        /// </summary>
        private string GetActiveSkillIconPath(Unit kUnitInfo)
        {
            return $"UnitSkillIcons/{kUnitInfo.GetDefaultActiveSkill().GetConcept().iconPath}";
        }

        /// <summary>
        /// 유닛의 패시브 스킬 데이터를 리스트로 획득
        /// </summary>
        /// <param name="kUnitInfo"> 패시브 스킬 데이터를 추출할 유닛 정보</param>
        /// <returns> 유닛의 패시브 스킬 데이터 리스트 </returns>
        private List<NewPassiveSkillIconInfo> GetPassiveSkillInfos(Unit kUnitInfo)
        {
            // 1. 유닛 하나에 대한 패시브 스킬의 원본의 데이터
            List<PassiveSkill_V3> listPassiveSkills = Contexts.GameData.GetV3PassiveSkillsByUnit(kUnitInfo.id_s);

            // Keyed by skill number so each skill appears once even when the data lists it again
            // for later evolutions; the first entry met wins.
            Dictionary<int, NewPassiveSkillIconInfo>
                kDictionaryPassiveSkillIconInfos = new Dictionary<int, NewPassiveSkillIconInfo>();

            // 2. 유닛의 패시브 스킬 유닛 정보에서 얻어낸 1개의 데이터(참조만 얻어옴)
            PassiveSkill_V3 kPassiveSkillInfo = null;
            NewPassiveSkillIconInfo kPassiveSkillIconInfo = null;

            // 3. 유닛에 적용된 패시브 스킬의 하나의 갯수 
            int nListCount = listPassiveSkills.Count;

            // 4. 유닛에 등록한 패시브 스킬에 대한 ID
            ObscuredInt nPassiveSkillID = 0;

            // nIndex never changes, so every icon info is built with index 0.
            int nIndex = 0;

            // 5. 이 위의 필터 조건을 통해서 추출한 유닛의 패시브 스킬 원본의 데이터를 넣는 리스트
            for (int i = 0; i < nListCount; i++)
            {
                kPassiveSkillInfo = listPassiveSkills[i];

                nPassiveSkillID = kPassiveSkillInfo.skillNo_s;

                // 5-1. 만약에 유닛의 패시브 스킬 리스트에 현재 유닛이 가진 하나의 패시브 스킬 ID가 이미 들어가있지 않다면
                if (kDictionaryPassiveSkillIconInfos.ContainsKey(nPassiveSkillID) == false)
                {
                    kPassiveSkillIconInfo = new NewPassiveSkillIconInfo(kPassiveSkillInfo, nIndex);
                    kDictionaryPassiveSkillIconInfos.Add(nPassiveSkillID, kPassiveSkillIconInfo);

                }
            }

            List<NewPassiveSkillIconInfo> listPassiveSkillIconInfos = kDictionaryPassiveSkillIconInfos.Values.ToList();
            // Dictionary order is not guaranteed, so the result is sorted by skill number,
            // ascending, to fix the row order.
            listPassiveSkillIconInfos.Sort((x, y) => x.PassiveSkillInfo.skillNo_s.CompareTo(y.PassiveSkillInfo.skillNo_s));

            return listPassiveSkillIconInfos;
        }
        #endregion

        /// <summary>
        /// 패시브 스킬 윈도우 표시 메서드
        /// </summary>
        /// <param name="passiveSkillID">패시브 스킬의 ID</param>
        /// <param name="vecPivot">1280x720 기본의 해상도 비율 값이 저장된 Vector2</param>
        /// <param name="vecPosition">1280x720 기본의 로컬 포지션 비율 값이 저장된 Vector3</param>
        private void OpenPassiveSkillTooltip(string passiveSkillID, Vector2 vecPivot, Vector3 vecPosition)
        {
            RectTransform s_kRectTransform = m_kToolTip.GetComponent<RectTransform>();

            // Position and pivot are set before the tooltip is shown so it does not appear for a
            // frame at its old spot.
            s_kRectTransform.localPosition = vecPosition;
            s_kRectTransform.pivot = vecPivot;

            m_kToolTip.gameObject.SetActive(true);
            m_kToolTip.Initialize(m_kUnitInfo, passiveSkillID);
            // The background is a full-cover button; clicking it calls OnClickTooltipBackground
            // and hides both objects.
            m_kToolTipBackground.SetActive(true);
        }

        /// <summary>
        /// 툴팁 배경 찍으면 툴팁 끄기
        /// </summary>
        private void OnClickTooltipBackground()
        {
            m_kToolTip.gameObject.SetActive(false);
            m_kToolTipBackground.SetActive(false);
        }

        /// <summary>
        /// 안드로이드 뒤로 가기 버튼을 클릭했을 때 실행합니다.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            m_kCardSlotPanel         = null;
            m_kUnitTreeCard          = null;
            m_kUnitSpecialtyIcon     = null;
            m_kSpecailtyText         = null;
            m_kRegionIconPanel       = null;
            m_kRegionText            = null;
            m_kActiveSkillIconPanel  = null;
            m_kActiveSkillText       = null;
            m_kToolTipBackground     = null;
            m_kToolTip               = null;
            m_kHashTagContentTransform = null;
            m_funcCallBackReturnTreeView = null;
            m_listPassiveSkillIcons.Clear();
            m_listPassiveSkillIcons = null;
            m_listStatRows.Clear();
            m_listStatRows = null;

            m_kUnitInfo = null;
            m_kUnitStatInfo = null;
            s_kAssetService = null;
        }
    }
}
