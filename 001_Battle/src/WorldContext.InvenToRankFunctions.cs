/*
 * Groups world-context helpers for inventory new-item flags, market sets and products, mail state,
 * office search slots, one-time rewards, parties, account settings and rank-order tables. Most
 * lookups find an entity by an indexed key and create one with that key when none exists, so
 * callers get a non-null entity. Server requests go through Contexts.Start.Server.CallSeqNoAPI
 * with a path and a parameter object. On an OK result the callback applies the returned changes to
 * the world with ApplyChanges, updates specific entities, and then invokes the success callback.
 * Several methods change local state before posting, so the client view changes whatever the
 * server answers.
 */
using System;
using System.Collections.Generic;
using Entitas;
using GameEnums;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.Assertions;

using FF.Backend;
using FENVOLIA.Helper;
using FENVOLIA.Backend;
using GameData.JsonObject;

using Entitas.CodeGeneration.Attributes;
using FF;
using FF.Res;
using static FF.Res.Office.Search;
using FF.Param;


using FF.GameOpera.JsonObject;

using GameData;
using Region = GameEnums.Region;


public sealed partial class WorldContext : Context<WorldEntity>, IUnlockState {

	#region Inven

	/// <summary>
	/// Null lists become empty lists. Each listed entity has its new-added flag cleared locally
	/// before any request is made.
	/// </summary>
	public void UnsetNewAddedForInvenItems(List<string> itemIDs, List<string> cgIDs, List<string> crIDs)
	{
		if (itemIDs == null) { itemIDs = new List<string>(); }
		if (cgIDs == null) { cgIDs = new List<string>(); }
		if (crIDs == null) { crIDs = new List<string>(); }

		foreach (string itemID in itemIDs)
		{
			this.GetItemEntity(itemID).ReplaceWorldConfNewAdded(false);
		}
		foreach (string cgID in cgIDs)
		{
			this.GetColdGearEntity(cgID).ReplaceWorldConfNewAdded(false);
		}
		foreach (string crID in crIDs)
		{
			this.GetColdRelicEntity(crID).ReplaceWorldConfNewAdded(false);
		}

		// A request is posted only when at least one ID was given. For example, 2 items, 0 cold
		// gears and 1 cold relic give 3, so the call posts.
		int cntAll = itemIDs.Count + crIDs.Count + cgIDs.Count;
		if (cntAll == 0)
			return; // empty call

		var inven = new InvenUnsetNewAdded() {
			itemIDs = itemIDs,
			cgIDs = cgIDs,
			crIDs = crIDs
		};

		string urlPath = "inven/unsetNewAdded";

		// The response is ignored, because the flags were already cleared locally above.
		Contexts.Start.Server.CallSeqNoAPI(urlPath, inven, l3FuncRes => {});
    }


	/// <summary>
	/// Clears the flag on every inventory item entity that is still flagged, then posts only their
	/// item IDs. Unlike the list-based overload, this posts even when no entity was flagged.
	/// </summary>
	public void UnsetNewAddedForAllInvenItems()
	{
		var invenItemEntities = Contexts.World.GetGroup(WorldMatcher.WorldInvenItemID).GetEntities()
			.Where(e => e.worldConfNewAdded.Value).ToList();

		var itemIDs = invenItemEntities.Select(e => e.worldInvenItemID.Value).ToList();

		foreach (WorldEntity e in invenItemEntities) {
			e.ReplaceWorldConfNewAdded(false);
		}

		var inven = new InvenUnsetNewAdded() {
			itemIDs = itemIDs
		};

		string urlPath = "inven/unsetNewAdded";
		Contexts.Start.Server.CallSeqNoAPI(urlPath, inven, l3FuncRes => {});
	}

	#endregion

	#region Market

	/////////////////////////////////////////////////////////////////////////////
	//MarketSet

	public WorldEntity GetMarketSetEntity(string msID)
	{
		// A newly created market-set entity starts with a null open ID until CallMarketOpenSet
		// sets one.
		var e = this.GetEntityWithWorldMarketSetID(msID);

		if(e == null) {
			e = this.CreateEntity();
			e.AddWorldMarketSetID(msID);
			e.AddWorldMarketSetOpenID(null);
		}

		return e;
	}

	/////////////////////////////////////////////////////////////////////////////
	//MarKetPrd

	public WorldEntity GetMarketPrdEntity(string mpGuid)
	{
		return this.GetEntityWithWorldMarketPrdGuid(mpGuid);
	}

    /// <summary>
    /// Checks SPE_MARKET_SET_IDS in order and returns the first set that has an open instance at
    /// the current start game time, or null if none does.
    /// </summary>
    public ContOpenInst GetSpecialMarketSetForNow()
    {
        foreach (string item in SPE_MARKET_SET_IDS)
        {
            ContOpenInst inst = GetMarketSetCOInstNow(item);
            if (inst != null) { return inst; }
        }
        return null;
    }

    public ContOpenInst GetMarketSetCOInstNow(string msID)
    {
        double tNow = Contexts.Start.startGameTime.Value;

		var optionalFeatID = ContOpenFeat.ConsumeGold;
		// The instances are filtered by the ConsumeGold feature and this set ID. Only the first
		// one is used.
		var insts = Contexts.Start.GetOpenInstsForCmTypeID(null, optionalFeatID, tNow, msID);

		if(insts.Count < 1)
			return null;
		return insts[0];
	}

	public List<WorldEntity> GetMarketPrdsOrdered(string msID)
	{
		var result = Contexts.World.GetGroup(WorldMatcher.WorldMarketPrdGuid).GetEntities().ToList()
			.FindAll(mpE => mpE.worldMarketPrdInst.Inst.msID == msID);
		// Sorts ascending by the Order value that CreateMarketPrds assigned, so products come back
		// in the order the server listed them.
		result.Sort((WorldEntity a, WorldEntity b) =>
		{
			return a.worldMarketPrdInst.Order - b.worldMarketPrdInst.Order;
		});
		return result;
	}

	public void RemoveAllMarketPrdsInSet(string msID)
	{
		foreach(WorldEntity mpE in GetMarketPrdsOrdered(msID))
		{
			if(mpE.worldMarketPrdInst.Inst.msID != msID)
				continue;
			// Components are stripped first, then the entity is flagged destroyed. This keeps it
			// out of the WorldMarketPrdGuid group used above.
			mpE.RemoveAllComponents();
			mpE.isWorldDestroyed = true;
		}
	}

	public void CreateMarketPrds(IEnumerable<FF.Res.Market.MarketPrd> marketPrds)
	{
		// Order restarts at 0 for each batch. A duplicate guid throws FFException, and any
		// products created earlier in the same batch are kept.
		int order = 0;
		foreach(var marketPrd in marketPrds)
		{
			if(GetMarketPrdEntity(marketPrd.guid)!= null)
				throw new FFException("MarketPrdEntity with " + marketPrd.guid + " already exists");

			var e = this.CreateEntity();
			e.AddWorldMarketPrdGuid(marketPrd.guid);
            e.AddWorldMarketPrdInst(marketPrd, order++);
		}
	}

    /// <summary>
    /// Nothing is invoked on failure. On a refresh, the old products of the set must be removed
    /// before the new ones are created, since CreateMarketPrds throws when a guid already has an
    /// entity.
    /// </summary>
    public void CallMarketOpenSet(MarketSet dMarketSet, string openID, Action<FF.Res.MarketOpenSet> cbSuccess)
	{
		var para = new FF.Param.MarketOpenSet() {
			openID = openID
		};

		Contexts.Start.Server.CallSeqNoAPI("market/openSet", para,
			l3FuncRes =>
		{
			var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.MarketOpenSet>(l3FuncRes);
			if(funcRes.IsOK)
			{
				Contexts.World.ApplyChanges(funcRes);

				if(funcRes.IsRefreshed)
				{
					Contexts.World.GetMarketSetEntity(dMarketSet.id).ReplaceWorldMarketSetOpenID(openID);
					Contexts.World.RemoveAllMarketPrdsInSet(dMarketSet.id);
					Contexts.World.CreateMarketPrds(funcRes.newPrds);
				}
				cbSuccess(funcRes);
			}
		});
	}

    /// <summary>
    /// 刷新次数默认值
    /// </summary>
    /// <returns></returns>
	public int GetMarketSetRefreshCountDefault()
	{
		return Contexts.GetConstant<int>("MARKET_DEFAULT_REFRESH_COUNT");
	}

    /// <summary>
    /// 刷新次数上限设定
    /// </summary>
    /// <param name="msID"></param>
    /// <returns></returns>
	public int GetMarketSetRefreshCountMax(string msID)
	{
		// Unknown set IDs allow 0 refreshes.
		var dMS = Contexts.GameData.Get<MarketSet>(msID);
		if(dMS == null)
			return 0;

        int def = GetMarketSetRefreshCountDefault();
        
		int ret = dMS.GetMaxPaidRefreshCount();

		// For "MISC", the default count plus the VIP bonus is capped by the set's paid maximum.
		// For example, default 3, bonus 2 and data max 4 give min(4, 5) = 4. Every other set uses
		// the data maximum directly.
		int max = def;
		if(msID == "MISC")
		{
			var vipLevel = Contexts.World.VipLevel;
			if(vipLevel != null)
				max += vipLevel.MarketResetBonusCount;
			max = Math.Min(ret, max);
		}
		else
		{
			max = ret;
		}

		return max;
	}

	/// <summary>
	/// 获取已经刷新次数 （刷新次数由REG开始算0）
	/// </summary>
	/// <param name="openID"></param>
	/// <returns></returns>
	public int GetMarketSetRefreshCountDone(string openID)
	{
		// openInst的REG就是付费刷新次数
		return Contexts.World.GetContOpenPlayCount(openID);
	}

    /// <summary>
    /// 剩余刷新次数
    /// </summary>
    /// <param name="openID"></param>
    /// <param name="msID"></param>
    /// <returns></returns>
	public int GetMarketSetRefreshCountLeft(string openID, string msID)
    {
        int done = GetMarketSetRefreshCountDone(openID);
        int max = GetMarketSetRefreshCountMax(msID);
		// Clamped at zero, so when done exceeds max the result is 0 rather than negative. For
		// example, max 4 and done 6 give 0.
		return Math.Max(0, max - done);
	}

	public bool IsMarketSetRefreshCountLeft(string openID, string msID)
	{
		return GetMarketSetRefreshCountLeft(openID, msID) > 0;
	}

    #endregion

    #region  Mail

    //////////////////////////////////////////////////////////////////////////
    public WorldEntity GetMsgStateEntity(string msgID)
	{
		// A new state entity starts with all three times at 0, which GetMailValuToRcvCount reads
		// as not deleted, read or received.
		var e = this.GetEntityWithWorldMsgMgrMsgID(msgID);
		if(e == null) {
			e = this.CreateEntity();
			e.AddWorldMsgMgrMsgID(msgID);
			e.AddWorldMsgMgrMsgState(0, 0, 0);
		}

		return e;
	}

	public WorldEntity GetMessageEntity(string msgGUID)
	{
		var e = this.GetEntityWithWorldMessageGUID(msgGUID);
		if(e == null) {
			e = this.CreateEntity();
			e.AddWorldMessageGUID(msgGUID);
		}
		return e;
	}

	/// <summary>
	/// Counts messages that still need attention. Messages carrying a value count until they are
	/// received or deleted; other messages count until they are read or deleted. A message with no
	/// state entity always counts.
	/// </summary>
	public int GetMailValuToRcvCount()
	{
		int cnt = 0;

		foreach(WorldEntity worldMsgE in Contexts.World.GetGroup(WorldMatcher.WorldMessageGUID).GetEntities())
		{
			string msgID = worldMsgE.worldMessageGUID.Value;
			// Uses the plain lookup rather than GetMsgStateEntity, so counting never creates state
			// entities.
			WorldEntity worldMsgMgrMsgE = Contexts.World.GetEntityWithWorldMsgMgrMsgID(msgID);

			if(worldMsgE.worldMessageValue.HasMessageValu())
			{
				if(worldMsgMgrMsgE == null
					|| (worldMsgMgrMsgE.worldMsgMgrMsgState.DelTime == 0
						&& worldMsgMgrMsgE.worldMsgMgrMsgState.RcvTime == 0))
				{
					++cnt;
				}
			}
			else
			{
				if(worldMsgMgrMsgE == null
					|| (worldMsgMgrMsgE.worldMsgMgrMsgState.DelTime == 0
						&& worldMsgMgrMsgE.worldMsgMgrMsgState.ReadTime == 0))
				{
					++cnt;
				}
			}
		}
		return cnt;
	}

    #endregion

	//////////////////////////////////////////////////////////////////////////
	// only read and take reward
	public void CallMessageRcvMsgMailTo1(string msgGUID,
		Action<FF.Res.MsgRcv> cbSuccess, Action<string> cbFailure)
	{
		// Stamps the receive time locally before posting, keyed by the message GUID. The
		// unreceived count drops at once and stays dropped even when cbFailure runs.
		Contexts.World.GetMsgStateEntity(msgGUID).SetMsgStateRcvT(Contexts.Start.startGameTime.Value);
		var para = new FF.Param.MsgRcv {
			msgType = World.Message.MsgType.mailto1.ToString(),
			msgGUID = msgGUID,
			goHashMTA = Contexts.Start.GameOperaHashForNow
		};
		Contexts.Start.Server.CallSeqNoAPI("message/rcvMsg", para, l3FuncRes =>
			{
				var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.MsgRcv>(l3FuncRes);

				if(funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);

					// The CRM entity is replaced only for a valid CRM.
					if(funcRes.newCRM != null && funcRes.newCRM.IsValid)
						Contexts.World.GetShopCRMEntity(funcRes.newCRM.crmID).ReplaceWorldShopCRM(funcRes.newCRM);

					cbSuccess(funcRes);

					// Runs after cbSuccess, and only a positive count is written, so a zero from
					// the server leaves the stored count unchanged.
					if(funcRes.inAppMailCount > 0)
						Contexts.World.ReplaceWorldHeroShopInAppMailCount(funcRes.inAppMailCount);
				}
				else
				{
					cbFailure( funcRes.fec );
				}

			});
	}

	//! office
	public string GetOfficeSearchRewardItem(int entityCount)
	{
		// Rows are keyed by the number of units sent. An empty string means no row exists for that
		// count.
		var searchUnitCountRate = Contexts.GameData.Get<SearchUnitCountRate>(entityCount);
		if(searchUnitCountRate == null)
			return string.Empty;

		return searchUnitCountRate.rewardItem;
	}

	public bool CheckUsedOfficeSearchUnitID(string unitID)
	{
		List<string> slotstrings = new List<string>();

		// Reading each slot goes through GetOfficeSearchSlotEntity, so this creates a main-ID
		// entity for every SearchMain row that lacks one.
		foreach(var main in Contexts.GameData.GetList<SearchMain>()) {
			var slot = Contexts.World.GetOfficeSearchSlot(main.id);
			if (slot != null) {
				foreach(var str in slot.unitTypeIDs) {
					slotstrings.Add(str);
				}
			}
		}

		return slotstrings.Contains(unitID);
	}

	/// <summary>
	/// Sums each unit's grade time, then scales the sum by the rate for that unit count. For
	/// example, grade times 600 and 300 with rate 0.8 give 720 seconds. When no rate row exists,
	/// the raw sum is returned.
	/// </summary>
	public double GetOfficeSearchTime(string subID, List<WorldEntity> unitEntitys)
	{
		double useTimeSec = 0;
		foreach(var unitEntity in unitEntitys) {
			var unit = unitEntity.worldGDUnit.GDUnit;

			var searchGradeTime = Contexts.GameData.Get<SearchGradeTime>(unit.GradeName.ToString());
			useTimeSec += searchGradeTime.timeSec;
		}

		var searchUnitCountRate = Contexts.GameData.Get<SearchUnitCountRate>(unitEntitys.Count);
		if(searchUnitCountRate == null)
			return useTimeSec;

		return useTimeSec * searchUnitCountRate.rate;
	}

	public int GetOfficeSearchSlotState(string mainID)
    {
        // world 中 可能没有这个slot
        var slot = GetOfficeSearchSlot(mainID);
        if (slot == null)
            return (int)SearchState.NotStarted;
        var gameDay = Contexts.Start.GetCurrEpochDay();
        // Replaces the slot with its own value so that Entitas replace listeners on the entity
        // fire.
        GetOfficeSearchSlotEntity(mainID).ReplaceWorldOfficeSearchSlot(slot);

		switch(slot.state)
        {
            // not yet started so so we cannot compare the finishTime
		    case 0:
                // A slot that has not started belongs to a past day and is reported as NotStarted.
                // For today or later it is New.
                return (slot.searchDay < gameDay) ? (int)SearchState.NotStarted : (int)SearchState.New;
		    case 1:
				// A started slot stays InProgress until the game time reaches finishTime.
				if (Contexts.Start.GameTime < slot.finishTime)
                    return (int)SearchState.InProgress;
                else
                    return (int)SearchState.Complete;
            default:
			    return 0;
		}
    }

    public Slot GetOfficeSearchSlot(string mainID)
    {
        WorldEntity e = GetOfficeSearchSlotEntity(mainID);
        // The entity is never null here, because GetOfficeSearchSlotEntity creates one. Null means
        // the entity has no slot component.
        return e == null ? null :
            (e.hasWorldOfficeSearchSlot ? e.worldOfficeSearchSlot.Value : null);
    }

    public WorldEntity GetOfficeSearchSlotEntity(string mainID)
    {
        var ret = this.GetEntityWithWorldOfficeSearchMainID(mainID);
        if (ret == null)
        {
            ret = this.CreateEntity();
            ret.AddWorldOfficeSearchMainID(mainID);
        } 

        return ret;
    }

	public void CallOfficeBeginSearch(int currEpochDay, List<FF.Param.OfficeBeginSearch.Info> infos,
		Action<FF.Res.OfficeBeginSearch> cbSuccess, Action<string> cbFailure)
	{
		var para = new FF.Param.OfficeBeginSearch
		{
			forGameDay = currEpochDay,
			infos = infos
		};
		Contexts.Start.Server.CallSeqNoAPI("office/beginSearch", para,
			l3FuncRes =>
			{
				var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.OfficeBeginSearch>(l3FuncRes);
				if (funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);

					// Each returned slot is stored on its main-ID entity, which is created if it
					// is missing.
					foreach (var slot in funcRes.searchSlots)
						GetOfficeSearchSlotEntity(slot.mainID).ReplaceWorldOfficeSearchSlot(slot);

					cbSuccess(funcRes);
				}
				else
				{
					cbFailure( funcRes.fec );
				}
			});
	}

	/// <summary>
	/// Same flow as CallOfficeBeginSearch, but there is no failure callback.
	/// </summary>
	public void CallOfficeFinishSearch(List<string> mainIDs,
		Action<FF.Res.OfficeFinishSearch> cbSuccess)
	{
		var para = new FF.Param.OfficeFinishSearch
		{
			mainIDs = mainIDs
		};

		Contexts.Start.Server.CallSeqNoAPI("office/finishSearch", para,
			l3FuncRes =>
			{
				var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.OfficeFinishSearch>(l3FuncRes);
				if (funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);

					foreach (var slot in funcRes.searchSlots)
						GetOfficeSearchSlotEntity(slot.mainID).ReplaceWorldOfficeSearchSlot(slot);

					cbSuccess(funcRes);
				}
			});
	}

	//! one time reward
	public bool IsOneTimeRewardTaken(string otrID)
	{
		return worldHeroOTRTaken.Value.Contains(otrID);
	}

	public void AddOneTimeRewardTaken(string otrID)
	{
		// Mutates the stored collection in place, then replaces the component with the same
		// collection so that listeners are notified.
		var takenIDs = worldHeroOTRTaken.Value;
		takenIDs.Add(otrID);
		ReplaceWorldHeroOTRTaken(takenIDs);
	}

	public void CallTakeOneTimeReward(string otrID,
		Action<FuncResWithAddValuRes> cbSuccess, Action<FuncResWithAddValuRes> cbFailure)
	{
		// Marked as taken locally before posting. The mark is kept even when cbFailure runs.
		AddOneTimeRewardTaken(otrID);

		var para = new OneTimeRewardTakeReward {
			otrID = otrID
		};

		Contexts.Start.Server.CallSeqNoAPI("oneTimeReward/takeReward", para,
			l3FuncRes =>
		{
				var funcRes = FuncHelper.FuncResFromL3Res<FuncResWithAddValuRes>(l3FuncRes);

				if(funcRes.IsOK)
                {
                    // The event-reward log entry is written only for NightmareEventRewardOTRID,
                    // and before the changes are applied.
                    if (otrID == NightmareEventRewardOTRID)
						FF.GameLog.GameLog.Log(new FF.GameLog.LogData.reward.event_reward(2, otrID, 0, 0, funcRes.addValuResults, ""), false);

                    Contexts.World.ApplyChanges(funcRes);
                    cbSuccess(funcRes);
                }
                else
                {
                    cbFailure( funcRes);
                }
		});
	}

    public WorldEntity GetUserParty(PartyType partyType)
    {
        return GetUserParty(partyType.ToString());
	}

	public IEnumerable<string> GetRelicSetEffectIDs(IEnumerable<int> memberEids)
	{
		// Tallies party members per region. For each region with at least 3 members, in ascending
		// region order, it adds that region's active relic set ID if one exists. For example, 3
		// members of one region and 2 of another yield one set ID.
		var regionCounts = new Dictionary<Region, int>();
		foreach (var partyMemberEid in memberEids)
		{
			var region = Contexts.World.GetEntityWithId(partyMemberEid).worldGDUnit.GDUnit.Region;
			if (!regionCounts.ContainsKey(region))
				regionCounts[region] = 1;
			else
				regionCounts[region]++;
		}

		var activeSetIDs = new List<string>();
		foreach (var entry in regionCounts.OrderBy(entry => entry.Key))
		{
			if (entry.Value >= 3)
			{
				var setID = Contexts.World.GetActiveRelicSetID(entry.Key);
				if (!string.IsNullOrEmpty(setID))
					activeSetIDs.Add(setID);
			}
		}

		return activeSetIDs;
	}

	public int GetRelicSetEffectCount(IEnumerable<int> memberEids)
	{
		return GetRelicSetEffectIDs(memberEids).Count();
	}

    public WorldEntity GetUserParty(string partyID)
    {
        var worldPartyEntities = this.GetEntitiesWithWorldPartyID(partyID);
		// Several party entities can share an ID. The first one not flagged as an enemy is
		// returned, or null.
		return worldPartyEntities.FirstOrDefault(e => !e.isWorldPartyEnemy);
	}

	public bool IsPartyInitState(PartyType partyType)
	{
		var partyE = Contexts.World.GetUserParty(partyType);
		// A party with no entity is treated as still being in its initial state.
		return partyE == null || partyE.worldPartyInitState.Value;
	}

	public List<PartyType> GetPartiesWhereUnitIn(WorldEntity unitE)
	{
		var partyEntities = Contexts.World.GetGroup(WorldMatcher.WorldPartyID).GetEntities().ToList()
			.FindAll(partyE => !partyE.isWorldPartyEnemy);

		List<PartyType> partyTypes = new List<PartyType>();
		foreach(WorldEntity partyE in partyEntities)
        {
            PartyType pt;
			// Parties whose ID does not parse as a PartyType are skipped even when they contain
			// the unit.
			if(partyE.worldPartyUnitEids.Value.Contains(unitE.id.Value)
				&& Enum.TryParse(partyE.worldPartyID.Value,out pt))
			{
				partyTypes.Add(pt);
			}
		}

		return partyTypes;
	}

	public List<int> GetUnitEidsOfUnitGuid(List<string> unitGuids)
	{
		List<int> unitEids = new List<int>();
		foreach(string guid in unitGuids)
		{
			// An empty or null GUID keeps its slot as -1, which the in-field and out-field readers
			// skip.
			if (string.IsNullOrEmpty(guid))
			{
				unitEids.Add(-1);
				continue;
			}
			WorldEntity unitE = Contexts.World.GetEntityWithWorldUnitGuid(guid);
			int unitEid = unitE.id.Value;
			// Stops at the first repeated unit, so the result is shorter than the input. For
			// example, [g1, "", g1] gives [e1, -1], which is 2 against 3, and CallPartySetUnits
			// treats that mismatch as a reason to abort.
			if(unitEids.Contains(unitEid))
			{
				break;
			}
			
			unitEids.Add(unitE.id.Value);
		}

		return unitEids;
	}

	public List<WorldEntity> GetInfieidUnitEntitiesInParty(PartyType partyType)
	{
		List<WorldEntity> inFieldUnitEntities = new List<WorldEntity>();

		var partyUnitEids = Contexts.WorldInstService.GetUserParty(partyType.ToString()).worldPartyUnitEids.Value;
		for(int i = 0; i < partyUnitEids.Count; ++i)
		{
			// Slots 0 to 5 are in-field. GetOutfieidUnitEntitiesInParty reads from index 6 onward,
			// skipping empty slots and missing entities in the same way.
			if(i >= 6)
				break;

			int unitEid = partyUnitEids[i];
			if (unitEid < 0)
				continue;

			var unitEntity = Contexts.World.GetEntityWithId(unitEid);
			if(unitEntity == null)
				continue;

			inFieldUnitEntities.Add(unitEntity);
		}

		return inFieldUnitEntities;
	}
	public List<WorldEntity> GetOutfieidUnitEntitiesInParty(PartyType partyType)
	{
		List<WorldEntity> outFieldUnitEntities = new List<WorldEntity>();

		var partyUnitEids = Contexts.WorldInstService.GetUserParty(partyType.ToString()).worldPartyUnitEids.Value;
		for(int i = 6; i < partyUnitEids.Count; ++i)
		{
			int unitEid = partyUnitEids[i];
			if (unitEid < 0)
				continue;
			
			var unitEntity = Contexts.World.GetEntityWithId(unitEid);
			if(unitEntity == null)
				continue;

			outFieldUnitEntities.Add(unitEntity);
		}

		return outFieldUnitEntities;
	}

	public List<string> GetUnitGUIDsOfPartyEntity(WorldEntity partyE)
	{
		return partyE.GetPartyUnitGUIDs();
	}

	/// <summary>
	/// 仅Default初始化过
	/// </summary>
	/// <param name="partyType"></param>
	public void CopyPartyFromDefaultIfStateInit(PartyType partyType)
	{
		// These three types are never initialised from Default. Any other type is copied only
		// while it is still in its initial state.
		if(partyType == PartyType.Default
			|| partyType == PartyType.Skirmish
			|| partyType == PartyType.Wonderland)
			return;

		if(!IsPartyInitState(partyType))
			return;

		var defaultParty = GetUserParty(partyType);
		// IsPartyInitState returns true for a missing party, so this check stops the copy when the
		// party has no entity.
		if(defaultParty == null) // hack for END-6396, CO2-1
			return;

		// 以default的编队为准进行初始化
		var copyGuids = Contexts.World.GetUserParty(PartyType.Default).GetPartyUnitGUIDs();

		// Copies Default's unit GUIDs. CallPartySetUnits then clears the initial-state flag.
		CallPartySetUnits(partyType.ToString(), copyGuids);
	}

	public bool CutMembers(string partyID, List<int> memberEids)
	{
		var userParty = Contexts.WorldInstService.GetUserParty(partyID);

		// Returns false when none of the given eids are in the party, and then nothing is posted.
		var materialMemberEids = userParty.worldPartyUnitEids.Value
			.Where(eid => memberEids.Contains(eid));
		if(materialMemberEids.Count() <= 0)
			return false;

		// Keeps slot positions, writing an empty GUID for empty or cut slots. For example, eids
		// [5, -1, 7] with 7 cut give [guid of 5, "", ""].
		var newUnitGuids = userParty.worldPartyUnitEids.Value
			.Select(eid => 
				(eid >= 0 && !materialMemberEids.Contains(eid)) ? Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value : string.Empty
			).ToList();

		Contexts.World.CallPartySetUnits(partyID, newUnitGuids);
		return true;
	}

	public void CallPartySetUnits(string partyID, List<string> unitGuids)
	{
		var party = Contexts.World.GetUserParty(partyID);
		var unitEids = Contexts.World.GetUnitEidsOfUnitGuid(unitGuids);

		// eid num != guid num ---> get addmore then remove more both !!! but add more, means same unit added successfully
		// however new svr will return fec
		// anyway to fix this problem, the new svr set units checking badluck
		if (unitEids.Count != unitGuids.Count) return;

		// The initial-state flag and the unit eids are updated locally before posting. They stay
		// updated whatever the server replies.
		party.ReplaceWorldPartyInitState(false);
		
		Contexts.WorldInstService.UpdatePartyUnitEids(party, unitEids);
		// get power of party after replace and before post
		long power = Contexts.WorldUnitHelperService.GetPartyPower(party);

		var para = new SetMember {
			partyID = partyID,
			unitGuids = unitGuids,
			power = power
		};

		Contexts.Start.Server.CallSeqNoAPI("party/setUnits", para,
			l3FuncRes =>
		{
				if (l3FuncRes.IsOK())
				{
					var funcRes = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
					Contexts.World.ApplyChanges(funcRes);
				}
		});
	}

	public void SetLoseCount()
	{
		LoseCount++;
	}
	public int GetLoseCount()
	{
		return LoseCount;
	}

    //////////////////////////////////////////////////////////
    public int GetGameBeginDay()
    {
        // Converts the hero's game begin time into a day index counted from time 0.
        return Utils.GetDayOfTimeFrom(0, Contexts.World.worldHeroGameBeginTime.Value);
    }

    //////////////////////////////////////////////////////////

    public void CallTestAddHeroExpStacked(int expToAdd, Action<FuncResWithAddValuRes> callback)
    {
        var para = new PlayerTestAddHeroExpStacked { expToAdd = expToAdd };
        Contexts.Start.Server.CallSeqNoAPI("player/testAddHeroExpStacked", para,
            l3FuncRes =>
            {
                var funcRes = FuncHelper.FuncResFromL3Res<FuncResWithAddValuRes>(l3FuncRes);

                if (funcRes.IsOK)
                {
                    Contexts.World.ApplyChanges(funcRes);
                    callback?.Invoke(funcRes);
                }
            });

    }


    public void CallStopAccount(Action callback)
    {
        var para = new FF.Param.AccountStopAccount();
        Contexts.Start.Server.CallSeqNoAPI("account/stopAccount", para,
            l3FuncRes =>
            {
                var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.AccountStopAccount>(l3FuncRes);

                if (funcRes.IsOK)
                {
                    Contexts.World.ApplyChanges(funcRes);
                    callback?.Invoke();
                }
            });
    }

    public void CallSetAgree(string name, bool value,
        Action<FF.Res.AccountSetAgree> cbSuccess)
	{
		var para = new FF.Param.AccountSetAgree {
			name = name,
			value = value
		};
		Contexts.Start.Server.CallSeqNoAPI("account/setAgree", para,
			l3FuncRes =>
			{
				var funcRes = FuncHelper.FuncResFromL3Res<FF.Res.AccountSetAgree>(l3FuncRes);
				if (funcRes.IsOK)
				{
					Contexts.World.ApplyChanges(funcRes);

					// The start context's agree list is replaced with the server's full new list
					// before cbSuccess runs.
					Contexts.Start.ReplaceStartAccountAgrees(funcRes.newAgrees);

					cbSuccess(funcRes);
				}
			});
	}

	public WorldEntity GetRankOrderEntity(string rankOrderTableID)
	{
		// A missing table entity is created with only its ID.
		var entity = this.GetEntityWithWorldRankOrderTableID(rankOrderTableID);
		if (entity == null)
		{
			entity = this.CreateEntity();
			entity.AddWorldRankOrderTableID(rankOrderTableID);
		}
		return entity;
	}

	public bool IsRankOrderFinished(string rankOrderID)
	{
		// The entity is never null, because GetRankOrderEntity creates it when missing. A table
		// counts as finished only when its entity has a top-order component.
		var entity = GetRankOrderEntity(rankOrderID);
		return entity != null && entity.hasWorldRankTopOrder;
	}
}
