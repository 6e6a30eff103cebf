/*
 * Shows a gear's specialty as an icon prefab under m_kSpecialtyIconImageBase. It also sets a
 * localized label that joins the specialty name and the gear part name. Initialize runs both
 * steps, and OnDestroy only drops the serialized references.
 */
using GameData.JsonObject;
using Meta;
using UnityEngine;

namespace UI.GearDetailInfoPopup
{
    public class UIGearPartSpecialtyInfo : MonoBehaviour
    {
        #region SerializeField

        [SerializeField] private Transform  m_kSpecialtyIconImageBase;
        [SerializeField] private LocalizedText m_kSpecialtyNameText;

        #endregion

        #region Public methods

        public void Initialize(GameEnums.GearPart eGearPart, GameEnums.Specialty eSpectialty)
        {
            SetSpecialtyIcon(eSpectialty);
            SetPartSpecialtyNameText(eGearPart, eSpectialty);
        }
        #endregion

        #region Private methods

        private void SetSpecialtyIcon(GameEnums.Specialty eSpectialty)
        {

			// Only TNK, FLEX and SPT map to an icon file. Any other specialty returns without
			// creating an icon.
			string strPath = "Images/Specialties/";

            switch (eSpectialty)
			{
				case GameEnums.Specialty.TNK:
                strPath += "tnk";
                break;

				
				case GameEnums.Specialty.FLEX:
				strPath += "flex";
				break;

				case GameEnums.Specialty.SPT:
				strPath += "spt";
				break;
				default:
				return;
			}

            // Loaded from the "ui" group. A null asset leaves the base empty.
            PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", strPath);

            if (asset == null)
                return;

            asset.CreateInst(m_kSpecialtyIconImageBase);
        }

        /// <summary>
        /// Parts GA, GB and GC map to UNIT_DETAIL_INFO_EQUIP_PART_A, B and C. Any other part leaves
        /// the key empty before it reaches TextService.
        /// </summary>
        private void SetPartSpecialtyNameText(GameEnums.GearPart eGearPart, GameEnums.Specialty eSpectialty)
        {
            var sGearPart = string.Empty;
            switch (eGearPart)
            {
                case GameEnums.GearPart.GA:
                    sGearPart = "UNIT_DETAIL_INFO_EQUIP_PART_A";
                    break;

                case GameEnums.GearPart.GB:
                    sGearPart = "UNIT_DETAIL_INFO_EQUIP_PART_B";
                    break;

                case GameEnums.GearPart.GC:
                    sGearPart = "UNIT_DETAIL_INFO_EQUIP_PART_C";
                    break;
            }

            // The key uses the enum name, so Specialty.TNK gives "UNIT_SPECIALTY_TNK". The label
            // is the specialty text, a space, then the part text.
            var sSpecialty = string.Format("UNIT_SPECIALTY_{0}", eSpectialty);
            sGearPart = Contexts.Meta.TextService.Get(sGearPart);
            sSpecialty = Contexts.Meta.TextService.Get(sSpecialty);

            m_kSpecialtyNameText.text.text = sSpecialty + " " + sGearPart;
        }

        void OnDestroy()
		{
            m_kSpecialtyIconImageBase = null;
            m_kSpecialtyNameText      = null;
		}
        #endregion
    }
}
