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

namespace UI.ContTest
{
    /// <summary>
    /// Account cheats, one per button "cmd": unit grants ("player/cheat_addAllUnits"), growth of
    /// every unit ("unit/cheat_fullGrowthAll" with the flag of the button), every embassy region
    /// to its last level in the region level data, and a test mail to oneself.
    /// </summary>
    public partial class ContTestAccountCheat
    {
        private void OnCheatButtonPressed(ContTestButtonParams prms)
        {
            var cheat = (CheatMenu) System.Enum.Parse(typeof(CheatMenu), prms.Strs["cmd"]);
            switch (cheat)
            {
                case CheatMenu.UnitAddAll:
                case CheatMenu.UnitFillAll:
                    ContTestRequest.Send("player/cheat_addAllUnits", new FF.Param.PlayerCheatAddAllUnits() { missingOnly = cheat == CheatMenu.UnitFillAll });
                    break;
                case CheatMenu.UnitLevelUpAll:
                    ContTestRequest.Send("unit/cheat_fullGrowthAll", new FF.Param.UnitCheatFullGrowthAll() { levelUp = true });
                    break;
                case CheatMenu.UnitUpPsvLvUpAll:
                    ContTestRequest.Send("unit/cheat_fullGrowthAll", new FF.Param.UnitCheatFullGrowthAll() { upPsvLvUp = true });
                    break;
                case CheatMenu.UnitPutGearAll:
                    ContTestRequest.Send("unit/cheat_fullGrowthAll", new FF.Param.UnitCheatFullGrowthAll() { addGear = true });
                    break;
                case CheatMenu.EmbassyFull:
                    foreach (WorldEntity erE in Contexts.World.GetGroup(WorldMatcher.WorldEmbassyRegionRegionID).GetEntities())
                    {
                        string regionID = erE.worldEmbassyRegionRegionID.Value;
                        int maxLv = erE.worldEmbassyRegionGrowth.Level;
                        while (Contexts.GameData.GetEmbassyRegionLevel(regionID, maxLv + 1) != null)
                        {
                            maxLv++;
                        }
                        if (maxLv > erE.worldEmbassyRegionGrowth.Level)
                        {
                            Contexts.World.CallEmbassyRegionCheatSetLevel(regionID, maxLv, res =>
                                UIOpener.OpenToastMessage($"[ContTest] {regionID} Level = {res.regionUpdated.level}"));
                        }
                    }
                    break;
                case CheatMenu.SendTestMessage:
                    ContTestRequest.Send("message/cheat_sendTestMsg", new FuncParam(),
                        res => UIOpener.OpenToastMessage("[ContTest] test mail sent"));
                    break;
                default:
                    UIOpener.OpenToastMessage($"[ContTest] {cheat}: no button command");
                    break;
            }
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Plays the incident instance for real: "tdIncident/startBattle" under its loading UI, then
    /// the battle starts with this row as the idle-teardown listener, which opens the battle view
    /// and closes the loading UI. Play refuses when the play count is used up; force play skips
    /// that check.
    /// </summary>
    public partial class ContTestBattleIncidentInst
    {
        private void ProcPlayAPIButtonPressed(bool force)
        {
            var obj = Contexts.Start.GetContOpenEntity(_feature, _instID).startContOpenHashObj.Obj;
            var count = Contexts.World.GetCOInstEntity(_openID).worldContOpenPlayCount.Value;
            var maxCount = Contexts.World.GetRoomIncidentMaxPlayCount(obj, _openID);
            if (!force && maxCount != 0 && count >= maxCount)
            {
                UIOpener.OpenToastMessage($"[ContTest] play count {count}/{maxCount}");
                return;
            }

            string battleName = "IncidentGoldBattle";
            string openID = _openID;
            UIOpener.OpenLoadingUI("tdIncident/startBattle");
            FuncDispatcher.Inst.IncidentStartBattle(openID, null, l3FuncRes =>
            {
                if (!l3FuncRes.IsOK())
                {
                    UIOpener.CloseLoadingUI("tdIncident/startBattle");
                    return;
                }

                var result = l3FuncRes.FuncResFromL3Res<FF.Res.TDIncidentStartBattle>();
                Contexts.World.ApplyChanges(result);
                Contexts.Meta.RandomService.SetSeed(battleName, result.seed);
                Contexts.BattleManager(battleName).BattleStart(battleName, result, openID, this);
            });
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Buys the row's product on its display's open page: "shop/buyPrdV3" for products priced in
    /// game currency, the test in-app purchase "shop/testBuyPrdInAppV3" for in-app priced ones.
    /// </summary>
    public partial class ContTestShopPrd
    {
        private bool GetPageOpenID(out string pageOpenID)
        {
            pageOpenID = null;
            if (_dShopPrd.Display != null && !Contexts.World.IsShopDisplayActiveNow(_dShopPrd.Display.id, out pageOpenID))
            {
                UIOpener.OpenToastMessage("[TEST] display not active now.");
                return false;
            }
            return true;
        }

        private void CallBuyShopPrd()
        {
            if (!GetPageOpenID(out var pageOpenID)) return;
            ContTestRequest.Send("shop/buyPrdV3", new FF.Param.ShopBuyPrdV3() { pageOpenID = pageOpenID, shopPrdID = _dShopPrd.id },
                res => UIOpener.OpenCommonValuPopupUI(res.addValuResults));
        }

        private void CallBuyTestInApp()
        {
            if (!GetPageOpenID(out var pageOpenID)) return;
            ContTestRequest.Send("shop/testBuyPrdInAppV3", new FF.Param.ShopTestBuyPrdInAppV3() { pageOpenID = pageOpenID, shopPrdID = _dShopPrd.id },
                res => UIOpener.OpenCommonValuPopupUI(res.addValuResults));
        }
    }
}

namespace UI.ContTest
{
    /// <summary>
    /// Signs in to the button's external account (GG, AP, FB through the SDK helper), then links
    /// it to this game account ("account/connect") or loads the game account linked to it
    /// ("account/connAccess", which goes back to the title with that account's keys).
    /// </summary>
    public partial class ContTestSystemConnect
    {
        private void OnConnectButtonPressed(ContTestButtonParams prms)
        {
            string connType = prms.Strs["connType"];
            string cmd = prms.Strs["cmd"];
            UnityEngine.Events.UnityAction<string> send = token =>
            {
                if (cmd == "Connect") SendConnect(connType, token);
                else SendLoad(connType, token);
            };

            switch (connType)
            {
                case "GG":
                    Controllers.SDKHelper.Instance.GoogleLogin(send, errorMsg => UIOpener.OpenToastMessage($"[ContTest] GG login failed: {errorMsg}"));
                    break;
                case "AP":
                    Controllers.SDKHelper.Instance.AppleLogin(send);
                    break;
                case "FB":
                    Controllers.SDKHelper.Instance.FacebookLogin(send);
                    break;
                default:
                    UIOpener.OpenToastMessage($"[ContTest] {connType}: no sign-in here");
                    break;
            }
        }

        private void SendConnect(string connType, string connToken)
        {
            ContTestRequestConnect.Send("account/connect", new FF.Param.AccountConnect() { connType = connType, connToken = connToken }, l3FuncRes =>
            {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.AccountConnect>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                Contexts.Start.GetAccountConnect(connType).ReplaceStartAccConnect(connType, res.connID);
                UIOpener.OpenToastMessage($"[ContTest] connected {connType}");
            });
        }

        private void SendLoad(string connType, string connToken)
        {
            ContTestRequestConnect.Send("account/connAccess", new FF.Param.AccountConnAccess() { connType = connType, connToken = connToken }, l3FuncRes =>
            {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.AccountConnAccess>(l3FuncRes);
                Contexts.Start.startAccInfoService.accInfoLoad.SetAccInfoAndSave(res.account);
                Contexts.Start.BackToTitle();
            });
        }
    }

    /// <summary>
    /// Sends an account command under its loading UI; onOK gets the answer when it is OK.
    /// </summary>
    public static class ContTestRequestConnect
    {
        public static void Send<T_PARAM>(string apiCmd, T_PARAM param, Action<L3FuncRes> onOK) where T_PARAM : FuncParam
        {
            UIOpener.OpenLoadingUI(apiCmd);
            Contexts.Start.Server.CallSeqNoAPI(apiCmd, param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI(apiCmd);
                if (l3FuncRes.IsOK()) onOK(l3FuncRes);
            });
        }
    }
}
