/*
 * Fills one text with the gear's region buff. The localized region name and the
 * GEAR_REGION_BUFF_PCT constant are formatted into GEAR_REGION_BUFF_DESC, or GEAR_REGION_BUFF_NONE
 * is shown when the gear has no region. The text is gray unless the type is GEAR and the unit's
 * region equals the gear's, in which case it turns white.
 */
using UnityEngine;

namespace UI.GearDetailInfoPopup
{
    public class UIGearRegionBuffInfo : MonoBehaviour
    {
        #region SerializeField

        [SerializeField] private LocalizedText m_kBuffInfoText;
        #endregion

        #region Public methods

        public void Initialize(EGearDetailInfoType eType, int nUnitEntityID,string strGearRegion)
        {
            // The gray description is written for every type before the switch. The GEAR case then
            // rewrites the text and color from the unit entity.
            SetBuffInfoText(strGearRegion);
            
            switch(eType)
            {
                case EGearDetailInfoType.GEAR:
                    SetBuffInfoTextByGear(nUnitEntityID, strGearRegion);
                    break;

                case EGearDetailInfoType.COLD_GEAR:
                case EGearDetailInfoType.VALU_OBJ:
                    SetBuffInfoText(strGearRegion);
                    break;
            }
            
        }
        #endregion

        #region Private methods

        private void SetBuffInfoTextByGear(int nUnitEntityID,string strGearRegion)
        {
            WorldEntity unitEntity = Contexts.World.GetEntityWithId(nUnitEntityID);

            // A missing unit entity or an empty region shows the NONE key in gray.
            if (unitEntity == null || string.IsNullOrEmpty(strGearRegion))
            {
                m_kBuffInfoText.SetText("GEAR_REGION_BUFF_NONE");

                m_kBuffInfoText.text.color = Color.gray;
                return;
            }

            string strRegionText    = Contexts.Meta.TextService.Get("UNIT_REGION_" + strGearRegion);
            string strLocalizeText = Contexts.Meta.TextService.Get("GEAR_REGION_BUFF_DESC");
            // Slot {0} gets the region name and slot {1} the percentage. With a constant of 10,
            // the second slot shows 10.
            strLocalizeText = string.Format(strLocalizeText, strRegionText, Contexts.GetConstant<float>("GEAR_REGION_BUFF_PCT"));
            
            m_kBuffInfoText.text.text = strLocalizeText;
            
			string strUnitRegion = unitEntity.worldGDUnit.GDUnit.region_s;

            // Compares the unit's region_s string with the gear's region string.
            if(strUnitRegion == strGearRegion)
                m_kBuffInfoText.text.color = Color.white;
            else
                m_kBuffInfoText.text.color = Color.gray;
        }

        private void SetBuffInfoText(string strGearRegion)
        {
            m_kBuffInfoText.text.color = Color.gray;

            if (string.IsNullOrEmpty(strGearRegion))
            {
                m_kBuffInfoText.SetText("GEAR_REGION_BUFF_NONE");
                return;
            }

            string strRegionText    = Contexts.Meta.TextService.Get("UNIT_REGION_" + strGearRegion);

            m_kBuffInfoText.SetText("GEAR_REGION_BUFF_DESC", strRegionText);
            
            // The formatted text set below replaces the one from SetText and adds the percentage
            // as the second argument.
            string strLocalizeText = Contexts.Meta.TextService.Get("GEAR_REGION_BUFF_DESC");
            strLocalizeText = string.Format(strLocalizeText, strRegionText, Contexts.GetConstant<float>("GEAR_REGION_BUFF_PCT"));
            
            m_kBuffInfoText.text.text = strLocalizeText;
        }

        void OnDestroy()
		{
            m_kBuffInfoText = null;
		}
        #endregion
    }
}
