/*
 * Confirmation popup for buying one market product. Initialize looks up the product state by GUID
 * and shows the pooled icon, the name, the grade or category text and the cost. The buy button is
 * darkened when the player lacks the price value. The buy button passes the popup to the
 * MarketBuyProcessBridge, which carries out the purchase. Both the close button and the Android
 * back button just close the popup, and OnDestroy returns the icon to the pool.
 */
using FF;
using FF.Types;
using FF.World.Market;
using FF.Types.Valu;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using static FF.GameInst;

namespace UI.Village.Market
{
	public class UIMarketBuyPopup : T2MenuUI
    {
		#region fields
		#region inspector
		[SerializeField] private Transform m_kIconBase;
		[SerializeField] private LocalizedText m_kProductNameText;
		[SerializeField] private LocalizedText m_kGradeText;
		[SerializeField] private CostBoard m_kCostBoard;

		[SerializeField] private DarkableButton m_kBuyButton;

		#endregion

		private string m_strMarketProductGUID = string.Empty;
		private IValuIcon m_kValuIcon;
		private MarketBuyProcessBridge m_kBuyProcessBridge;
		#endregion fields

		#region methods
		/// <summary>
		/// Affordability is checked once here, and that single result sets the buy button state.
		/// </summary>
		public void Initialize(string strMarketProductGUID, MarketBuyProcessBridge kBuyBridge)
		{
			m_strMarketProductGUID = strMarketProductGUID;
			m_kBuyProcessBridge = kBuyBridge;

			var marketPrd = Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID);
			MarketPrdState kMarketProductState = marketPrd.GetMarketPrdState();
			MarketPrd marketProd = kMarketProductState.dMarketPrd;
            ValuObj kPriceValuObj = kMarketProductState.PriceValu;
            ValuObj kMarketProductValuObj = marketProd.valu;

            bool bHasConsumable = Contexts.World.HasConsumable(kPriceValuObj);

            SetIcon(marketProd.valu);
			SetProductNameText(Contexts.GameData.GetValuNameText(kMarketProductValuObj));
			SetGradeText(kMarketProductValuObj);

			SetPricePanel(kMarketProductState, bHasConsumable);
			SetBuyButton(bHasConsumable);
		}

		private void SetIcon(ValuObj kValuObj)
		{
			Icon kIcon = null;
			// The icon is built only when none exists, so a repeated Initialize keeps the first
			// icon and its original tap target.
			if(null == m_kValuIcon)
			{
				kIcon = IconPool.Instance.Get(kValuObj);
				kIcon.transform.SetParent(m_kIconBase, false);
				kIcon.gameObject.SetActive(true);
				kIcon.TouchPanel.SetActive(true);
				// Tapping opens an info tooltip or popup for the product value captured when the
				// icon was built.
				kIcon.PointerClickEvent.AddListener((eventData) =>
				{
					UIOpener.OpenInfoTooltipOrPopup(eventData, kValuObj);
				});
				m_kValuIcon = (IValuIcon)kIcon;
			}
		}

		private void SetProductNameText(string strTextID)
		{
			// An empty text id leaves the label's current text unchanged.
			if(string.IsNullOrEmpty(strTextID))
			{
				return;
			}
			m_kProductNameText.SetText(strTextID);
		}

		private void SetGradeText(ValuObj kMarketProductValuObj)
		{
			string strValuGradeTextID = Contexts.GameData.GetValuGradeTextID(kMarketProductValuObj);
			Color kValuGradeColor = Contexts.GameData.GetValuGradeColor(kMarketProductValuObj);
			// Grade text takes priority and also tints the label with the grade colour. Without
			// it, the category name is shown in the label's current colour; with neither, the
			// label is left as it was.
			if(string.IsNullOrEmpty(strValuGradeTextID))
			{
				// Grade 텍스트가 없으면, CategoryName 을 넣어줌
				string strCategoryTextID = Contexts.GameData.GetValuCategoryTextID(kMarketProductValuObj);
				if(false == string.IsNullOrEmpty(strCategoryTextID))
				{
					// 번역 및 텍스트 설정
					strCategoryTextID = Contexts.Meta.TextService.Get(strCategoryTextID);
					m_kGradeText.SetText(strCategoryTextID);
				}
			}
			else
			{
				// 번역 및 텍스트 설정
				strValuGradeTextID = Contexts.Meta.TextService.Get(strValuGradeTextID);
				m_kGradeText.SetText(strValuGradeTextID);
				m_kGradeText.text.color = kValuGradeColor;
			}
		}

		private void SetPricePanel(MarketPrdState marketPrdState, bool bHasConsumable)
		{
			m_kCostBoard.SetCostValu(marketPrdState.PriceValu);
		}

		private void SetBuyButton(bool bHasConsumable)
		{
			if(bHasConsumable)
			{
				m_kBuyButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
			}
			else
			{
				m_kBuyButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
			}
		}
		#endregion methods

		#region events
		public void OnClickBuyButton()
		{
			// The bridge receives this popup instance; the purchase logic itself lives in the
			// bridge.
			m_kBuyProcessBridge.OnClickBuyButton(this);
		}

		public void OnClickCloseButton()
		{
			base.Close();
		}
		#endregion events

        public override void OnAndroidBackButton()
        {
			OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kBuyProcessBridge = null;
            m_strMarketProductGUID = null;
            m_kIconBase = null;
            m_kProductNameText = null;
            m_kGradeText = null;
            m_kCostBoard = null;
            // Listeners are removed from the buy button before the reference is dropped.
            m_kBuyButton.onClick.RemoveAllListeners();
            m_kBuyButton = null;

            if(m_kValuIcon != null)
            {
                IconPool.Return((Icon)m_kValuIcon);
                m_kValuIcon = null;
            }
        }
    }
}
