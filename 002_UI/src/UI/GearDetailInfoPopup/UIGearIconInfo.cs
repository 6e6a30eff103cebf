/*
 * Places one icon under m_kIconBase, chosen by EGearDetailInfoType. GEAR builds a GearIcon from a
 * gear entity with its upgrade, enchant id and count 1, and adds the region effect when the unit's
 * region matches the gear's. COLD_GEAR builds a ColdGearIcon with the stored count. VALU_OBJ
 * builds a generic icon from the ValuObj. Each icon comes from IconPool with its touch panel off,
 * is kept in m_kIcon, and is handed back to GameObjectPool on destroy.
 */
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using Utilities;

namespace UI.GearDetailInfoPopup
{
    using Unit = GameData.JsonObject.Unit;
    public class UIGearIconInfo : MonoBehaviour
    {
        #region SerializeField				

        [SerializeField] private Transform  m_kIconBase;

        #endregion

        #region Private field

        private Icon m_kIcon;

        #endregion

        #region Privage methods

        /// <summary>
        /// Only the arguments that fit the type are read; VALU_OBJ ignores both ids. Any other type
        /// places no icon.
        /// </summary>
        public void Initialize(EGearDetailInfoType eType, int nUnitEntityID,int nGearEntityID, ValuObj kValuObj)
        {

            switch (eType)
            {
                case EGearDetailInfoType.GEAR:
                    SetIconByGear(nUnitEntityID, nGearEntityID);
                    break;

                case EGearDetailInfoType.COLD_GEAR:
                    SetIconByColdGear(nGearEntityID);
                    break;

                case EGearDetailInfoType.VALU_OBJ:
                    SetIconByValuObj(kValuObj);
                    break;
            }
            
        }

        private void SetIconByGear(int nUnitEntityID,int nGearEntityID)
        {
            WorldEntity gearEntity = Contexts.World.GetEntityWithId(nGearEntityID);
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(nUnitEntityID);

            Gear    gearInfo          = gearEntity.worldGDGear.GDGear;
            var     gearUpgrade       = gearEntity.worldGearUpgrade.Value;
            var     magicEnchantItemID = gearEntity.worldGearMCItemID.Value;
            Unit    unitInfo          = unitEntity.worldGDUnit.GDUnit;

            // The pool is asked by the "GearIcon" key, and the result is cast to GearIcon for its
            // setup calls.
            m_kIcon         = (GearIcon)IconPool.Instance.Get("GearIcon", m_kIconBase);
            ((GearIcon)m_kIcon).Init(gearInfo.id);
            ((GearIcon)m_kIcon).SetUpgrade(gearUpgrade);
            ((GearIcon)m_kIcon).SetMCItemID(magicEnchantItemID);
            ((GearIcon)m_kIcon).SetCount(1);
            // Every icon this component places has its touch panel switched off.
            m_kIcon.TouchPanel.SetActive(false);
            m_kIcon.gameObject.SetActive(true);
            // The region effect is switched on only when the unit's Region equals the gear's
            // Region.
            if(unitInfo.Region == gearInfo.Region)
                ((GearIcon)m_kIcon).SetRegionEffect(true);
        }

        private void SetIconByColdGear(int nEntityID)
        {
            WorldEntity entity  = Contexts.World.GetEntityWithId(nEntityID);
            ColdGearID  kCGIDObj = entity.worldArmoryColdGearIDObj.CGIDObj;
            // The cold gear count comes from the armory entity and is passed to the icon along
            // with the id object.
            int         nGearCount  = entity.worldArmoryColdGearCount.Value;

            m_kIcon         = (ColdGearIcon)IconPool.Instance.Get("ColdGearIcon", m_kIconBase);
            ((ColdGearIcon)m_kIcon).InitWithColdGear(kCGIDObj, nGearCount);
            m_kIcon.TouchPanel.SetActive(false);
            m_kIcon.gameObject.SetActive(true);
        }

        private void SetIconByValuObj(ValuObj kValuObj)
        {
            m_kIcon         = IconPool.Instance.Get(kValuObj, m_kIconBase);
            m_kIcon.TouchPanel.SetActive(false);
            m_kIcon.gameObject.SetActive(true);
        }
        #endregion

        #region Unity methods

        /// <summary>
        /// Hands the held icon back to the pool so it can be reused after this view is gone.
        /// </summary>
        void OnDestroy()
        {
			if(m_kIcon != null)
			{
                GameObjectPool<string, Icon>.Return(m_kIcon);
                m_kIcon                    = null;
			}
        }
        #endregion
    }
}
