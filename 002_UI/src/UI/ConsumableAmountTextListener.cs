/*
 * Shows the current amount of one value-board currency in a Text label and keeps it current by
 * listening to world vault value changes and inventory item count changes. Initialize registers
 * both listeners. UpdateConsumableTextInfo picks the currency and draws its amount. Each change
 * callback re-reads the amount for the stored type, and OnDestroy unregisters both listeners. The
 * stored currency type is the state every method shares, so UpdateConsumableTextInfo has to run
 * before the callbacks can show the intended currency.
 */
using FF;
using FF.Res;
using FF.Types;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI
{
	public class ConsumableAmountTextListener : MonoBehaviour, IWorldAnyVaultValueListener, IWorldInvenAnyItemCountListener
	{
		/// <summary>
		/// ConsumableAmountText
		/// </summary>
		[SerializeField]
		private Text m_kAmount;

		/// <summary>
		/// Set only by UpdateConsumableTextInfo; until then it holds the enum's default value, and
		/// the callbacks use that value as it is.
		/// </summary>
		private GameEnums.EValuBoardCurrencyType m_eCurrencyType;

		public void Initialize()
		{
			Contexts.World.worldListenerVaultCurrencyEntity.AddWorldAnyVaultValueListener(this);
			Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
		}

		public void UpdateConsumableTextInfo(GameEnums.EValuBoardCurrencyType eType)
		{
			m_eCurrencyType = eType;
			long lAmountOfValuBoardCurrency = Contexts.World.GetValuBoardCurrencyAmount(eType);

			SetAmountText(lAmountOfValuBoardCurrency);
		}

		/// <summary>
		/// 표시되는 얘가 Vault가 아닌 Stamina인경우 변환을 필요로함
		/// lAmount값은 Valu 기준인것
		/// </summary>
		private void SetAmountText(long lAmount)
		{
			// STA amounts use the TwoWords format, and every other type uses comma grouping.
			if (m_eCurrencyType == GameEnums.EValuBoardCurrencyType.STA)
			{
				m_kAmount.text = FFInteger.FormattedStr(lAmount, FFInteger.FormatType.TwoWords);
			}
			else
			{
				m_kAmount.text = FFInteger.FormattedStr(lAmount, FFInteger.FormatType.Comma);
			}
		}

		public void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn value)
		{
			// 무한인경우 return
			if (m_eCurrencyType == GameEnums.EValuBoardCurrencyType.INFINITY)
			{
				return;
			}
			
			long lAmountOfValuBoardCurrency = Contexts.World.GetValuBoardCurrencyAmount(m_eCurrencyType);

			SetAmountText(lAmountOfValuBoardCurrency);
		}

		public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
		{
			// Change events for entities without an inventory item ID are ignored, and the
			// INFINITY type leaves the label unchanged.
			if (!entity.hasWorldInvenItemID || m_eCurrencyType == GameEnums.EValuBoardCurrencyType.INFINITY)
			{
				return;
			}

			long lAmountOfValuBoardCurrency = Contexts.World.GetValuBoardCurrencyAmount(m_eCurrencyType);

			SetAmountText(lAmountOfValuBoardCurrency);
		}

		private void OnDestroy()
		{
			m_kAmount = null;
			Contexts.World.worldListenerVaultCurrencyEntity.RemoveWorldAnyVaultValueListener(this);
			Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
		}
	}
}
