/*
 * Fills in the total power value text for a gear and picks the calculation by detail type. GEAR
 * and COLD_GEAR look up the world entity by id and call the matching power service, while VALU_OBJ
 * works from the gear data alone. Any other type leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

using GameEnums;
using GameData.JsonObject;
using Utilities;

namespace UI
{
	namespace GearDetailInfoPopup
	{
		public class UIGearTotalPowerInfo : MonoBehaviour
		{
			[SerializeField]
			private LocalizedText m_kPowerTypeText = null;
			
			[SerializeField]
			private Text m_kPowerValueText = null;


			/// <summary>
			/// Only the value text changes here; m_kPowerTypeText is not set by this method.
			/// </summary>
			public void Initialize(EGearDetailInfoType eType, Gear kGearData, int nEntityID)
			{
				switch ( eType )
				{
					case EGearDetailInfoType.GEAR:
						SetTotalPowerTextByGear( kGearData, nEntityID );
						break;
					case EGearDetailInfoType.COLD_GEAR :
						SetTotalPowerTextByColdGear( kGearData, nEntityID );
						break;
					case EGearDetailInfoType.VALU_OBJ :
						SetTotalPowerTextByValuObj( kGearData );
						break;
				}
			}

			private void SetTotalPowerTextByValuObj(Gear kGearData)
			{
				// This type has no world entity, so the power is calculated from the gear data
				// with 0 and null passed.
				m_kPowerValueText.text = Contexts.WorldUnitHelperService.CalcAndGetGearPowerV3ByGDGear( kGearData, 0, null ).FormattedStr();
			}

			private void SetTotalPowerTextByColdGear(Gear kGearData, int nEntityID)
			{
				WorldEntity kWorldEntity = Contexts.World.GetEntityWithId( nEntityID );

				m_kPowerValueText.text = Contexts.WorldUnitHelperService.CalcAndGetColdGearPowerV3( kWorldEntity ).FormattedStr();
			}

			private void SetTotalPowerTextByGear(Gear kGearData, int nEntityID)
			{
				WorldEntity kWorldEntity = Contexts.World.GetEntityWithId( nEntityID );

				m_kPowerValueText.text = Contexts.WorldUnitHelperService.CalcAndGetGearPowerV3( kWorldEntity ).FormattedStr();
			}

			private void OnDestroy()
			{
				m_kPowerTypeText = null;
				m_kPowerValueText = null;
			}
		}
	}
}
