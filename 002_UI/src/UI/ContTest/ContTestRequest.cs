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

namespace UI.ContTest
{
	/// <summary>
	/// Moves the player's game time by deltaSec with "player/testSetTimeSlip"; once the server
	/// accepts, the local time slip moves by the same amount.
	/// </summary>
	public partial class ContTestSystemTimeSlip
	{
		private void AddSlip(double deltaSec)
		{
			ContTestRequest.Send("player/testSetTimeSlip", new FF.Param.PlayerTestSetTimeSlip() { deltaSec = deltaSec }, res =>
			{
				Contexts.Start.ReplaceStartUserTimeSlip(Contexts.Start.startUserTimeSlip.Value + deltaSec);
			});
		}
	}
}

namespace UI.ContTest
{
    /// <summary>
    /// Starts the assault or clash of the open instance; the L3Ret_* handlers close the loading
    /// UI, apply the answer and hand it to the callback. silent leaves the loading UI closed.
    /// </summary>
    public partial class ContTestBattleAssaultClashInst
    {
        private void CallStartPlayAssault(bool silent, System.Action<FF.Res.TDACStartAssault> callback)
        {
            var prmFunc = new FF.Param.TDACStartAssault() { openID = _openID };
            if (!silent) UIOpener.OpenLoadingUI("tdAssaultClash/startAssault");
            Contexts.Start.Server.CallSeqNoAPI("tdAssaultClash/startAssault", prmFunc,
                l3FuncRes => L3Ret_TDACStartAssault(l3FuncRes, prmFunc, callback));
        }

        private void CallStartPlayClash(bool silent, System.Action<FF.Res.TDACStartClash> callback)
        {
            var prmFunc = new FF.Param.TDACStartClash() { openID = _openID };
            if (!silent) UIOpener.OpenLoadingUI("tdAssaultClash/startClash");
            Contexts.Start.Server.CallSeqNoAPI("tdAssaultClash/startClash", prmFunc,
                l3FuncRes => L3Ret_TDACStartClash(l3FuncRes, prmFunc, callback));
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Test gacha: "shop/gachaV4" for the run with the cost step that applies now and the open
    /// region/pickup instances, and "gacha/setPickupUnitID" for the pickup unit.
    /// </summary>
    public partial class ContTestVillageStationGachaMenu
    {
        private void CallGachaAPI(GameData.JsonObject.GachaRun run)
        {
            var param = new FF.Param.ShopGachaV4()
            {
                menuID = run.menuID,
                pickCount = run.pickCount,
                costNo = Contexts.World.GetCurrentCostNoForGacha(run),
                regionOpenID = _coInstRegionOpen?.openID,
                pickupOpenID = _coInstPickupLimit?.openID,
            };
            ContTestRequest.Send("shop/gachaV4", param, res => UpdateOpenStatus());
        }

        private void CallPickupUnitAPI(string unitID)
        {
            ContTestRequest.Send("gacha/setPickupUnitID", new FF.Param.GachaSetPickupUnitID() { unitID = unitID }, res => UpdateOpenStatus());
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// "market/refreshSet" for the set's instance open now; it is free when the set's stored open
    /// id is older than that instance (the timer shows "FREE NOW"). The product list is redrawn
    /// after the answer.
    /// </summary>
    public partial class ContTestVillageMarketSetPopup
    {
        private void OnMarketRefreshButtonPressed()
        {
            var coInst = Contexts.World.GetMarketSetCOInstNow(_msID);
            if (coInst == null)
            {
                UIOpener.OpenToastMessage("EXPIRED");
                return;
            }

            string currOpenID = Contexts.World.GetMarketSetEntity(_msID).worldMarketSetOpenID.Value;
            var param = new FF.Param.MarketRefreshSet() { openID = coInst.openID, free = currOpenID != coInst.openID };
            ContTestRequest.Send("market/refreshSet", param, res => UpdatePrdList());
        }
    }

    /// <summary>
    /// "market/buyPrd" for this row's product.
    /// </summary>
    public partial class ContTestVillageMarketPrd
    {
        private void OnMarketPrdBuyButtonPressed()
        {
            ContTestRequest.Send("market/buyPrd", new FF.Param.MarketBuyPrd() { guid = _mpGuid });
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Grants the button's shop product with the test purchase cheat "player/testBuyShopPrd".
    /// </summary>
    public partial class ContTestValuShop
    {
        private void OnShopProductButtonPressed(ContTestButtonParams prms)
        {
            ContTestRequest.Send("player/testBuyShopPrd", new FF.Param.PlayerTestBuyShopPrd() { shopPrdID = prms.Strs["productID"] });
        }
    }

    /// <summary>
    /// "exchange/exchange" for the button's exchange record.
    /// </summary>
    public partial class ContTestMiscExchange
    {
        private void OnExchangeButtonPressed(ContTestButtonParams prms)
        {
            ContTestRequest.Send("exchange/exchange", new FF.Param.ExchangeExchange() { exchangeID = prms.Strs["exID"] });
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Adds one non-consumable valuable (unit, relic, gear) with the test cheat
    /// "player/testAddValuable", sent as the valuable's text like the consumable cheat.
    /// </summary>
    public static class ContTestAddValuable
    {
        public static void Send(FF.Types.Valu.ValuObj valuObj)
        {
            ContTestRequest.Send("player/testAddValuable", new FF.Param.PlayerTestAddValuable() { valuTxt = valuObj.ToString(), repeat = 1 },
                res => UIOpener.OpenToastMessage($"[TEST] added {valuObj}"));
        }
    }

    public partial class ContTestValuRelicButton
    {
        private void OnRelicAddButtonPressed()
        {
            ContTestAddValuable.Send(FF.Types.Valu.ValuObj.CreateValuRLC(_dRelic.id));
        }
    }

    public partial class ContTestValuUnitAddButton
    {
        private void OnUnitAddButtonPressed()
        {
            ContTestAddValuable.Send(FF.Types.Valu.ValuObj.CreateValuUNT((string)_dUnit.id_s));
        }
    }

    public partial class ContTestValuGearGearGrade
    {
        private void OnGearAddButtonPressed(string gearID)
        {
            ContTestAddValuable.Send(FF.Types.Valu.ValuObj.CreateValuGER(gearID, 1));
        }
    }

    /// <summary>
    /// Grants every unit of the button's family with "player/cheat_addAllUnits".
    /// </summary>
    public partial class ContTestValuUnitFamRow
    {
        private void OnFamilyAddAllButtonPressed(ContTestButtonParams prms)
        {
            var param = new FF.Param.PlayerCheatAddAllUnits() { missingOnly = false, topGradeOnly = false, family = prms.Strs["familyID"] };
            ContTestRequest.Send("player/cheat_addAllUnits", param);
        }
    }
}
