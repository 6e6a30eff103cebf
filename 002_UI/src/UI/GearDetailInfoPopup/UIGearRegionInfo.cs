/*
 * Shows the gear's region as an icon prefab loaded by region name under m_kRegionIconBase,
 * together with the localized region name. An empty region hides the icon base and shows
 * GEAR_REGION_NONE instead. Initialize hides the region change button in every case and does not
 * read eType.
 */
using Meta;
using UnityEngine;

namespace UI.GearDetailInfoPopup
{
    public class UIGearRegionInfo : MonoBehaviour
    {
        #region SerializeField

        [SerializeField] private Transform      m_kRegionIconBase;
        [SerializeField] private LocalizedText  m_kRegionNameText;
        [SerializeField] private GameObject     m_kRegionChangeButtonObj;     
        #endregion

        #region Public methods

        public void Initialize(EGearDetailInfoType eType, string strRegionType)
        {
            if(!string.IsNullOrEmpty(strRegionType))
            {
                SetRegionIcon(strRegionType);
                SetRegionNameText("UNIT_REGION_" + strRegionType);
            }
            else
            {
                // Only this branch changes the icon base's active state.
                m_kRegionIconBase.gameObject.SetActive(false);
                SetRegionNameText("GEAR_REGION_NONE");
            }

            SetActiveRegionChangeButton(false);
        }
        #endregion

        #region Private methods

        private void SetRegionIcon(string strRegionType)
        {
            // Region "X" loads "IconComponent/UnitIconComponent/RegionIcons/X" from the "ui_icon"
            // group. A missing asset creates no icon.
            PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_icon", string.Format("IconComponent/UnitIconComponent/RegionIcons/{0}", strRegionType));

            if (asset == null)
                return;

            asset.CreateInst(m_kRegionIconBase);
        }

        private void SetRegionNameText(string strTextID)
        {
            m_kRegionNameText.SetText(strTextID);
        }

        private void SetActiveRegionChangeButton(bool bIsActive)
        {
            m_kRegionChangeButtonObj.SetActive(bIsActive);
        }

		/// <summary>
		/// Drops the icon base and name references; the button reference is kept.
		/// </summary>
		void OnDestroy()
		{
            m_kRegionIconBase  = null;
            m_kRegionNameText  = null;
		}
        #endregion
    }
}
