using System.Collections.Generic;
using System.Linq;
using FF.Types;
using FF.Types.Valu;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using Gear = GameData.JsonObject.Gear;
using Item = GameData.JsonObject.Item;
using ItemCategory = GameEnums.ItemCategory;

namespace UI.GearUpgrade
{
    /// <summary>
    /// Holds the selection state for one gear upgrade screen: the grid of material entities, the
    /// count shown per grid slot, and the selected count per entity id. Call Initialize before any
    /// Check method, since they read the game data and preview info set there.
    /// </summary>
    public class GearUpgradeContainer
    {
        // 늘어나는 누적도 계산을 해주는 미리보기 정보 객체.
        private GearUpgradePreviewInfo         m_kPreviewInfo;
        // 현재 열린 팝업의 대한 관련된 로직을 알아서 처리하는 객체.
        // 특정 로직의 변경이 필요할 시 이 내에서 처리해주면됨.
        private GearUpgradeDataSortFindHelper  m_kSortFindHelper;
        // 요번 아이템 창에 보여질 아이템의 실제 WorldEntity 들의 리스트이다.
        private List<WorldEntity>              m_listMaterialEntites;
        // 리스트로 특정 순서에 해당하는 슬롯이 가지고 있는 아이템 수량.
        private List<int>                      m_listMaterialSelectedCount;
        // 선택된 재료에 대한 WorldEntityID, Count 를 저장해놓은 딕셔너리.
        private Dictionary<int, int>           m_dicSelectedMaterials;
        // 강화 하고자 하는 기어의 엔티디 ID 를 가지고 있음.
        private int   m_nGearEntityID;
        // Singleton Data
        private Meta.GameDataService   s_kGameData;
        private WorldContext           s_kWorldContext;
        /// <summary>
        /// Highest upgrade step, read from the GEAR_MAX_UPGRADE constant; every step loop and max
        /// check below compares against it.
        /// </summary>
        private int LIMIT_UPGRADE_STEP;
        // 선택된 재료에 해당하는 맴버들.
        public Dictionary<int,int>  SelectedMaterialInfos {
            get { return m_dicSelectedMaterials; }
        }

        // m_dicSelectedMaterials 의 전체 갯수를 반환함.
        public int      SelectedMaterialCount {
            get { return m_dicSelectedMaterials.Count; }
        }
        
        // m_kPreviewInfo.PreviewStackedPoint 의 원활한 사용을 위해
        public int      PreviewStackedPoint {
            get { return(m_kPreviewInfo.PreviewStackedPoint); }
        }
        
        // m_kPreviewInfo.PreviewCalculateStackedPoint 의 원활한 사용을 위해
        public int      PreviewCalStackedPoint {
            get { return(m_kPreviewInfo.PreviewCalculateStackedPoint); }
        }

        // m_kPreviewInfo.PreviewNextUpgradeStep 의 원활한 사용을 위해
        public int      PreviewNextUpgradeStep {
            get { return(m_kPreviewInfo.PreviewNextUpgradeStep); }
        }
        
        public bool   IsInEnchantOrTopTierGradeGear {
            get { return(m_kSortFindHelper.IsInEnchantOrTopTierGradeGear(m_dicSelectedMaterials));  }
        }

        // 모든 재료가 선택이 되었는가?
        public bool   IsAllSelectedMaterial {
            get { return(m_kSortFindHelper.IsAllSelectedMaterial(m_dicSelectedMaterials));  }
        }

        // 재료가 하나라도 존재할 때..
        public bool   HasMaterials {
            get { return(m_kSortFindHelper.HasMaterials());  }
        }

        // 해당 기어가 더 이상 강화 못하는가?
        public bool   IsGearMaxUpgrade {
            get { return(m_kSortFindHelper.IsGearMaxUpgrade(m_nGearEntityID));  }
        }

        // 해당 재료를 더 이상 선택 못할 때..
        public bool   IsGearMaxPreviewStackedPoint {
            get { return(m_kSortFindHelper.IsGearMaxPreviewStackedPoint(m_nGearEntityID, m_kPreviewInfo.PreviewCalculateStackedPoint));  }
        }
        
        // Constructor
        public GearUpgradeContainer() {
            this.m_kSortFindHelper           = new GearUpgradeDataSortFindHelper();
            
            this.m_kPreviewInfo              = new GearUpgradePreviewInfo();
            this.m_dicSelectedMaterials      = new Dictionary<int, int>();
            this.m_listMaterialSelectedCount = new List<int>();
            this.m_listMaterialEntites       = new List<WorldEntity>();
            
            // Read in the constructor rather than in Initialize, so the step limit is set even
            // before a gear is bound.
            LIMIT_UPGRADE_STEP               = Contexts.GetConstant<int>("GEAR_MAX_UPGRADE");
        }

        // 싱글톤 변수 및 늘어나는 누적도를 계산해줄 미리보기 클래스도 초기화 해야함.
        public void
            Initialize(int nGearEntityID) {
            this.m_nGearEntityID = nGearEntityID;
         
            // The world and game data are cached here, so methods that use them fail if called
            // before Initialize.
            this.s_kWorldContext = Contexts.World;
            this.s_kGameData     = Contexts.GameData;
            
            this.m_kPreviewInfo.Initialize(m_nGearEntityID);
        }

        // 그리드 형태로 나열할 재료에 해당하는 WorldEntity 들을 리스트로 가져온다.
        public void UpdateMaterialList() {
            // The list is replaced on the next line anyway; clearing it first only empties the old
            // list object that any other holder may still reference.
            if (m_listMaterialEntites != null) {
                m_listMaterialEntites.Clear();
            }
            
            // 재료들을 Sorting 한 다음에 리스트로 저장함.
            this.m_listMaterialEntites = m_kSortFindHelper.GetSortedUpgradeMaterialEnitites();

            // Counts are reset and rebuilt, so the count list matches the entity list slot for slot.
            m_listMaterialSelectedCount.Clear();
            for (int i = 0, size = m_listMaterialEntites.Count; i < size; i++) {
                m_listMaterialSelectedCount.Add(0);
            }
        }
        
        public void SetSelectedCount(int nIndex, int nSelectedCount) {
            // nIndex is a grid slot index and must be below the count list size, or the list
            // indexer throws.
            this.m_listMaterialSelectedCount[nIndex] = nSelectedCount;
        }
        
        // 클린 업 시 전부다 날려줘야하는 데이터들.
        public void CleanUp() {
            this.m_kPreviewInfo.CleanUp();
            
            // Clears the per-slot counts but leaves the entity list; UpdateMaterialList rebuilds
            // that list.
            this.m_listMaterialSelectedCount?.Clear();
            this.m_dicSelectedMaterials?.Clear();
            this.m_listMaterialSelectedCount?.Clear();
        }

        // 아이템 아이콘에 처음 + 를 눌러 해당 아이템을 선택한 경우
        public void WriteSelectedMaterialGear(WorldEntity kMaterialEntity, int nAddCount) {
            int nEntityID = kMaterialEntity.id.Value;
            
            // The first selection of an entity creates the entry with nAddCount; later selections
            // add to it.
            if (!m_dicSelectedMaterials.ContainsKey(nEntityID)) {
                m_dicSelectedMaterials.Add(nEntityID, nAddCount);
                
                return;
            }
            
            m_dicSelectedMaterials[nEntityID] += nAddCount;
        }

        // 아이템 아이콘에 - 를 눌러 해당 아이템을 해제한 경우.
        public void DeleteSelectedMaterialGear(WorldEntity kMaterialEntity, int nDelCount) {
            int nEntityID  = kMaterialEntity.id.Value;

            // Removing an unselected entity does nothing, so extra minus presses cannot create
            // negative entries.
            if (!m_dicSelectedMaterials.ContainsKey(nEntityID)) {
                return;
            }
            
            m_dicSelectedMaterials[nEntityID] -= nDelCount;

            // 갯수가 0 이하가 된다면 삭제해준다.
            if (m_dicSelectedMaterials[nEntityID] <= 0) {
                m_dicSelectedMaterials.Remove(nEntityID);
            }
        }

        // 기어를 강화할 때 + 버튼을 눌렀을 때 강화 가능한지에 대한 체크.
        public ESelectedColdGearState
            CheckIsFulledStackedPoint(int nGearGrade,     int nGearUpgradeStep,
                                      int nTargetUpgradeStep, int nGearUpgradeStackedPoint) {
            // 만약 기어 강화가 이미 최고라면 아예 + 를 터치못하게 한다.
            if (nGearUpgradeStep == LIMIT_UPGRADE_STEP) {
                return (ESelectedColdGearState.ALREADY_MAX_UPGRADE_STEP);
            }
            
            // 현재 강화에 해당되지 않는 누적도를 미리 계산해줌.
            nGearUpgradeStackedPoint = m_kPreviewInfo.CalculateUpdateStatckedPoint(nGearUpgradeStep, nGearUpgradeStackedPoint);

            // 목표가 3강이고 미리보기 누적도가 3강에 필요한 누적도에 도달한 경우.
            if (nTargetUpgradeStep == LIMIT_UPGRADE_STEP &&
                m_kPreviewInfo.PreviewCalculateStackedPoint >= s_kGameData.GetGearUpgradePointReq(nGearGrade, LIMIT_UPGRADE_STEP).point) {
                return (ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP);
            }

            return (ESelectedColdGearState.POSSIBLE_ADD);
        }

        // 기어를 강화할 때 재료를 + 버튼을 눌러서 선택하는 경우.
        public ESelectedColdGearState
            CheckPossibleSelectMaterial(WorldEntity kMaterialEntity, int nGearGrade, int nGearUpgradeStep, int nGearUpgradeStackedPoint) {
            // 만약 기어 강화가 이미 최고라면 아예 + 를 터치못하게 한다.
            if (nGearUpgradeStep == LIMIT_UPGRADE_STEP) {
                return(ESelectedColdGearState.ALREADY_MAX_UPGRADE_STEP);
            }

            // 현재 강화에 해당되지 않는 누적도를 미리 계산해줌.
            nGearUpgradeStackedPoint = m_kPreviewInfo.CalculateUpdateStatckedPoint(nGearUpgradeStep, nGearUpgradeStackedPoint);
            
            // Cold gear gives points from its grade and upgrade through the material table; any
            // other material gives the item table's gepPoint. nGearGrade2 is the material's grade,
            // not the grade of the gear being upgraded.
            bool        isColdGear   = m_kSortFindHelper.IsColdGearEntity(kMaterialEntity);
            ColdGearID  kColdGearID  = isColdGear ? kMaterialEntity.worldArmoryColdGearIDObj.CGIDObj : null;
            int         nGearGrade2     = isColdGear ? kMaterialEntity.worldArmoryColdGearIDObj.GDGear.grade : 0;
            int         nGearPoint   = 0;
            int         nItemRequire = 0;
            int         nTotalPoint  = 0;

            // 냉동 기어라면 해당 냉동기어에 대한 누적도.
            if (isColdGear) {
                nGearPoint   = s_kGameData.GetGearUpgradePointMat(nGearGrade2, kColdGearID.upgrade).point;
            }
            // 기어 포인트라면 기어 포인트에 대한 누적도.
            else {
                nGearPoint   = Contexts.GameData.Get<Item>(kMaterialEntity.worldInvenItemID.Value).gepPoint;
            }

            // 해당 재료의 경험치와 해당 기어의 누적도를 더한다.
            nTotalPoint = m_kPreviewInfo.PreviewStackedPoint + nGearUpgradeStackedPoint + nGearPoint;
            // 증가시킨 후의 계산기 누적도 갱신.
            m_kPreviewInfo.PreviewCalculateStackedPoint = nTotalPoint;
            
            // 누적도에 따른 기어의 강화 단계 체크.
            for (int nUpgardeStep = nGearUpgradeStep + 1; nUpgardeStep <= LIMIT_UPGRADE_STEP; nUpgardeStep++) {
                nItemRequire = nUpgardeStep;
                
                if (m_kPreviewInfo.GetRequireUpgradeStepPoint(nUpgardeStep) > nTotalPoint ||
                    nUpgardeStep == LIMIT_UPGRADE_STEP) {
                    break;
                }
            }

            // From step 2 upward the calculated point is corrected with the step already passed;
            // at step 1 nothing has been passed.
            if (nItemRequire > 1) {
                m_kPreviewInfo.CorrectPreviewCalculateStackedPoint(nItemRequire - 1);
            }
            
            // 미리보기 누적도 지속적으로 갱신.
            m_kPreviewInfo.IncreasePreviewStackedPoint(nGearPoint);
            
            // 다음 강화 단계로 증가할 때.
            m_kPreviewInfo.SetPreviewNextUpgradeStep(nItemRequire);

            // 목표가 3강이고 미리보기 누적도가 3강에 필요한 누적도에 도달한 경우.
            if (nItemRequire == LIMIT_UPGRADE_STEP &&
                m_kPreviewInfo.PreviewCalculateStackedPoint >= s_kGameData.GetGearUpgradePointReq(nGearGrade, LIMIT_UPGRADE_STEP).point) {
                return (ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP);
            }

            return (ESelectedColdGearState.POSSIBLE_ADD);
        }

        // 기어를 강화할 때 재료를 - 버튼을 눌러서 해제하는 경우.
        public ESelectedColdGearState
            CheckPossibleUnselectMaterial(WorldEntity kMaterialEntity, int nGearGrade, int nGearUpgradeStep, int nGearUpgradeStackedPoint) {
            // 현재 강화에 해당되지 않는 누적도를 미리 계산해줌.
            nGearUpgradeStackedPoint = m_kPreviewInfo.CalculateUpdateStatckedPoint(nGearUpgradeStep, nGearUpgradeStackedPoint);

            bool       isColdGear    = m_kSortFindHelper.IsColdGearEntity(kMaterialEntity);
            ColdGearID kColdGearID   = isColdGear ? kMaterialEntity.worldArmoryColdGearIDObj.CGIDObj : null;
            int        nGearGrade2      = isColdGear ? kMaterialEntity.worldArmoryColdGearIDObj.GDGear.grade : 0;
            int        nGearPoint    = 0;
            int        nItemRequire  = 0;
            int        nTotalPoint   = 0;
            
            // 냉동 기어라면 해당 냉동기어에 대한 누적도.
            if (isColdGear) {
                nGearPoint   = s_kGameData.GetGearUpgradePointMat(nGearGrade2, kColdGearID.upgrade).point;
            }
            // 기어 포인트라면 기어 포인트에 대한 누적도.
            else {
                nGearPoint   = Contexts.GameData.Get<Item>(kMaterialEntity.worldInvenItemID.Value).gepPoint;
            }
            
            // 해당 기어의 누적도에서 해당 재료의 경험치를 뺀다.
            nTotalPoint = m_kPreviewInfo.PreviewStackedPoint + nGearUpgradeStackedPoint - nGearPoint;
            // 감소시킨 후의 계산기 누적도 갱신.
            m_kPreviewInfo.PreviewCalculateStackedPoint = nTotalPoint;
            
            // 누적도에 따른 기어의 강화 단계 체크.
            for (int nUpgardeStep = nGearUpgradeStep + 1; nUpgardeStep <= LIMIT_UPGRADE_STEP; nUpgardeStep++) {
                nItemRequire = nUpgardeStep;
                
                if (m_kPreviewInfo.GetRequireUpgradeStepPoint(nUpgardeStep) > nTotalPoint ||
                    nUpgardeStep == LIMIT_UPGRADE_STEP) {
                    break;
                }
            }

            if (nItemRequire > 1) {
                m_kPreviewInfo.CorrectPreviewCalculateStackedPoint(nItemRequire - 1);
            }
            
            // 미리보기 누적도 지속적으로 갱신.
            m_kPreviewInfo.DecreasePreviewStackedPoint(nGearPoint);
            
            // 다음 강화 단계로 증가할 때.
            m_kPreviewInfo.SetPreviewNextUpgradeStep(nItemRequire);

            // 목표가 3강이고 미리보기 누적도가 3강에 필요한 누적도에 도달한 경우.
            if (nItemRequire == LIMIT_UPGRADE_STEP &&
                m_kPreviewInfo.PreviewCalculateStackedPoint >= s_kGameData.GetGearUpgradePointReq(nGearGrade, LIMIT_UPGRADE_STEP).point) {
                return (ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP);
            }

            // Returns POSSIBLE_RELEASE rather than POSSIBLE_ADD, so callers can tell which
            // direction was checked.
            return (ESelectedColdGearState.POSSIBLE_RELEASE);
        }
        
        // AutoSelect 기능을 활성화시켰을 때 자동 선택된 재료들을 슬롯 목록에 반영시켜줌.
        public void
            UpdateAutoSelectColdGear() {
            // Auto 로 선택 된 재료 엔티티를 가져옴.
            Dictionary<WorldEntity, int>  dicSelectedMaterials = AutoSelectMaterials();
            
            WorldEntity    kMaterialEntity = null;
            int                  nNumber        = 0;
            int                  nSelected      = 0;
            
            foreach (var kKeyValue in dicSelectedMaterials) {
                kMaterialEntity = kKeyValue.Key;
                nNumber         = kKeyValue.Value;

                // Matches by entity id value rather than by reference, so a fresh copy of the same
                // entity still finds its slot.
                nSelected = m_listMaterialEntites.FindIndex(0, m_listMaterialEntites.Count, kEntity => kEntity.id.Value == kMaterialEntity.id.Value);
                
                // 그리드에는 없는 아이템이라면 맨 끝에 넣어줌.
                if (nSelected == -1) {
                    this.m_listMaterialEntites.Add(kMaterialEntity);
                    this.m_listMaterialSelectedCount.Add(nNumber);
                }
                // 있으면 해당 아이템에 넣어줌.
                else {
                    this.m_listMaterialSelectedCount[nSelected] += nNumber;
                }
            }
        }

        // 자동 선택 수량을 가져온다.
        private Dictionary<WorldEntity, int>
            AutoSelectMaterials() {
            // 현재 기어의 대한 데이터.
            WorldEntity gearEntity  = s_kWorldContext.GetEntityWithId(m_nGearEntityID);
            int  nCurrentGrade      = gearEntity.worldGDGear.GDGear.grade;
            int  nCurrentStep       = gearEntity.worldGearUpgrade.Value;
            int  nCurrentStackPoint = gearEntity.worldGearPoint.Value;
            
            Dictionary<WorldEntity, int> dicOptimized = new Dictionary<WorldEntity, int>();
            WorldEntity materialEntity = null;
            int number = 0;
            bool isFinishStep = false;

            // A next step of 0 means nothing has been previewed yet, so the first step above the
            // current one is the goal.
            int preStep = m_kPreviewInfo.PreviewNextUpgradeStep == 0 ? nCurrentStep + 1 : m_kPreviewInfo.PreviewNextUpgradeStep;
            
            // Materials come in the grid's sort order, so cheaper gear points and lower-grade cold
            // gear are used before the rest.
            foreach (var kKeyValue in m_kSortFindHelper.FindUnusedMaterialEntities(m_dicSelectedMaterials)) {
                materialEntity = kKeyValue.Key;
                number         = kKeyValue.Value;

                // Adds one unit at a time so selection stops at the exact unit that reaches the
                // next level or the last step.
                for (int nIndex = 0; nIndex < number; nIndex++) {
                    if (!dicOptimized.ContainsKey(materialEntity)) {
                        dicOptimized.Add(materialEntity, 1);
                    }
                    else {
                        dicOptimized[materialEntity] += 1;
                    }
                    
                    // Each call moves the preview forward by one unit; units counted here are
                    // written to the selection only after the loop ends.
                    if (this.CheckPossibleSelectMaterial(materialEntity,      nCurrentGrade,
                                                         nCurrentStep,        nCurrentStackPoint) == ESelectedColdGearState.PREVIEW_MAX_UPGRADE_STEP) {
                        isFinishStep = true;
                        break;
                    }

                    // Stops once the preview moves past the starting step, so auto-select fills at
                    // most one level per call.
                    if (preStep < m_kPreviewInfo.PreviewNextUpgradeStep) {
                        isFinishStep = true;
                        break;
                    }
                }
                
                if (isFinishStep) {
                    break;
                }
            }

            // 선택될 아이템에 대한 정보를 추가.
            foreach (var kKeyValue in dicOptimized) {
                WriteSelectedMaterialGear(kKeyValue.Key, kKeyValue.Value);
            }
            
            return (dicOptimized);
        }

        // 현재 선택된 슬롯의 번호에 해당하는 무기 엔티티를 가져옴.
        public WorldEntity      GetMaterialEntity(int nIndex) {
            return(m_listMaterialEntites[nIndex]);
        }

        public int GetSelectedCount(int nIndex) {
            return(m_listMaterialSelectedCount[nIndex]);
        }

        public int      GetTotalIconCount() {
            if (m_listMaterialEntites != null) {
                return(m_listMaterialEntites.Count);
            }

            return(0);
        }
        
        // 해당 아이템 엔티티가 제한 개수 이내로 추가될 수 있는가?
        public bool     IsPossibleStackMaterial(WorldEntity kMaterialEntity) {
            // True means the preview has already reached the last step's requirement. The material
            // argument is passed on but does not change the result.
            return(m_kSortFindHelper.IsPossibleStackMaterial(m_kPreviewInfo.PreviewCalculateStackedPoint, m_nGearEntityID, kMaterialEntity));
        }

        // 해당 엔티티가 냉동 기어인가?
        public bool     IsColdGearEntity(WorldEntity kMaterialEntity) {
            return(m_kSortFindHelper.IsColdGearEntity(kMaterialEntity));
        }

        // 해당 컨테이너를 완전히 폐기함.
        public void     Destory() {
            this.m_listMaterialSelectedCount.Clear();
            this.m_listMaterialSelectedCount = null;

            this.m_dicSelectedMaterials.Clear();
            this.m_dicSelectedMaterials      = null;

            this.s_kGameData                 = null;
            this.s_kWorldContext             = null;
            
            this.m_nGearEntityID               = 0;

            this.m_kSortFindHelper.Destroy();
            this.m_kSortFindHelper      = null;
        }
    }
}
