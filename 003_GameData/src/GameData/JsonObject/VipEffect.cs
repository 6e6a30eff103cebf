/*
 * Describes one VIP effect and builds its display text. Customize resolves an optional value text
 * once and stores it in ValueText. BuildText scales a raw value by uiValueRate and formats it. It
 * then nests that text inside resolved templates: an optional improved marker, the description,
 * and an optional new-feature marker. For the IdleRewardBonus_StackCount ID, the value is
 * formatted as a time string instead of through a template.
 */
using System;
using System.Globalization;
using UnityEngine;
using Utilities;

namespace GameData.JsonObject
{
	[Serializable]
	public class VipEffect : BaseWithStringID
	{
		public const string ID_IdleRewardBonus_StackCount = "IdleRewardBonus_StackCount";
		public const string ID_MarketResetBonusCount = "MarketResetBonusCount";

		public int index;

		[SerializeField]
		protected string type;

		[SerializeField]
		protected double uiValueRate;

		[SerializeField]
		protected string descTextID;

		[SerializeField]
		protected string valueTextID;
		public string ValueText { get; protected set; } // 표시용value

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			// A null or empty valueTextID is kept as is rather than resolved.
			ValueText = string.IsNullOrEmpty(valueTextID) ? valueTextID : gameData.GetTextResolve(valueTextID);
		}

		public string BuildText(double value, bool valueImproved, bool newEffect)
		{
			// For example, value 2 with uiValueRate 1.5 gives 3, shown as "3" when no value
			// template applies.
			double convertedValue = value * uiValueRate;

			// Invariant culture keeps '.' as the decimal separator; this plain text survives only
			// when valueTextID is empty.
			string valueText = convertedValue.ToString(CultureInfo.InvariantCulture);

			if(!string.IsNullOrEmpty(valueTextID))
			{
				if(id == ID_IdleRewardBonus_StackCount)
				{
					// For the idle-reward stack count, the scaled value is multiplied by
					// TextFormatter.TWENTY_FOUR_HOUR_TO_SECONDS and shown as a single-unit time
					// string instead of going through the template.
					valueText = TextFormatter.FormatTimeString(convertedValue * TextFormatter.TWENTY_FOUR_HOUR_TO_SECONDS, TextFormatter.TimeFormat.SINGLE);
				}
				else
				{
					// string.Format here uses the current culture, unlike the invariant fallback
					// above.
					valueText = string.Format(GameData.GetTextResolve(valueTextID), convertedValue);
				}
			}

			if(valueImproved)
			{
				valueText = string.Format(GameData.GetTextResolve("VIP_DESC_VALUE_IMPROVED"), valueText);
			}

			// The improved marker sits inside the description template and the new-feature marker
			// wraps the whole sentence, so swapping these steps changes what gets nested in what.
			valueText = string.Format(GameData.GetTextResolve(descTextID), valueText);

			if(newEffect)
			{
				valueText = string.Format(GameData.GetTextResolve("VIP_DESC_NEW_FEATURE"), valueText);
			}

			return valueText;
		}
	}
}
