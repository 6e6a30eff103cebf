/*
 * Runs the village market screen, which holds four sub-markets. Initialize maps the serialized
 * market list onto market types, binds each market to a catalog id and to one shared buy bridge,
 * and picks the starting tab by unlock state. A tab click shows one market (the normal stuff tab
 * also shows the special one), redraws its products and tells the value board which currencies to
 * show. The bridge reports finished updates back through OnFinishUpdateMarket, and OnEnable
 * redraws every market once Initialize has run. Closing restores the currency types captured at
 * Initialize.
 */
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UI.BaseAnimationToggleComponents;
using UnityEngine.EventSystems;
using UI.ButtonComponents;
using GameEnums;
using FF;

namespace UI.Village.Market
{
	public class VillageMarket : T1MenuUI
	{
		/// <summary>
		/// Must hold at least four markets in the order normal stuff, special stuff, coin,
		/// expedition, because Initialize maps them by index 0 to 3.
		/// </summary>
		[SerializeField]
		private List<MarketBase> m_listMarkets;

		/// <summary>
		/// Built in Initialize and null until then, which is why OnEnable checks _initialized
		/// before touching it.
		/// </summary>
		private Dictionary<EMarketType, MarketBase> m_dicMarkets;
		/// <summary>
		/// All four markets share this bridge, and its product-update callback routes back to the
		/// market of the reported type.
		/// </summary>
		private MarketBuyProcessBridge m_kBuyBridge;
		public BaseToggle StuffMarketToggle;
		public BaseToggle CoinMarketToggle;
		
		private bool _initialized = false;

		public void Initialize(Action<bool> funcOnClose)
		{		
			// Captured before any tab changes the value board, so the close handler can put back
			// the currencies that were showing when the market opened.
			List<GameEnums.EValuBoardCurrencyType> valuTypes = UIBattle.Instance.GetShowingValuTypes();
				// On close, the value board is sent the captured list and the caller's callback
				// receives true.
				CloseEvent += (object sender, CloseEventArgs args) =>
				{
					FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(new ExecuteEvents.EventFunction<IValuBoardEventHandler>((handler, eventData) =>
					{
						handler.ShowValu(valuTypes);
					}));

					funcOnClose(true);
				};
			m_dicMarkets = new Dictionary<EMarketType, MarketBase>();

			m_dicMarkets.Add(EMarketType.STUFF_NORMAL, m_listMarkets[0]);
			m_dicMarkets.Add(EMarketType.STUFF_SPECIAL, m_listMarkets[1]);
			m_dicMarkets.Add(EMarketType.COIN_MARKET, m_listMarkets[2]);
			m_dicMarkets.Add(EMarketType.EXPEDITION, m_listMarkets[3]);

			m_kBuyBridge = new MarketBuyProcessBridge();
			m_kBuyBridge.Initialize();
			m_kBuyBridge.FuncUpdateMarketProducts += OnFinishUpdateMarket;

			//specialMarket

			var specialMarketSet = Contexts.World.GetSpecialMarketSetForNow();
		

			// The special market's catalog id comes from the world's current special market set,
			// not from a fixed id.
			string specialMarketType = specialMarketSet.oContOpen.cmTypeID;

			m_dicMarkets[EMarketType.STUFF_NORMAL].Initialize("MISC", m_kBuyBridge);
			m_dicMarkets[EMarketType.STUFF_SPECIAL].Initialize(specialMarketType, m_kBuyBridge);
			m_dicMarkets[EMarketType.COIN_MARKET].Initialize("HERO_COIN", m_kBuyBridge);
			m_dicMarkets[EMarketType.EXPEDITION].Initialize("DUNGEON_COIN", m_kBuyBridge);


			// Only the two stuff markets are drawn here; the coin and expedition markets are drawn
			// when their tab opens or when OnEnable refreshes.
			m_dicMarkets[EMarketType.STUFF_NORMAL].ShowMarketProducts(false);
			m_dicMarkets[EMarketType.STUFF_SPECIAL].ShowMarketProducts(false);


			// MenuCategory를 기본으로 하므로, 잠김 해제 상태에 따라 TapButton을 선택해야 함.
			if (Contexts.World.IsUnlocked("market_sundrygoods") == true)
			{
				// The coin tab is the fallback when the sundry goods market is still locked.
				StuffMarketToggle.SetToggleState(ToggleState.Selected, false);
			}
			else
			{
				CoinMarketToggle.SetToggleState(ToggleState.Selected, false);
			}

			// Set last, so a later OnEnable refresh only runs on a fully built dictionary.
			_initialized = true;
		}

		private void RefreshMarket()
		{
			m_dicMarkets[EMarketType.STUFF_NORMAL].ShowMarketProducts(false);
			m_dicMarkets[EMarketType.STUFF_SPECIAL].ShowMarketProducts(false);

			// 마켓 마다 날라오는 거 다를테니 각각 1회씩은 필요할 수 있다
			m_dicMarkets[EMarketType.COIN_MARKET].ShowMarketProducts(false);
			m_dicMarkets[EMarketType.EXPEDITION].ShowMarketProducts(false);
		}

		private void OnEnable()
		{
			if (_initialized == true) RefreshMarket();
		}

		/// <summary>
		/// Called by the buy bridge after a market's products change; the reroll flag does not
		/// change how the market is redrawn.
		/// </summary>
		private void OnFinishUpdateMarket(EMarketType eType, bool bIsReroll)
		{
			m_dicMarkets[eType].ShowMarketProducts(false);
		}

		public void OnClickStuffMarketTab()
		{
			int marketTypeInt = (int)EMarketType.STUFF_NORMAL;

			List<EValuBoardCurrencyType> listCur = new List<EValuBoardCurrencyType>();
			listCur.Add(EValuBoardCurrencyType.GOLD);
			listCur.Add(EValuBoardCurrencyType.DIAMOND);

			OnClickTab((EMarketType)marketTypeInt, listCur);
		}

		public void OnClickCoinMarketTab()
		{
			int marketTypeInt = (int)EMarketType.COIN_MARKET;

			List<EValuBoardCurrencyType> listCur = new List<EValuBoardCurrencyType>();
			listCur.Add(EValuBoardCurrencyType.HairCoin);
			listCur.Add(EValuBoardCurrencyType.DIAMOND);

			OnClickTab((EMarketType)marketTypeInt, listCur);
		}

		/// <summary>
		/// This is the only tab that checks an unlock here; while it is locked, the unlock toast
		/// appears and the visible market stays as it was.
		/// </summary>
		public void OnClickExpeditionMarektTab()
		{
			var marketUnlockType = "market_dungeon";

			if (Contexts.World.IsUnlocked(marketUnlockType) == true)
			{
				int marketTypeInt = (int)EMarketType.EXPEDITION;

				List<GameEnums.EValuBoardCurrencyType> listCur = new List<EValuBoardCurrencyType>();
				listCur.Add(EValuBoardCurrencyType.dungeoncoin);
				listCur.Add(EValuBoardCurrencyType.DIAMOND);

				OnClickTab((EMarketType)marketTypeInt, listCur);
			}
			else
			{
				UIOpener.OpenRequireUnlockToastMessage(marketUnlockType);
			}
		}

		/// <summary>
		/// Hides every market except eType, then redraws it. The normal stuff market also turns on
		/// and redraws the special stuff market, so both appear on one tab. Finally, every value
		/// board handler is told which currencies to show.
		/// </summary>
		private void OnClickTab(
            EMarketType eType,
			List<GameEnums.EValuBoardCurrencyType> listValuBoardCurrencyTypes
            )
		{

			foreach(var market in m_dicMarkets)
			{
				
				if(market.Key == eType)
				{
					market.Value.SetVisible(true);
				}
				else
				{
					market.Value.SetVisible(false);
				}
			}

			m_dicMarkets[eType].ShowMarketProducts(false);

			//* STUFF_MARKET이면 STUFF_SPECIAL_MARKET 같이 활성화
			if (eType == EMarketType.STUFF_NORMAL)
			{
				m_dicMarkets[EMarketType.STUFF_SPECIAL].SetVisible(true);

				m_dicMarkets[EMarketType.STUFF_SPECIAL].ShowMarketProducts(false);

			}

			FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>(new ExecuteEvents.EventFunction<IValuBoardEventHandler>((handler, eventData) =>
			{
				handler.ShowValu(listValuBoardCurrencyTypes);
			}));

		}

		/// <summary>
		/// Clears each market's products before closing, so the next open starts from a redraw.
		/// </summary>
		public void OnClickBackButton()
		{
			Contexts.World.TurnOffAlert("a#market#market_dungeon#unlock");

			foreach (KeyValuePair<EMarketType, MarketBase> each in m_dicMarkets)
			{
				MarketBase market = each.Value;
				market.ClearMarketProducts();
			}

			Close();

		}

		public override void OnAndroidBackButton()
		{
			OnClickBackButton();
		}

		/// <summary>
		/// Destroys the bridge first, then each market through ManualDestroy, and then drops both
		/// collections; the dictionary and bridge only exist once Initialize has run.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();

			m_kBuyBridge.Destroy();
			m_kBuyBridge = null;

			m_dicMarkets[EMarketType.STUFF_NORMAL].ManualDestroy();
			m_dicMarkets[EMarketType.STUFF_SPECIAL].ManualDestroy();
			m_dicMarkets[EMarketType.COIN_MARKET].ManualDestroy();
			m_dicMarkets[EMarketType.EXPEDITION].ManualDestroy();


			m_dicMarkets[EMarketType.COIN_MARKET] = null;
			m_dicMarkets[EMarketType.STUFF_NORMAL] = null;
			m_dicMarkets[EMarketType.STUFF_SPECIAL] = null;
			m_dicMarkets[EMarketType.EXPEDITION] = null;


			m_dicMarkets.Clear();
			m_dicMarkets = null;

			m_listMarkets.Clear();
			m_listMarkets = null;
		}
	}
}
