/*
 * Builds a pooled UI icon for one upgrade material and returns it as an Icon. CreateIcon picks the
 * cold gear or gear point builder by whether the entity has a WorldArmoryColdGearID component.
 * Each builder fills in owned and selected counts, stores the slot index, attaches the increase
 * and decrease callbacks and turns on the touch panel. Initialize and Destory have no body.
 */
using FF.Types.Valu;
using UI.Icons;
using UnityEngine;

namespace UI.GearUpgrade
{
    public class GearUpgradeMaterialIconCreator
    {
        public void     Initialize() {
            
        }

        // 냉동기어 혹은 기어 포인트에 따른 아이콘 생성.
        public Icon
            CreateIcon(WorldEntity kMaterialEntity, Transform newParent, int nIndex, int nSelectedCount, System.Action<int> funcOnClickIncrease, System.Action<int> funcOnClickDecrease) {
            // An entity without the cold gear component goes to the gear point path, which then
            // reads worldInvenItemID and worldInvenItemCount, so it must carry those components.
            bool         isColdGear = IsColdGearEntity(kMaterialEntity);
            Icon kIcon      = null;

            if (isColdGear) {
                kIcon = CreateColdGearIcon(kMaterialEntity, newParent, nIndex, nSelectedCount, funcOnClickIncrease, funcOnClickDecrease);
            }
            else {
                kIcon = CreateGearPointIcon(kMaterialEntity, newParent, nIndex, nSelectedCount, funcOnClickIncrease, funcOnClickDecrease);
            }
            
            return(kIcon);
        }

        // 해당 재료가 냉동 기어인가?
        public bool     IsColdGearEntity(WorldEntity kMaterialEntity) {
            return(kMaterialEntity.hasWorldArmoryColdGearID);
        }
        
        // 냉동 기어 아이콘.
        private Icon   CreateColdGearIcon(WorldEntity                   kColdGearEntity, Transform newParent, int nIndex,
                                                          int                     nSelectedCount,  System.Action<int> funcOnClickIncrease, System.Action<int> funcOnClickDecrease) {
            FF.Types.ColdGearID kColdGearID     = kColdGearEntity.worldArmoryColdGearIDObj.CGIDObj; 
            int                 nGearEa         = kColdGearEntity.worldArmoryColdGearCount.Value;
            // The pool is asked by the "ColdGearIcon" key, and the result is cast to ColdGearIcon,
            // so that key must yield that type.
            ColdGearIcon kIcon = (ColdGearIcon)IconPool.Instance.Get("ColdGearIcon", newParent, false);
            // The owned count comes from worldArmoryColdGearCount, and the selected count comes
            // from the caller.
            kIcon.InitWithColdGear(kColdGearID, nGearEa, nSelectedCount);
            kIcon.Index = nIndex;
            kIcon.SetupButtonListener(funcOnClickIncrease, funcOnClickDecrease);
            kIcon.TouchPanel.SetActive(true);
            return kIcon;
        }

        // 기어 포인트 아이콘
        private Icon   CreateGearPointIcon(WorldEntity            kGearPointEntity, Transform newParent, int nIndex,
                                                           int              nSelectedCount,   System.Action<int> funcOnClickIncrease, System.Action<int> funcOnClickDecrease) {
            string   szItemID = kGearPointEntity.worldInvenItemID.Value;
            int      nEa      = kGearPointEntity.worldInvenItemCount.Value;
            // Gear point icons are requested from the pool with a ValuObj built from the item ID
            // and owned count, not with a string key.
            ValuObj  valu     = ValuObj.CreateValuITM(szItemID, nEa, false);
            ItemIcon kIcon     = (ItemIcon)IconPool.Instance.Get(valu, newParent, false);
            kIcon.Index        = nIndex;
            kIcon.SetupButtonListener(funcOnClickIncrease, funcOnClickDecrease);
            
            // The selected count and the owned count are both set on the icon.
            kIcon.SetCount(nSelectedCount, nEa);
            kIcon.TouchPanel.SetActive(true);
            return kIcon;
        }

        public void     Destory() {
            
        }
    }
}
