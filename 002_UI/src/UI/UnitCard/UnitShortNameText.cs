/*
 * Sets a LocalizedText on the same object to a unit's family name text ID, taken either from unit
 * data or from a world entity's unit data. The component is fetched on first use and cached, and
 * SetNameText passes any string straight to SetText.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UnitCard
{
	[RequireComponent(typeof(LocalizedText))]
	[DisallowMultipleComponent]
	public class UnitShortNameText : MonoBehaviour
	{
		private LocalizedText _text;
		
		public void OnSetUnitDataEvent(GameData.JsonObject.Unit gdUnit)
		{
			GetNameText().SetText(gdUnit.FamilyNameTextID);
		}

		public void OnSetUnitEntityEvent(WorldEntity entity)
		{
			GetNameText().SetText(entity.worldGDUnit.GDUnit.FamilyNameTextID);
		}

		private LocalizedText GetNameText()
		{
			// Fetched lazily, so the setters work whenever they are first called, without any
			// prior setup step.
			if (_text == null)
			{
				_text = GetComponent<LocalizedText>();
			}
			return _text;
		}

		public void SetNameText(string name)
		{
			GetNameText().SetText(name);
		}
	}
}
