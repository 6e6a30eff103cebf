/*
 * Holds references to one stat row's label, value and extra value texts, with no logic.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace UI.Unit
{
	public class UnitDetailInfoStatRow : MonoBehaviour
	{
		public LocalizedText StatTypeText;
		public Text StatValueText;
		public Text ExtraStatValueText;
	}
}
