/*
 * Sends the test row's inventory commands to the server for the row's item. Each goes through one
 * helper, Send, which shows a loading overlay keyed by the API name, calls the sequence-numbered
 * API, and applies successful answers to the world.
 */
using System.Collections.Generic;
using FENVOLIA.Backend;
using FF;
using FF.Param;

namespace UI.ContTest
{
	/// <summary>
	/// The row's inventory commands, one "inven/*" request each for this row's item; a successful
	/// answer is applied to the world, which updates the row through its listeners.
	/// </summary>
	public partial class ContTestCommonInventoryItemRow
	{
		private void SellItem(int count)
		{
			// Sells the given count of this row's item.
			Send("inven/sellItem", new InvenSellItem() { itemID = _dItem.id, count = count });
		}

		private void OpenPot(int count, int costNo)
		{
			// Opens the given count of pots with the chosen cost option number.
			Send("inven/openPot", new InvenOpenPot() { itemID = _dItem.id, count = count, costNo = costNo });
		}

		private void OnUnitPieceUseButtonPressed()
		{
			// Each use button sends a single use, with count or times set to 1.
			Send("inven/useUnitPiece", new InvenUseUnitPiece() { itemID = _dItem.id, times = 1 });
		}

		private void OnGachaPieceUseButtonPressed()
		{
			Send("inven/useGachaPiece", new InvenUseGachaPiece() { itemID = _dItem.id, times = 1 });
		}

		private void OnGachaTicketUseButtonPressed()
		{
			Send("inven/useGachaTicket", new InvenUseGachaTicket() { itemID = _dItem.id, count = 1 });
		}

		private void OnStageDropUseButtonPressed()
		{
			Send("inven/useStageDrop", new InvenUseStageDrop() { itemID = _dItem.id, count = 1 });
		}

		private void OnValuBoxUseButtonPressed()
		{
			Send("inven/useValuBox", new InvenUseValuBox() { itemID = _dItem.id, count = 1 });
		}

		/// <summary>
		/// Takes one of the first choice.
		/// </summary>
		private void OnSelectableUseButtonPressed()
		{
			// The selection list holds one entry, so no other choices are touched.
			var selCounts = new List<InvenUseSelectable.SelCount> { new InvenUseSelectable.SelCount() { idx = 0, count = 1 } };
			Send("inven/useSelectable", new InvenUseSelectable() { itemID = _dItem.id, selCounts = selCounts });
		}

		private void OnUnNewButtonPressed()
		{
			// Marks only this item as no longer new, directly through the world and without the
			// loading overlay or a server call here. Both callbacks are null.
			Contexts.World.UnsetNewAddedForInvenItems(new List<string> { _dItem.id }, null, null);
		}

		/// <summary>
		/// Static, so it captures no row state; the result reaches the row only through the world
		/// changes.
		/// </summary>
		private static void Send<T_PARAM>(string apiCmd, T_PARAM param) where T_PARAM : FuncParam
		{
			UIOpener.OpenLoadingUI(apiCmd);
			Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
			{
				// The overlay is closed for every answer, so a failed request does not leave it
				// open.
				UIOpener.CloseLoadingUI(apiCmd);
				var res = FuncHelper.FuncResFromL3Res<FF.Res.FuncResWithAddValuRes>(l3FuncRes);
				// Failed answers are dropped without a message; only OK results change the world.
				if (res.IsOK)
				{
					Contexts.World.ApplyChanges(res);
				}
			});
		}
	}
}
