/*
 * Confirmation popup for paying to reroll a market's products. Initialize prices the next refresh
 * of the given market set, shows that cost on the cost board and darkens the button when the
 * player cannot pay. When the player can pay, the reroll button runs the caller's callback and
 * closes the popup. Otherwise, for a diamond cost with the cash shop unlocked, a message box
 * offers a jump to the shop's jewel tab.
 */
using FF;
using FF.Types;
using FF.World.Market;
using FF.Types.Valu;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using System;
using GameData.JsonObject;
using static FF.GameInst;
using GameEnums;

namespace UI.Village.Market
{
	public class UIMarketProductRerollPopup : T2MenuUI
	{
		#region fields

		#region inspector

		[SerializeField] private DarkableButton m_kRerollButton;
		[SerializeField] private CostBoard m_kCostBoard;

		#endregion

		private Action m_funcOnClickRerollButton;
		private bool m_bHasConsumable;

		private UIBattle s_kUIBattle;
		protected string m_strMarketSetID;
		private string m_strCurrencyTextID = string.Empty;
	    #endregion

		#region methods
		/// <summary>
		/// Affordability is stored here and used unchanged by OnClickRerollButton, so later
		/// currency changes are not reflected.
		/// </summary>
		public void Initialize(string strMarketSetID, Action funcOnClickRerollButton)
		{
			m_strMarketSetID = strMarketSetID;
			ValuObj kPriceValuObj = GetCostValu();
			bool bHasConsumable = Contexts.World.HasConsumable(kPriceValuObj);
			s_kUIBattle = UIBattle.Instance;
			m_funcOnClickRerollButton = funcOnClickRerollButton;
			m_bHasConsumable = bHasConsumable;

			// The reroll price must be a currency value, because CRN is read directly here and
			// again in SetPriceText.
			m_strCurrencyTextID = kPriceValuObj.CRN.GetNameTextID();

			SetPriceCurrencyImage(kPriceValuObj);
			SetPriceText(bHasConsumable, kPriceValuObj);
			SetRerollButton(bHasConsumable);
		}

		/// <summary>
		/// The price depends on how many times the market set's current open contents has been
		/// played; the next refresh, that count plus one, is priced. For example, after 2 plays,
		/// the cost for refresh 3 is returned.
		/// </summary>
		private ValuObj GetCostValu()
		{
            GameData.JsonObject.MarketSet kMarketSet = Contexts.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID);
			FF.GameOpera.JsonObject.ContOpenInst kContOpenInst = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID);

			// 조건 : 똑같은 상점의 OPEN CONT 생성 건수
			int nCount = Contexts.World.GetContOpenPlayCount(kContOpenInst.openID);
			return kMarketSet.GetRefreshCostFor(nCount + 1);
		}

		private void SetPriceCurrencyImage(ValuObj kPriceValuObj)
		{
			string strValuName = kPriceValuObj.CRN.type;
			string strPath = "Currency/" + strValuName;
		}

		private void SetRerollButton(bool bHasConsumable)
		{
			if(bHasConsumable)
			{
				m_kRerollButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
			}
			else
			{
				m_kRerollButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
			}
		}

		private void SetPriceText(bool bHasConsumable, ValuObj kPriceValuObj)
		{
			// Shown in the cost value's currency with its amount.
			m_kCostBoard.SetCost(kPriceValuObj.CRN.Type, kPriceValuObj.CRN.amount);
		}
		#endregion methods

		#region events
		public void OnClickRerollButton()
        {
            if (m_bHasConsumable)
            {
                m_funcOnClickRerollButton();
                Close();
            }
            else
            {
				var kCost = GetCostValu();

				// Only a diamond shortfall with cashshop_open unlocked gets a prompt; any other
				// shortfall does nothing on click.
				if(Contexts.World.IsUnlocked("cashshop_open") && kCost.Category == Category.CRN && kCost.CRN.Type == CrnType.diamond)
				{
					// The OK callback closes this popup before going to the shop jewel tab. The
					// second callback relabels the OK button with the shop link text.
					UIOpener.OpenMessageBox("POPUP_LACK_DIA_TITLE", "POPUP_LACK_DIA_DESC", MsgPopup.ButtonFlag.OK, ()=>
					{
						Close();
						UITempNavigator.Shortcut_ShopJewelTab();
					}, (ui)=>
					{
						var msgPopup = ui.GetComponent<MsgPopup>();									
						msgPopup.SetButtonText(MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_HOTLINK");
					});
				}
            }
		}

		public void OnClickCloseButton()
		{
			base.Close();
		}

		public override void OnAndroidBackButton()
        {
			OnClickCloseButton();
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Listeners are removed from the reroll button before the reference is dropped.
			m_kRerollButton.onClick.RemoveAllListeners();
			m_kRerollButton = null;

			m_funcOnClickRerollButton = null;

			m_bHasConsumable = false;
			s_kUIBattle = null;
		}

		#endregion events
	}
}
