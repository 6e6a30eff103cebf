/*
 * Lists upgrade materials from a GearUpgradeContainer in a pooled icon grid. Each slot is either a
 * cold gear or an inventory item, and its plus and minus buttons change how many of it are
 * selected. Init must run first: it stores the container and callbacks and prepares the icon
 * creator. UpdateGrid rebuilds the container's list and then refreshes the base IconGrid, which
 * the overrides below feed with the icon count, new icons, validity checks and redraws. The click
 * handlers write the new count into the container, redraw only that icon and then invoke the
 * matching callback.
 */
using System;
using UnityEngine;
using FF;
using FF.Types;
using FF.Res;

namespace UI.IconSlotGrids
{
    public class ColdGearIconGrid : UI.IconGrids.IconGrid
    {
        [SerializeField]
        private GameObject m_kEmptyTextObject;

        /// <summary>
        /// Both default to null. They are invoked with ?., so a missing callback just skips the
        /// notification.
        /// </summary>
        private Action<WorldEntity> m_funcUpdateSelectMaterial;
        private Action<WorldEntity> m_funcUpdateUnselectMaterial;

        private UI.GearUpgrade.GearUpgradeContainer m_kMaterialContiner = null;
        /// <summary>
        /// Built when the grid is constructed, but Init must call Initialize before CreateIcon or
        /// IsColdGearEntity use it.
        /// </summary>
        private UI.GearUpgrade.GearUpgradeMaterialIconCreator m_kIconCreator = new UI.GearUpgrade.GearUpgradeMaterialIconCreator();

        /// <summary>
        /// 재료 목록을 초기화 한다.
        /// </summary>
        /// <param name="kContainter"></param>
        public void Init(
             UI.GearUpgrade.GearUpgradeContainer kContainter
            ,Action<WorldEntity> funcUpdateSelectMaterial=null
            ,Action<WorldEntity> funcUpdateUnselectMaterial=null
        )
        {
            m_kMaterialContiner = kContainter;
            m_funcUpdateSelectMaterial    = funcUpdateSelectMaterial;
            m_funcUpdateUnselectMaterial = funcUpdateUnselectMaterial;
            m_kEmptyTextObject.SetActive(false);
            m_kIconCreator.Initialize();
        }

        /// <summary>
        /// 인덱스 변경으로 변경된 정보를 Grid에 갱신시킨다.
        /// </summary>
        public void UpdateGrid(bool repeat = false)
        {
            // The list is rebuilt before the emptiness check, and with no materials the grid is
            // still refreshed so slots from an earlier fill are cleared.
            m_kMaterialContiner.UpdateMaterialList();

            if (m_kMaterialContiner.HasMaterials == false)
            {
                m_kEmptyTextObject.SetActive(true);
                UpdateContentSize();
                UpdateContent();
                return;
            }

            m_kEmptyTextObject.SetActive(false);
            
            // The list was rebuilt above, before the size is measured, because GetTotalIconCount
            // reads from the container and would otherwise report a stale count.
            UpdateContentSize();
            UpdateContent();
        }

        /// <summary>
        /// 제작 강화에선 아이콘 선택시 그리드가 리셋 되기 때문에, 선택중인 그리드 항목을 수동으로 갱신시킨다.
        /// </summary>
        public void ManualUpdateGridByAutoSelect()
        {
            // 자동으로 선택된 냉동 기어의 카운트 갱신
            m_kMaterialContiner.UpdateAutoSelectColdGear();

            // 인덱스를 돌며 갱신
            foreach (int index in _iconSlots.Keys)
            {
                // Only slots already in _iconSlots are redrawn from the container's counts. No
                // slot is added or removed, so the grid's size stays as it is.
                UpdateIcon(index);
            }
        }


        /// <summary>
        /// Icon을 생성한다(장비와는 조금 다름)
        /// </summary>
        protected override UI.Icons.Icon CreateIcon(int nIndex, Transform newParent)
        {
            // CreateIcon passes the slot's material, its index and its current selected count to
            // the creator. It also passes both button handlers, which later receive that index
            // back.
            var material = m_kMaterialContiner.GetMaterialEntity(nIndex);
            int selectedCount = m_kMaterialContiner.GetSelectedCount(nIndex);

            return m_kIconCreator.CreateIcon(
                material,
                newParent,
                nIndex,
                selectedCount,
                OnClickIconIncreaseButton,
                OnClickIconDecreaseButton
            );
        }


        /// <summary>
        /// 인벤토리에 있는 아이템의 총 개수
        /// </summary>
        protected override int GetTotalIconCount()
        {
            int kTotalCount = m_kMaterialContiner.GetTotalIconCount();
            return kTotalCount;
        }

        /// <summary>
        /// 지금 들어가 있는 아이콘이 유효한 아이콘인가.
        /// </summary>
        protected override bool IsValidIcon(int index)
        {
            // A slot counts as valid while its icon still carries the same index. Any icon that is
            // not a ColdGearIcon is cast as an ItemIcon.
            var icon = _iconSlots[index].Icon;

            if (icon is UI.Icons.ColdGearIcon)
            {
                // Item and Equipment is independent
                var coldGearIcon = icon as UI.Icons.ColdGearIcon;
                return (coldGearIcon.Index == index);
            }
            else
            {
                var itemIcon = icon as UI.Icons.ItemIcon;
                return (itemIcon.Index == index);
            }
        }


        /// <summary>
        /// 인덱스의 정보를 갱신한다.
        /// </summary>
        protected override void UpdateIcon(int nIndex)
        {
            var material = m_kMaterialContiner.GetMaterialEntity(nIndex);
            bool isColdGerMaterial = m_kIconCreator.IsColdGearEntity(material);
            int nSelectCount = m_kMaterialContiner.GetSelectedCount(nIndex);
            int nChangeInfoCount = 0;

            if(isColdGerMaterial)
            {
                // The owned count comes from the armory cold gear count for cold gear and from the
                // inventory item count for any other material.
                nChangeInfoCount = material.worldArmoryColdGearCount.Value;
            }
            else
            {
                nChangeInfoCount = material.worldInvenItemCount.Value;
            }           

            ColdGearID cgidColdGear = null;
            string nIngredientID = null;        

            if(isColdGerMaterial)
            {                
                cgidColdGear = material.worldArmoryColdGearIDObj.CGIDObj;                
            }
            else // 그외 기타는 모두 아이템 재료값으로
            {
                nIngredientID = material.worldInvenItemID.Value;
            }

            // The cast must match the material kind decided above. The two setters take their
            // counts in different orders: ColdGearIcon takes the id, then owned, then selected,
            // while ItemIcon takes selected, then owned.
            UI.Icons.Icon Icon = _iconSlots[nIndex].Icon;
            if (isColdGerMaterial)
            {
                UI.Icons.ColdGearIcon kColdGearIcon = (UI.Icons.ColdGearIcon)Icon;
                kColdGearIcon.SetColdGear(cgidColdGear, nChangeInfoCount, nSelectCount);
            }
            else
            {
                UI.Icons.ItemIcon kItemIcon = (UI.Icons.ItemIcon)Icon;
                kItemIcon.SetCount(nSelectCount, nChangeInfoCount);
            }
        }

        /// <summary>
        /// + 버튼 눌렀을때 쓰는 이벤트
        /// </summary>
        /// <param name="nIndex"></param>
        private void OnClickIconIncreaseButton(int nIndex)
        {
            var material     = m_kMaterialContiner.GetMaterialEntity(nIndex);
            bool isColdGear  = m_kIconCreator.IsColdGearEntity(material);
            int nSelectCount = m_kMaterialContiner.GetSelectedCount(nIndex);

            int nChangeInfoCount = isColdGear ? material.worldArmoryColdGearCount.Value : material.worldInvenItemCount.Value;
            bool bPossibleMaterial = m_kMaterialContiner.IsPossibleStackMaterial(material);
            bool bGearMaxUpgrade = m_kMaterialContiner.IsGearMaxUpgrade;

            ColdGearID cgidColdGear = isColdGear ? material.worldArmoryColdGearIDObj.CGIDObj : null;
            string nIngredientID = isColdGear ? null : material.worldInvenItemID.Value;

            UI.Icons.Icon OriginIcon = _iconSlots[nIndex].Icon;

            // The checks run in this order, and the first one that matches shows its toast and
            // leaves the count alone. First, the selected count has reached the owned count.
            // Second, the gear is at max upgrade. Third, IsPossibleStackMaterial returns true.
            // Example: with 3 owned and 3 selected, the press shows ITEM_SELECT_MAX; with 2
            // selected, it passes on to the upgrade checks and, if those pass, becomes 3.
            if (nSelectCount >= nChangeInfoCount)
            {
                UIOpener.OpenToastMessage("ITEM_SELECT_MAX");
                return;
            }

            if (bGearMaxUpgrade)
            {
                UIOpener.OpenToastMessage("GEAR_INFO_UPGRADE_MAX");
                return;
            }

            if (bPossibleMaterial)
            {
                UIOpener.OpenToastMessage("GEAR_INFO_UPGRADE_MATERIAL_FULL");
                return;
            }

            // 먼저 숫자 넣고
            nSelectCount++;
            // The container is updated before the icon and the callback, so the callback reads the
            // new count.
            m_kMaterialContiner.SetSelectedCount(nIndex, nSelectCount);

            // 아이콘도 바꾸고 
            if (isColdGear)
            {
                UI.Icons.ColdGearIcon kOriginIcon = (UI.Icons.ColdGearIcon)OriginIcon;
                kOriginIcon.SetColdGear(cgidColdGear, nChangeInfoCount, nSelectCount);                
            }
            else
            {
                UI.Icons.ItemIcon kOriginitemIcon = (UI.Icons.ItemIcon)OriginIcon;
                kOriginitemIcon.SetCount(nSelectCount, nChangeInfoCount);
            }

            // 클릭(선택) 콜백 실행
            m_funcUpdateSelectMaterial?.Invoke(material);
        }

        /// <summary>
        /// - 버튼 눌렀을때 쓰는 이벤트
        /// </summary>
        /// <param name="nIndex"></param>
        private void OnClickIconDecreaseButton(int nIndex)
        {
            var material = m_kMaterialContiner.GetMaterialEntity(nIndex);
            bool isColdGear = m_kIconCreator.IsColdGearEntity(material);
            int nSelectCount = m_kMaterialContiner.GetSelectedCount(nIndex);
            int nChangeInfoCount = isColdGear ? material.worldArmoryColdGearCount.Value : material.worldInvenItemCount.Value;

            ColdGearID cgidColdGear = isColdGear ? material.worldArmoryColdGearIDObj.CGIDObj : null;
            string nIngredientID = isColdGear ? null : material.worldInvenItemID.Value;

            UI.Icons.Icon OriginIcon = _iconSlots[nIndex].Icon;

            // The count never drops below 0. Pressing minus at 0 changes nothing, and the unselect
            // callback does not fire.
            if (nSelectCount == 0)
                return;

            // 숫자 감소 먼저 하고
            nSelectCount--;
            // As with increase, the container is written first so the icon and the unselect
            // callback both see the lowered count.
            m_kMaterialContiner.SetSelectedCount(nIndex, nSelectCount);

            // 스택 아이콘으로 표기             
            if (isColdGear)
            {
                UI.Icons.ColdGearIcon kOriginIcon = (UI.Icons.ColdGearIcon)OriginIcon;
                kOriginIcon.SetColdGear(cgidColdGear, nChangeInfoCount, nSelectCount);
            }
            else
            {
                UI.Icons.ItemIcon kOriginitemIcon = (UI.Icons.ItemIcon)OriginIcon;
                kOriginitemIcon.SetCount(nSelectCount, nChangeInfoCount);
            }

            // 클릭(해제-Unselect) 콜백 실행
            m_funcUpdateUnselectMaterial?.Invoke(material);
        }

        /// <summary>
        /// 청소
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
        }

        protected override void OnDestroy()
        {
            // The base cleanup runs first, then the references are dropped. After this, any call
            // that reaches the container would fail.
            base.OnDestroy();
            m_funcUpdateSelectMaterial   = null;
            m_funcUpdateUnselectMaterial = null;
            m_kEmptyTextObject           = null;
            m_kMaterialContiner = null;
        }
    }
}
