using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF.Types;
using Item = GameData.JsonObject.Item;

namespace UI.GearUpgrade
{
    /// <summary>
    /// Reads materials straight from the world groups on each call, so results reflect the current
    /// inventory and nothing is cached.
    /// </summary>
    public class GearUpgradeDataSortFindHelper
    {
        int LIMIT_UPGRADE_STEP;
        public GearUpgradeDataSortFindHelper() {
            LIMIT_UPGRADE_STEP = Contexts.GetConstant<int>("GEAR_MAX_UPGRADE");
        }

        // 재료로 사용될 모든 기어의 WorldEntity 들을 가져온다.
        // 기어포인트 목록 리스트 + 냉동기어 목록 리스트를 합쳐서 준다.
        public List<WorldEntity>
            GetSortedUpgradeMaterialEnitites() {
            // ============== 기어 포인트 정렬 ========================
            // 기어 포인트 목록 리스트
            List<WorldEntity>  listSortByGearPoint  = GetSortedGearPointList();

            // ============== 냉동 기어 정렬 ========================
            // 냉동 기어 목록 리스트.
            List<WorldEntity>       listSortByColdGear = GetSortedColdGearList();

            // ================= 합치기 ==========================
            // 두 리스트를 합친 다음 전체를 반환한다.
            return (listSortByGearPoint.Concat(listSortByColdGear).ToList());
        }

        // 보유하고 있는 기어 포인트 목록의 WorldEntity 들을 리스트로 가져온다.
        // 보유하고 있는 기어 포인트들 중 Category 가 GEAR_POINT 가 아닌 값은 제외시킨다.
        // 등급 내림차순으로 정렬해서 준다.
        private List<WorldEntity>
            GetSortedGearPointList() {
            // 보유하고 있는 기어 포인트 목록의 WorldEntity 들을 모두 가져옴.
            List<WorldEntity> listInvenItems = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities().ToList();
            // 임시로 아이템 ID 를 저장해놓을 객체.
            string            szItemID       = null;
            // 임시로 해당 아이템 ID 에 대한 아이템 테이블 정보를 저장해 놓을 객체.
            Item              kItemTable     = null;
            // 보유하고 있는 기어 포인트 목록의 WorldEntity 들을 모두 가져옴.
            List<WorldEntity> listGearPoints = new List<WorldEntity>();

            // 이 중에서 기어 재료 카테고리인지 아닌지 확인하고 맞는 정보만 새로 추가함.
            for (int i = 0; i < listInvenItems.Count; i++) {
                szItemID   = listInvenItems[i].worldInvenItemID.Value;
                // The count comes from the world's inventory lookup rather than from the entity,
                // so entries with zero stock are skipped.
                int invenCount = Contexts.World.GetInvenItemCount(szItemID);
                kItemTable = Contexts.GameData.Get<Item>(szItemID);

                if (invenCount == 0) { continue; }
                
                // Only GEAR_POINT category items are materials; other inventory items are ignored.
                if (kItemTable.Category == GameEnums.ItemCategory.gearpoint) {
                    listGearPoints.Add(listInvenItems[i]);
                }
            }
            
            if(listGearPoints.Count == 0) {
                return(listGearPoints);
            }
            
            
            // 정렬함. 내림차순 정렬시켜줌.
            listGearPoints = listGearPoints.OrderByDescending(OrderByGearPointGrade)
                                          .ToList();

            return(listGearPoints);
        }

        // 보유하고 있는 냉동 기어 목록의 WorldEntity 들을 리스트로 가져온다.
        // 보유하고 있는 냉동기어들 중 개수가 0 개 이하의 값은 제외시킨다.
        // 등급 -> 강화단계 -> 요구 누적도 -> 마초 인챈 유무 -> 지역 -> 속성 -> 파츠
        private List<WorldEntity>
            GetSortedColdGearList() {
            List<WorldEntity> listColdGear = Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID).GetEntities().ToList();
            
            // Returns early when there is no cold gear, which skips building the query on an empty
            // list.
            if (listColdGear.Count == 0) {
                return(listColdGear);
            }
            
            listColdGear = listColdGear
                          .Where(kEntity => (kEntity.worldArmoryColdGearCount.Value > 0)) // 보유하고 있는 냉동 기어들 중 수량이 0 개 이하의 값은 제외시킴.
                          .OrderBy(OrderByGrade)          // 등급
                          .ThenBy(OrderByUpgrade)         // 강화 단계
                          .ThenBy(OrderByUpgradePoint)    // 요구 누적도
                          .ThenBy(OrderByEnchant)         // 마초 인챈 유무
                          .ThenBy(OrderByRegion)          // 지역
                          .ThenBy(OrderBySpecialty)       // 속성
                          .ThenBy(OrderByPart)            // 파츠
                          .ToList();
            
            return(listColdGear);
        }
        
        // 재료 선택 슬롯에 그리드에 표시할 WorldEntity 중, (선택 개수) < (총 보유 개수) 를 충족시키는 기어만 반환한다.
        public Dictionary<WorldEntity, int>
            FindUnusedMaterialEntities(Dictionary<int, int> dicSelectedGears) {
            // The list is rebuilt here, so an entity whose count dropped to zero since the grid
            // was built is not offered.
            List<WorldEntity>          listWorldEntities = GetSortedUpgradeMaterialEnitites();
            Dictionary<WorldEntity,int> dicExtractEntities = new Dictionary<WorldEntity, int>();
            
            WorldEntity   kEntity  = null;
            int           nTotalEa = 0;
            int           nSelect  = 0;
            int           nID      = 0;

            for (int i = 0; i < listWorldEntities.Count; i++) {
                kEntity  = listWorldEntities[i];
                nID      = kEntity.id.Value;
                // The count source depends on the material kind: the cold gear count or the
                // inventory item count.
                nTotalEa = IsColdGearEntity(kEntity) ? kEntity.worldArmoryColdGearCount.Value : kEntity.worldInvenItemCount.Value;

                if (dicSelectedGears.ContainsKey(nID)) {
                    nSelect = dicSelectedGears[nID];
                    
                    // When every owned unit is already selected, the entity is left out of the
                    // result.
                    if (nSelect < nTotalEa) {
                        dicExtractEntities.Add(kEntity, (nTotalEa - nSelect));
                    }
                    
                    continue;
                }
                
                // 선택되지 않은 재료는 보유 개수 전부를 추가.
                dicExtractEntities.Add(kEntity, nTotalEa);
            }

            return(dicExtractEntities);
        }

        // MC 인챈트가 부착되었거나 탑 티어 등급인 냉동 기어가 선택된 재료 중 하나라도 있을 때는 true 를 반환.
        public bool     IsInEnchantOrTopTierGradeGear(Dictionary<int, int> dicSelectedGears) {
            List<int>         listSelected = dicSelectedGears.Keys.ToList();
            FF.Types.ColdGearID kColdGearID  = null;
            int               nID          = -1;
            WorldEntity       kEntity       = null;
            bool              isInEnchant  = false;

            // The threshold is the MYTH grade; any grade at or above it counts as top tier.
            int               nGearPoint  = GameEnums.GradeConvert.NameToGearGrade(GameEnums.GradeName.Mythic);
            
            for (int i = 0; i < listSelected.Count; i++) {
                nID     = listSelected[i];
                kEntity = Contexts.World.GetEntityWithId(nID);

                // Gear points never trigger this check; only cold gear with a high grade or an MC
                // item id does.
                if (IsColdGearEntity(kEntity)) {
                    kColdGearID = kEntity.worldArmoryColdGearIDObj.CGIDObj;

                    // MC 인챈트가 붙어 있거나 탑 티어 등급이면 true.
                    if (kEntity.worldArmoryColdGearIDObj.GDGear.grade >= nGearPoint ||
                        !string.IsNullOrEmpty(kColdGearID.mcItemID)) {
                        // One matching material is enough, so the loop stops at the first hit.
                        isInEnchant = true;
                        break;
                    }
                }
            }
            
            return (isInEnchant);
        }

        // 사용되는 모든 아이템 리스트가 선택되었는가?
        public bool     IsAllSelectedMaterial(Dictionary<int, int> dicSelectedMaterials) {
            // 냉동기어에 대한 보유 개수를 모두 더한다.
            int nHasTileAll = GetHasColdGearCount();
            // 기어 포인트에 대한 보유 개수를 모두 더한다.
            int nHasPoint = GetHasGearPointCount();
            // 냉동기어 + 기어포인트
            int nMaterialTotal = nHasTileAll + nHasPoint;
            // 재료 선택 그리드에 있는 아이템의 재료
            int nSelectTotal   = 0;

            foreach (var pair in dicSelectedMaterials) {
                nSelectTotal += pair.Value;
            }

            // 재료 값이 두 개 같다면, 모든 재료가 선택 된 것이다.
            if (nSelectTotal == nMaterialTotal) {
                return (true);
            }
            
            return (false);
        }

        // 보유한 냉동 기어의 총 개수를 가져옴.
        private int     GetHasColdGearCount() {
            IGroup<WorldEntity> group   = Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID);
            int                 nTotal  = 0;
            WorldEntity         kEntity = null;
            
            foreach (var entity in group) {
                kEntity = entity;
                // Adds counts of zero or less too, unlike the sorted list, which drops them.
                nTotal += kEntity.worldArmoryColdGearCount.Value;
            }

            return(nTotal);
        }

        // 보유한 기어 포인트의 개수를 가져옴.
        private int     GetHasGearPointCount() {
            List<WorldEntity>   listInvenItems = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities().ToList();
            string              szItemID       = null;
            int                 nTotal         = 0;
            
            for (int i = 0; i < listInvenItems.Count; i++) {
                szItemID = listInvenItems[i].worldInvenItemID.Value;

                // Uses the inventory count lookup, the same source GetSortedGearPointList uses.
                if (Contexts.GameData.Get<GameData.JsonObject.Item>(szItemID).Category == GameEnums.ItemCategory.gearpoint) {
                    nTotal += Contexts.World.GetInvenItemCount(szItemID);
                }
            }

            return(nTotal);
        }

        // 재료로 사용되는 아이템이 하나라도 존재하는가?
        public bool     HasMaterials() {
            // 보유한 냉동 기어.
            bool isContainColdGear = HasColdGear();
            // 보유한 기어 포인트.
            bool isContainGearPoint = HasGearPoint();
                        
            // 냉동 기어가 없다면 기어 포인트 보유 여부를 반환.
            if (!isContainColdGear) {
                // Cold gear is checked first; gear points only matter when no cold gear is owned.
                return(isContainGearPoint);
            }

            // 냉동 기어가 존재하므로 true
            return(true);
        }

        // 냉동 기어 하나라도 보유하고 있는가?
        private bool    HasColdGear() {
            IGroup<WorldEntity> group   = Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID);
            bool                isHas   = false;
            
            foreach (var kEntity in group) {
                if (kEntity.worldArmoryColdGearCount.Value > 0) {
                    isHas = true;
                    break;
                }
            }

            return(isHas);
        }

        // 기어 포인트 하나라도 보유하고 있는가?
        private bool    HasGearPoint() {
            List<WorldEntity> listInvenItems = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities().ToList();
            string            szItemID       = null;
            Item              kItemTable     = null;
            bool              isHas          = false;
            
            for (int i = 0; i < listInvenItems.Count; i++) {
                szItemID = listInvenItems[i].worldInvenItemID.Value;
                int invenCount = Contexts.World.GetInvenItemCount(szItemID);
                kItemTable = Contexts.GameData.Get<Item>(szItemID);

                if (invenCount == 0) { continue; }
                
                if (kItemTable.Category == GameEnums.ItemCategory.gearpoint) {
                    isHas = true;
                    break;
                }
            }

            return(isHas);
        }

        // 해당 기어가 더 이상 강화할 할 수 있는가?
        public bool     IsGearMaxUpgrade(int nGearEntityID) {
            WorldEntity kEntity = Contexts.World.GetEntityWithId(nGearEntityID);

            // 3 강의 상태고, 누적도가 0 인 상태라면
            if (kEntity.worldGearUpgrade.Value == LIMIT_UPGRADE_STEP &&
                kEntity.worldGearPoint.Value   == 0) {
                return(true);
            }
            
            return(false);
        }

        // 강화 하고자 하는 기어의 정보를 재료(메인)으로 받았을 때 이어질 누적도를 (미리보기 누적도) 들어왔을 때
        // 더 이상 강화할 수 없는가?
        public bool     IsGearMaxPreviewStackedPoint(int nGearEntityID, int nPreviewCalculateStackedPoint) {
            WorldEntity kEntity = Contexts.World.GetEntityWithId(nGearEntityID);
            // Worked example: if the last step needs 300, a preview of 300 or more returns true
            // and blocks further adds.
            return nPreviewCalculateStackedPoint >=
                   Contexts.GameData.GetGearUpgradePointReq(kEntity.worldGDGear.GDGear.grade, LIMIT_UPGRADE_STEP).point;
        }

        // 해당 재료가 제한된 누적도 내에서 선택 될 수 있는가?
        public bool     IsPossibleStackMaterial(int nPreviewCalculateStackedPoint, int nGearEntityID, WorldEntity kMaterialEntity) {
            WorldEntity  kEntity    = Contexts.World.GetEntityWithId(nGearEntityID);
            GameData.JsonObject.Gear kGearTable = kEntity.worldGDGear.GDGear;
            
            // 미리보기 누적도(지나온 메인 + 현재 메인 + 지나왔고 지나가려고하는 재료들)가 해당 기어의 3강에 도달되었는가?
            return(nPreviewCalculateStackedPoint >= Contexts.GameData.GetGearUpgradePointReq(kGearTable.grade, LIMIT_UPGRADE_STEP).point);
        }
        
        public int      OrderByGearPointGrade(WorldEntity kGearPointEntity) {
            string             szItemID   = kGearPointEntity.worldInvenItemID.Value;
            return(GameEnums.GradeConvert.NameToGearPointGrade(Contexts.GameData.Get<GameData.JsonObject.Item>(szItemID).GradeName));
        }

        public int      OrderByGrade(WorldEntity kColdGearEntity) {
            // Each sort key parses the cold gear id string again; the order depends only on the
            // parsed fields and the gear table.
            ColdGearID    kColdGearID = ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value);
            return(Contexts.GameData.Get<GameData.JsonObject.Gear>(kColdGearID.gearID).grade);
        }

        public int      OrderByUpgrade(WorldEntity kColdGearEntity) {
            return(ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value).upgrade);
        }

        public int      OrderByUpgradePoint(WorldEntity kColdGearEntity) {
            return(kColdGearEntity.worldArmoryColdGearIDObj.CGIDObj.point);
        }

        public int      OrderByEnchant(WorldEntity kColdGearEntity) {
            ColdGearID    kColdGearID = ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value);
            int           nReturn = 0;

            if (kColdGearID.IsMCItemValid) { nReturn = 1; }
            
            return(nReturn);
        }

        public int      OrderByRegion(WorldEntity kColdGearEntity) {
            ColdGearID    kColdGearID = ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value);

            return((int)Contexts.GameData.Get<GameData.JsonObject.Gear>(kColdGearID.gearID).Region);
        }

        public GameEnums.Specialty  OrderBySpecialty(WorldEntity kColdGearEntity) {
            ColdGearID kColdGearID = ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value);
            
            return(Contexts.GameData.Get<GameData.JsonObject.Gear>(kColdGearID.gearID).Specialty);
        }

        public GameEnums.GearPart OrderByPart(WorldEntity kColdGearEntity) {
            ColdGearID kColdGearID = ColdGearID.ParseColdGearID(kColdGearEntity.worldArmoryColdGearID.Value);
            return(Contexts.GameData.Get<GameData.JsonObject.Gear>(kColdGearID.gearID).Part);
        }
        
        // 해당 재료가 WorldArmoryColdGearID entity 인지 아니면 WorldInvenItemID entity 인지.
        public bool     IsColdGearEntity(WorldEntity kMaterialEntity) {
            // Material kind is decided only by the presence of the cold gear id component;
            // anything else is treated as a gear point.
            return(kMaterialEntity.hasWorldArmoryColdGearID);
        }
        
        public void     Destroy() {
            
        }
    }
}
