/*
 * Sets up the button area of the gear detail popup. The panel is hidden for cold gear and ValuObj
 * views and shown for owned gear. The upgrade button appears only from Rare grade upward. Its
 * badge dot lights when the gear is below the GEAR_MAX_UPGRADE constant and the player holds at
 * least one cold gear entry or one gear point item. Both holdings counts are recomputed from the
 * world context on each Initialize.
 */
using Entitas;
using UI.Badge;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace UI.GearDetailInfoPopup
{
    public class UIGearButtonInfo : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_kButtonPanelObject;

        [SerializeField]
        private GameObject m_kUpgradeButtonObject;

        [SerializeField]
        private BadgeDot m_kUpgradeButtonBadge;

        // 초기화 처리
        public void Initialize(EGearDetailInfoType eType, int nGearGrade, int nGearEntityID)
        {
            // Types outside these three cases leave the panel as it is and go on to the grade
            // check.
            switch (eType)
            {
                case EGearDetailInfoType.GEAR:
                    m_kButtonPanelObject.SetActive(true);
                    break;
                case EGearDetailInfoType.COLD_GEAR:
                case EGearDetailInfoType.VALU_OBJ:
                    m_kButtonPanelObject.SetActive(false);
                    return;
            }

            // Grades below GRADE_40 (Rare) never show the upgrade button.
            if (GameEnums.GradeConvert.GearGradeToName(nGearGrade) < GameEnums.GradeName.Rare)
            {
                m_kUpgradeButtonObject.SetActive(false);
                return;
            }
            m_kUpgradeButtonObject.SetActive(true);
            UpdateUpgradeButtonBadge(nGearEntityID);
        }

        private void UpdateUpgradeButtonBadge(int nGearEntityID)
        {
            int nCurGearUpgradeNum = Contexts.World.GetEntityWithId(nGearEntityID).worldGearUpgrade.Value;
            int nMaxUpgradeNum = Contexts.GetConstant<int>("GEAR_MAX_UPGRADE");
            int nHasColdGearNum = GetHasColdGearCount();
            int nHasGearPointItemCount = GetHasGearPointCount();

            // At or above the maximum the badge stays off whatever the player holds. Below the
            // maximum, either holding count being non-zero turns it on.
            if (nCurGearUpgradeNum >= nMaxUpgradeNum)
            {
                m_kUpgradeButtonBadge.SetManualOn(false);
            }
            else if (nHasColdGearNum == 0 && nHasGearPointItemCount == 0)
            {
                m_kUpgradeButtonBadge.SetManualOn(false);
            }
            else
            {
                m_kUpgradeButtonBadge.SetManualOn(true);
            }
        }

        private int GetHasColdGearCount()
        {
            // Counts armory entries of any part or specialty that have a positive count. The
            // result is the number of entries, not the total number of pieces.
            List<WorldEntity> listColdGearEntity = Contexts.World.GetGroup(WorldMatcher.WorldArmoryColdGearID).GetEntities().Where(kColdGearEntity => kColdGearEntity.worldArmoryColdGearCount.Value > 0).ToList();
            return listColdGearEntity.Count;
        }

        private int GetHasGearPointCount()
        {
            List<WorldEntity> wholeInvenItemGearPointEntity = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities().ToList();
            string strInvenItemID = null;
            GameData.JsonObject.Item itemData = null;
            List<WorldEntity> invenItemGearPointEntities = new List<WorldEntity>();
            // Counts inventory entities whose held count is non-zero and whose item category is
            // gearpoint. The caller only checks whether the result is zero.
            for (int i = 0; i < wholeInvenItemGearPointEntity.Count; i++)
            {
                strInvenItemID = wholeInvenItemGearPointEntity[i].worldInvenItemID.Value;
                int hasItemCount = Contexts.World.GetInvenItemCount(strInvenItemID);
                itemData = Contexts.GameData.Get<GameData.JsonObject.Item>(strInvenItemID);

                if (hasItemCount == 0)
                {
                    continue;
                }

                if (itemData.Category != GameEnums.ItemCategory.gearpoint)
                {
                    continue;
                }
                invenItemGearPointEntities.Add(wholeInvenItemGearPointEntity[i]);
            }
            return invenItemGearPointEntities.Count;
        }

        private void OnDestroy()
        {
            m_kButtonPanelObject = null;
            m_kUpgradeButtonObject = null;
        }
    }
}
