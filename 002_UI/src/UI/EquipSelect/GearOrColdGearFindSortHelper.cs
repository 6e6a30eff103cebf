/*
 * Finds and orders the gear a unit can put into one slot, mixing owned gear entities with armory
 * cold gear entries. Both candidate lists keep only items whose part matches and whose specialty
 * string equals the unit's specialty_s, and they are joined with cold gear first. The cold gear
 * filter and two of the sort keys read the unit through the stored m_nUnitEntityID, so Initialize
 * or SetUnitEntityID must run before HasSelectPossibleGear or SortWholeGearData. Each sort key
 * uses IsColdGear to choose between the armory data and the owned gear components.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;

namespace UI.EquipSelect
{
    // 장비가 착용가능한지 여부 및 정렬 기준에 따른 장비 위치 판정 클래스
    public class GearOrColdGearFindSortHelper
    {
        /// <summary>
        /// -1 means no unit is set. The cold gear filter and the power and same-region keys look
        /// the unit up by this ID, not by the ID passed to the public methods.
        /// </summary>
        private int m_nUnitEntityID = -1;

        public void Initialize(int nUnitEntityID)
        {
            SetUnitEntityID(nUnitEntityID);
        }

        // UnitEntityID 관련 셋터
        public void SetUnitEntityID(int nUnitEntityID)
        {
            m_nUnitEntityID = nUnitEntityID;
        }

        public void UnsetUnitEntityID()
        {
            m_nUnitEntityID = -1;
        }

        // 장착가능한 장비가 있는지 반환합니다.
        public bool HasSelectPossibleGear(int nUnitEntityID, string strGearGUID, GameEnums.GearPart ePart)
        {
            List<WorldEntity> gearEntityList = GetGearEntites(nUnitEntityID, strGearGUID, ePart);
            List<WorldEntity> coldGearEntityList = GetColdGearEntites(ePart);

            // This is the same join that SortWholeGearData uses, but here only emptiness matters.
            // The worn item named by strGearGUID is excluded, so a slot whose only match is the
            // worn item yields false.
            List<WorldEntity> wholeGearEntityList = coldGearEntityList.Concat(gearEntityList).ToList();
            return wholeGearEntityList.Count > 0;
        }

        // 모든 부위의 장착가능한 장비가 있는지 반환합니다.
        public bool HasSelectPossibleAnyPartGear(int nUnitEntityID)
        {
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(nUnitEntityID);
            // This list is fetched once, by the unit's Specialty, and is not narrowed by part
            // here. The check for each part is left to GetBestReplaceableGearEntityForUnit.
            List<WorldEntity> coldGearEntityList = Contexts.World.GetColdGearEsForSpecialty(unitEntity.worldGDUnit.GDUnit.Specialty);

            foreach (GameEnums.GearPart eGearPart in System.Enum.GetValues(typeof(GameEnums.GearPart))) // 각 장비 부위별 검색, 장착가능한 장비가 있을 경우 true 반환합니다.
            {
                if (unitEntity.GetBestReplaceableGearEntityForUnit(eGearPart, coldGearEntityList) != null)
                {
                    return true;
                }
            }
            return false;
        }

        // 선택된 유닛의 장비선택 패널 표 정렬을 수행합니다.
        public List<WorldEntity> SortWholeGearData(int nUnitEntityID, string strGearGUID, GameEnums.GearPart ePart)
        {
            List<WorldEntity> gearEntityList = GetGearEntites(nUnitEntityID, strGearGUID, ePart);
            List<WorldEntity> coldGearEntityList = GetColdGearEntites(ePart);

            List<WorldEntity> wholeGearEntityList = coldGearEntityList.Concat(gearEntityList).ToList();

            // Each key breaks ties left by the one before. The order is total power, grade,
            // upgrade level, enchanted before not enchanted, the unit's own region before other
            // regions (true sorts first when descending), then Region as an ascending integer. For
            // example, two items at equal power 500 with grades 3 and 5 put grade 5 first. LINQ's
            // OrderBy is stable, so items equal on every key keep the join order, with cold gear
            // ahead of owned gear.
            return wholeGearEntityList.OrderByDescending(OrderByTotalPower)
                                      .ThenByDescending(OrderByGrade)
                                      .ThenByDescending(OrderByUpgrade)
                                      .ThenByDescending(OrederByMagicEnchant)
                                      .ThenByDescending(OrderBySameRegion)
                                      .ThenBy(OrderByRegion).ToList();
        }

        // 현재 착용가능한 일반 장비 리스트 반환합니다.
        private List<WorldEntity> GetGearEntites(int nUnitEntityID, string strGearGUID, GameEnums.GearPart ePart)
        {
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(nUnitEntityID);
            // Scans every entity that has a gear GUID and keeps those with part ePart whose
            // specialty equals the unit's specialty_s.
            List<WorldEntity> gearEntityList = Contexts.World.GetGroup(WorldMatcher.WorldGearGuid).GetEntities().Where(entity => entity.worldGDGear.GDGear.Part == ePart && entity.worldGDGear.GDGear.specialty.Equals(unitEntity.worldGDUnit.GDUnit.specialty_s)).ToList();

            // The worn item is removed so that only alternatives are listed. An empty GUID, or one
            // not among the matches, leaves the list unchanged.
            if (!string.IsNullOrEmpty(strGearGUID))
            {

                WorldEntity targetGearEntity = gearEntityList.Find(kEntity => kEntity.worldGearGuid.Value == strGearGUID);

                if (targetGearEntity != null)
                {
                    gearEntityList.Remove(targetGearEntity);
                }
            }
            return gearEntityList;
        }

        // 현재 착용가능한 수령장비 리스트 반환합니다.
        private List<WorldEntity> GetColdGearEntites(GameEnums.GearPart ePart)
        {
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(m_nUnitEntityID);
            // Only armory entries with a positive count are offered, and they are matched on part
            // and specialty against the stored unit.
            return Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID).GetEntities().Where(kEntity => kEntity.worldArmoryColdGearCount.Value > 0 && kEntity.worldArmoryColdGearIDObj.GDGear.Part == ePart && kEntity.worldArmoryColdGearIDObj.GDGear.specialty.Equals(unitEntity.worldGDUnit.GDUnit.specialty_s)).ToList<WorldEntity>();
        }

        // 현재 장비의 수령장비 여부 반환합니다.
        public bool IsColdGear(WorldEntity kGearEntity)
        {
            // Cold gear is recognised by carrying the armory cold gear ID component; every other
            // entity is read as owned gear.
            return kGearEntity.hasWorldArmoryColdGearID;
        }

        private float OrderByTotalPower(WorldEntity kGearOrColdGearEntity)
        {
            // The unit's region_s is passed into the power calculation, so this key depends on the
            // unit as well as on the item.
            string strUnitRegion = Contexts.World.GetEntityWithId(m_nUnitEntityID).worldGDUnit.GDUnit.region_s;
            return kGearOrColdGearEntity.GetGearTotalPower(strUnitRegion);
        }

        private int OrderByGrade(WorldEntity kGearOrColdGearEntity)
        {
            GameData.JsonObject.Gear gearData = null;

            if (IsColdGear(kGearOrColdGearEntity))
            {
                gearData = kGearOrColdGearEntity.worldArmoryColdGearIDObj.GDGear;
            }
            else
            {
                gearData = kGearOrColdGearEntity.worldGDGear.GDGear;
            }

            return gearData.grade;
        }

        private int OrderByUpgrade(WorldEntity kGearOrColdGearEntity)
        {
            // Both branches overwrite the -1. Cold gear takes the level stored on its armory
            // object, and owned gear takes its upgrade component.
            int nUpgradeValue = -1;

            if (IsColdGear(kGearOrColdGearEntity))
            {
                nUpgradeValue = kGearOrColdGearEntity.worldArmoryColdGearIDObj.CGIDObj.upgrade;
            }
            else
            {
                nUpgradeValue = kGearOrColdGearEntity.worldGearUpgrade.Value;
            }

            return nUpgradeValue;
        }

        private bool OrederByMagicEnchant(WorldEntity kGearOrColdGearEntity)
        {
            bool bIsMCEnhancedItem = false;

            if (IsColdGear(kGearOrColdGearEntity))
            {
                // Cold gear uses its own validity flag. Owned gear counts as enchanted when its MC
                // item ID is non-empty.
                bIsMCEnhancedItem = kGearOrColdGearEntity.worldArmoryColdGearIDObj.CGIDObj.IsMCItemValid;
            }
            else
            {
                bIsMCEnhancedItem = !string.IsNullOrEmpty(kGearOrColdGearEntity.worldGearMCItemID.Value);
            }
            return bIsMCEnhancedItem;
        }

        private bool OrderBySameRegion(WorldEntity kGearOrColdGearEntity)
        {
            string strUnitRegion = Contexts.World.GetEntityWithId(m_nUnitEntityID).worldGDUnit.GDUnit.region_s;
            GameData.JsonObject.Gear gearData = null;

            if (IsColdGear(kGearOrColdGearEntity))
            {
                gearData = kGearOrColdGearEntity.worldArmoryColdGearIDObj.GDGear;
            }
            else
            {
                gearData = kGearOrColdGearEntity.worldGDGear.GDGear;
            }

            return gearData.region == strUnitRegion;
        }

        private int OrderByRegion(WorldEntity kGearOrColdGearEntity)
        {
            GameData.JsonObject.Gear gearData = null;

            if (IsColdGear(kGearOrColdGearEntity))
            {
                gearData = kGearOrColdGearEntity.worldArmoryColdGearIDObj.GDGear;
            }
            else
            {
                gearData = kGearOrColdGearEntity.worldGDGear.GDGear;
            }

            // As the final tiebreak, this groups any remaining ties by the Region enum's integer
            // value, in ascending order.
            return (int)gearData.Region;
        }

        /// <summary>
        /// Has no body; the popup calls it in OnDestroy before dropping its reference.
        /// </summary>
        public void Destory()
        {

        }
    }
}
