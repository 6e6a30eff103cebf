using System;
using FENVOLIA.Backend;
using FF;

namespace UI.ContTest
{
    /// <summary>
    /// Sends one test-menu command through the game server's seqNo queue with the loading UI
    /// open; a successful answer is applied to the world and then handed to onOK.
    /// </summary>
    public static class ContTestRequest
    {
        public static void Send<T_PARAM>(string apiCmd, T_PARAM param, Action<FF.Res.FuncResWithAddValuRes> onOK = null)
            where T_PARAM : FuncParam
        {
            UIOpener.OpenLoadingUI(apiCmd);
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI(apiCmd);
                var res = FuncHelper.FuncResFromL3Res<FF.Res.FuncResWithAddValuRes>(l3FuncRes);
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    onOK?.Invoke(res);
                }
            });
        }
    }

    public partial class ContTestInvenDepotColdRelic
    {
        void OnRelicDisplayButtonPressed()
        {
            ContTestRequest.Send("gallery/displayRelicV2", new FF.Param.GalleryDisplayRelicV2() { crID = _coldRelicID });
        }

        void OnRelicSellButtonPressed()
        {
            ContTestRequest.Send("gallery/sellRelicV2", new FF.Param.GallerySellRelicV2(_coldRelicID, 1));
        }
    }

    public partial class ContTestVillageGalleryRelic
    {
        void OnRelicUndisplayButtonPressed()
        {
            ContTestRequest.Send("gallery/undisplayRelicV2", new FF.Param.GalleryUndisplayRelicV2() { relicGuid = _relicGuid });
        }
    }
}

namespace UI.ContTest
{
    public partial class ContTestInvenSlotLimitExpand
    {
        void ExpandLimit()
        {
            ContTestRequest.Send("hero/expandSlotLimit", new FF.Param.HeroExpandSlotLimit() { slotLimitID = _dSlotLimit.id });
        }

        void CallMaxCheat()
        {
            ContTestRequest.Send("hero/cheat_maxSlotLimit", new FF.Param.CheatMaxSlotLimit() { slotLimitID = _dSlotLimit.id });
        }
    }
}

namespace UI.ContTest
{
	/// <summary>
	/// Adds the button's count of the row's item with the consumable test cheat
	/// ("player/testAddValuablePre").
	/// </summary>
	public partial class ContTestValuItemPopupItem
	{
		void OnItemAddButtonPressed(ContTestButtonParams prms)
		{
			Contexts.World.CallTestAddValuablePre(FF.Types.Valu.ValuObj.CreateValuITM(_dItem.id, prms.Ints["count"]));
		}
	}

	/// <summary>
	/// Adds the button's amount of the button's currency with the consumable test cheat.
	/// </summary>
	public partial class ContTestValuCurrencyRow
	{
		void OnAddCurrencyButtonPressed(ContTestButtonParams prms)
		{
			var crnT = (CrnType) System.Enum.Parse(typeof(CrnType), prms.Strs["crnT"]);
			Contexts.World.CallTestAddValuablePre(FF.Types.Valu.ValuObj.CreateValuCRN(crnT, prms.Ints["amount"]));
		}
	}
}
