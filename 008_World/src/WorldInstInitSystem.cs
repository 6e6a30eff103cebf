using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using FF;

using GameData;
using GameData.JsonObject;
using Start;
using UI.Badge;
using World.Message;

namespace World
{
    // Start 상태에서 수신한 LoginRes 기반으로, 초기 World Entity, WorldInst 등을
    // 생성 및 초기화 하는 첫 World 시스템
	public class WorldInstInitSystem : IInitializeSystem
	{
		protected readonly StartContext _startContext;
		protected readonly WorldContext _worldContext;
		
		
		/// <summary>
		/// Takes the start and world contexts once; Initialize reads the login reply from the start
		/// context and writes all state into the world context.
		/// </summary>
		public WorldInstInitSystem(Contexts contexts)
		{
			_startContext		= contexts.start;
			_worldContext		= contexts.world;
		}
		
		
		
		public virtual void Initialize()
		{
			// 2021.02.08 : UnitHelperService의 내용을 초기화 한다!
			Contexts.WorldUnitHelperService.InitializeCache();

			// The login reply is read before the login state is replaced below, because that
			// replacement passes null and this system is its only reader here.
			FF.Res.LoginRes loginRes = _startContext.startLoginState.LoginRes;

			// All world state is built before the login state is set to Finished and before the
			// listeners are switched on, so listeners see a complete state rather than a partly
			// filled one.
			SetupWorldInstsFromLoginRes(loginRes);
			
			// Marks the login as finished and drops the stored reply; nothing after this point may
			// read _startContext.startLoginState.LoginRes.
			_startContext.ReplaceStartLoginState(LoginState.Finished, null);

			// World State Listeners.
			_worldContext.isWorldListenerVaultCurrency = true;
			// The listener flags are set only after setup, so the many Replace calls made during
			// setup happen before these listeners are active.
			_worldContext.isWorldListenerUI            = true;
			_worldContext.isWorldConsumableUpdateTarget = true;

			// CO Assignment V2 인스턴스 새로고침. 
			Contexts.World.RefreshCOAsmtV2Insts();

			// 2021.01.20 : 어차피 await 로 작성해야하므로, 여기서는 굳이 다양한 Listener를 보내지 않고 이것만 보낸다!
			Contexts.World.SendFriendQueryFriends(resFr => 
			{
				// Rank orders are requested only after the friend query returns; both callbacks
				// ignore their results here, and any handling is left to the calls themselves.
				Contexts.World.CallQueryRankOrders(resRO => 
				{
				});
			});
			
			// The login log entry is written right away and does not wait for the friend or rank
			// replies.
			FF.GameLog.GameLog.Log(new FF.GameLog.LogData.common_login(), false);
		}
		
		
		
		
		/// <summary>
		/// Copies every section of the login reply into world entities. Most lists go through
		/// Get...Entity(key) followed by Replace..., so a duplicate key in the reply leaves only
		/// the last value. Sections guarded by a null check may be missing; unguarded ones such as
		/// hero, vault, dropchest, gacha, inven, market, units and badge must be present or a
		/// NullReferenceException is thrown.
		/// </summary>
		private void SetupWorldInstsFromLoginRes(FF.Res.LoginRes loginRes)
		{
			var worldInstService = _worldContext.worldWorldInstService.instance;

			#region World Hero

			// World Instance에 Hero(User) 관련값 저장. 이부분은 상황에 따라 OutGame World에서도 직접 컨트롤되어질 수 있다.
			// 2020.11.25 : Hero 표시 값 임시 Entity 만들기.
			_worldContext.ReplaceWorldHeroGameBeginTime(loginRes.hero.gameBeginTime);
			
			// The unit map is stored before any unit is created further down, so it is in place
			// when units are built.
			_worldContext.ReplaceWorldUnitMap(loginRes.hero.unitMap);
			
			_worldContext.ReplaceWorldHeroGrowthLevel(loginRes.hero.growth.level);
			// The UI level starts equal to the real growth level. It is a separate component so
			// the display value can be changed apart from the real one.
			_worldContext.ReplaceWorldHeroGrowthUILevel(loginRes.hero.growth.level);
			_worldContext.ReplaceWorldHeroGrowthExp(loginRes.hero.growth.exp);
			_worldContext.ReplaceWorldHeroGrowthExpStacked(loginRes.hero.growth.expStacked);
			
			// Game begin time is also set at the top of this method; this second Replace writes
			// the same value again.
			_worldContext.ReplaceWorldHeroGameBeginTime(loginRes.hero.gameBeginTime);
			_worldContext.ReplaceWorldHeroRecordConnTime(loginRes.hero.record.connTime);
			_worldContext.ReplaceWorldHeroRecordConnDayCount(loginRes.hero.record.connDayCount);

			// The running connection clock starts at the server's last connection time, with no
			// time added and no network time pending.
			_worldContext.ReplaceWorldConnTimeNow(loginRes.hero.record.connTime);
			_worldContext.ReplaceWorldConnTimeToAdd(0);
			_worldContext.ReplaceWorldConnTimeNetPend(0);

			_worldContext.ReplaceWorldHeroBuffSpeedMode(loginRes.hero.buff.speedMode);

			_worldContext.ReplaceWorldHeroVillageOpens(loginRes.hero.village.opens);
			
			{ HashSet<string> otrTakens = new HashSet<string>(); loginRes.hero.otr.taken.ForEach(item => { otrTakens.Add(item); }); _worldContext.ReplaceWorldHeroOTRTaken(otrTakens); }

			// SlotExpand Instances.
			foreach(var item in loginRes.hero.arrSlotExpand)
			{
				WorldEntity slotLimitE = _worldContext.GetSlotLimitEntity(item.slotLimitID);
				slotLimitE.ReplaceWorldHeroSlotExpandCount(item.expand);
			}
			
			// Play Instances.
			foreach(var item in loginRes.hero.arrPlay)
			{
				WorldEntity wsPlayE = _worldContext.GetWSPlayEntity(item.key);
				wsPlayE.ReplaceWorldWSPlayCount(item.count);
			}
			
			// High Instances.
			foreach(var item in loginRes.hero.arrHigh)
			{
				WorldEntity heroHighE = _worldContext.GetHeroHighEntity(item.key);
				heroHighE.ReplaceWorldHeroHighValue(item.count);
			}
			
			// -------- Stat Instances. --------
			// Stat ItemCat.
			foreach(var item in loginRes.hero.stats.arrItemCat)
			{
				WorldEntity heroStatsItemCatE = _worldContext.GetHeroStatsItemCatEntity(item.category);
				heroStatsItemCatE.ReplaceWorldHeroStatsItemCatValues(item.values);
			}
			
			// Stat Region.
			foreach(var item in loginRes.hero.stats.arrRegion)
			{
				WorldEntity heroStatsRegionE = _worldContext.GetHeroStatsRegionEntity(item.regionID);
				heroStatsRegionE.ReplaceWorldHeroStatsRegionValues(item.values);
			}
			
			// Stat Grade.
			foreach(var item in loginRes.hero.stats.arrGrade)
			{
				WorldEntity heroStatsGradeE = _worldContext.GetHeroStatsGradeEntity(item.gradeName);
				heroStatsGradeE.ReplaceWorldHeroStatsGradeValues(item.values);
			}
			
			// Stat Specialty.
			foreach(var item in loginRes.hero.stats.arrSpecialty)
			{
				WorldEntity heroStatsSpecialtyE = _worldContext.GetHeroStatsSpecialtyEntity(item.specialty);
				heroStatsSpecialtyE.ReplaceWorldHeroStatsSpecialtyValues(item.values);
			}
			
			// Stat Faction.
			foreach(var item in loginRes.hero.stats.arrFaction)
			{
				WorldEntity heroStatsFactionE = _worldContext.GetHeroStatsFactionEntity(item.faction);
				heroStatsFactionE.ReplaceWorldHeroStatsFactionValues(item.values);
			}
			
			// Stat Unit.
			foreach(var item in loginRes.hero.stats.arrUnit)
			{
				WorldEntity heroStatsUnitE = _worldContext.GetHeroStatsUnitEntity(item.unitID);
				heroStatsUnitE.ReplaceWorldHeroStatsUnitValues(item.values);
			}
			
			// Stat UnitLv.
			foreach(var item in loginRes.hero.stats.arrUnitLv)
			{
				// Unit level stats arrive as strings. An entry whose level does not parse as an
				// int, for example "abc", is skipped without error.
				int levelInt;
				if(int.TryParse(item.level, out levelInt))
				{
					WorldEntity heroStatsUnitLvE = _worldContext.GetHeroStatsUnitLvEntity(levelInt);
					heroStatsUnitLvE.ReplaceWorldHeroStatsUnitLvValues(item.values);
				}
			}

			// Stat Family.
			foreach(var item in loginRes.hero.stats.arrFamily)
			{
				WorldEntity heroStatsFamilyE = _worldContext.GetHeroStatsFamilyEntity(item.familyID);
				heroStatsFamilyE.ReplaceWorldHeroStatsFamilyValues(item.values);
			}
			
			// Stat FamilyGrade.
			foreach(var item in loginRes.hero.stats.arrFamGr)
			{
				WorldEntity heroStatsFamGrE = _worldContext.GetHeroStatsFamGrEntity(item.famgr);
				heroStatsFamGrE.ReplaceWorldHeroStatsFamGrValues(item.values);
			}
			
			// Stat FamilyGradeFaction.
			foreach(var item in loginRes.hero.stats.arrFamGrFac)
			{
				WorldEntity heroStatsFamGrFacE = _worldContext.GetHeroStatsFamGrFacEntity(item.famgrfac);
				heroStatsFamGrFacE.ReplaceWorldHeroStatsFamGrFacValues(item.values);
			}
			
			// Stat Relic.
			foreach(var item in loginRes.hero.stats.arrRelic)
			{
				WorldEntity heroStatsRelicE = _worldContext.GetHeroStatsRelicEntity(item.relicID);
				heroStatsRelicE.ReplaceWorldHeroStatsRelicValues(item.values);
			}
			
			// Stat RegionFamily.
			foreach(var item in loginRes.hero.stats.arrRegionFam)
			{
				WorldEntity heroStatsRegionFamE = _worldContext.GetHeroStatsRegionFamEntity(item.regionID);
				heroStatsRegionFamE.ReplaceWorldHeroStatsRegionFamValues(item.values);
			}
			
			// Stat RegionGrade.
			foreach(var item in loginRes.hero.stats.arrRegionGr)
			{
				WorldEntity heroStatsRegionGrE = _worldContext.GetHeroStatsRegionGrEntity(item.regiongr);
				heroStatsRegionGrE.ReplaceWorldHeroStatsRegionGrValues(item.values);
			}
			
			// Stat FactionFamily.
			foreach(var item in loginRes.hero.stats.arrFacFam)
			{
				WorldEntity heroStatsFacFamE = _worldContext.GetHeroStatsFacFamEntity(item.faction);
				heroStatsFacFamE.ReplaceWorldHeroStatsFacFamValues(item.values);
			}
			
			// Stat GradeSet.
			foreach(var item in loginRes.hero.stats.arrGradeSet)
			{
				WorldEntity heroStatsGradeSetE = _worldContext.GetHeroStatsGradeSetEntity(item.gradeName);
				heroStatsGradeSetE.ReplaceWorldHeroStatsGradeSetValues(item.values);
			}
			
			// Stat FamilySet.
			foreach(var item in loginRes.hero.stats.arrFamSet)
			{
				WorldEntity heroStatsFamSetE = _worldContext.GetHeroStatsFamSetEntity(item.familyID);
				heroStatsFamSetE.ReplaceWorldHeroStatsFamSetValues(item.values);
			}
			
			// StateBool Instances.
			foreach(var item in loginRes.hero.arrStateBool)
			{
				WorldEntity heroStateBoolE = _worldContext.GetHeroStateBoolEntity(item.key);
				heroStateBoolE.ReplaceWorldHeroStateBoolValue(item.value);
			}
			
			// StateInt Instances.
			foreach(var item in loginRes.hero.arrStateInt)
			{
				WorldEntity heroStateIntE = _worldContext.GetHeroStateIntEntity(item.key);
				heroStateIntE.ReplaceWorldHeroStateIntValue(item.value);
			}

			// Shop.
			_worldContext.ReplaceWorldHeroShopVipPoint(loginRes.hero.shop.vipPoint);
			_worldContext.ReplaceWorldHeroShopVipLevel(loginRes.hero.shop.vipLevel);
			_worldContext.ReplaceWorldHeroShopInAppCount(loginRes.hero.shop.inAppCount);
			_worldContext.ReplaceWorldHeroShopInAppMailCount(loginRes.hero.shop.inAppMailCount);
			_worldContext.ReplaceWorldHeroShopInAppCent(loginRes.hero.shop.inAppCent);
			_worldContext.ReplaceWorldHeroShopSpeWorldUnlock(new HashSet<int>(loginRes.hero.shop.speWorldUnlock));
			_worldContext.ReplaceWorldHeroShopSpeWorldTaken(new HashSet<int>(loginRes.hero.shop.speWorldTaken));
			_worldContext.ReplaceWorldHeroShopAbyssWorldUnlock(new HashSet<int>(loginRes.hero.shop.abyssWorldUnlock));
			_worldContext.ReplaceWorldHeroShopAbyssWorldTaken(new HashSet<int>(loginRes.hero.shop.abyssWorldTaken));
	
			#endregion




			
			#region INST

			
// INST										
			// ContOpenInsts.										
			foreach(var contopenInst in loginRes.contopen.arrInsts)
			{
				// 1. 오픈 기본 정보.
				WorldEntity contopenE = _worldContext.GetCOInstEntity(contopenInst.openID);
				contopenE.ReplaceWorldContOpenPlayCount(contopenInst.playCount);
				
				// 2. 오픈 세부 정보.
				foreach(var instVal in contopenInst.instVals)
				{
					// Key Switch..
					string instValKey = instVal.key;
					// Only the "asmtMisCnt" key is copied from the detail values; other keys are
					// ignored.
					switch(instValKey)
					{
						case "asmtMisCnt":
							contopenE.ReplaceWorldContOpenAsmtMisCnt(instVal.val);
							break;
					}
				}
			}
			
			// QuestPointInsts.											
			if(loginRes.contopen.questPoints != null)
			{
				foreach(FF.Res.ContOpen.QuestPoint q in loginRes.contopen.questPoints)
				{
					WorldEntity questPointE = _worldContext.GetCOQuestPointEntity(q.tab);
					questPointE.ReplaceWorldContOpenQuestPoint(q);
				}
			}
			
			// ShopPassReqInsts.											
			if(loginRes.contopen.shopPassReqs != null)
			{
				foreach(FF.Res.ContOpen.ShopPassReq s in loginRes.contopen.shopPassReqs)
				{
					WorldEntity shopPassE = _worldContext.GetShopPassEntity(s.passIndex);
					shopPassE.ReplaceWorldShopPassReq(s);
				}
			}

			//EventMgr
			if (loginRes.eventmgr != null)
			{
				// Collects daily event IDs whose period has already ended. Their assignments are
				// skipped in the pre-create loop below.
				HashSet<string> noCurrentDailyEventIDSet = new HashSet<string>();
			
				// eventBoard
				if (loginRes.eventmgr.eventBoards != null)
				{
					foreach (FF.Res.EventMgr.EventBoard eventBoard in loginRes.eventmgr.eventBoards)
					{
						WorldEntity worldEventBoardEntity = _worldContext.GetEventBoardEntity(eventBoard.eventID);
						worldEventBoardEntity.ReplaceWorldEventMgrEventBoard(eventBoard);
					}
				}
			
			
				// dailyEvent
				if (loginRes.eventmgr.dailyEvents != null)
				{
					foreach (FF.Res.EventMgr.DailyEvent dailyEvent in loginRes.eventmgr.dailyEvents)
					{
						WorldEntity worldDailyEventEntity = _worldContext.GetDailyEventEntity(dailyEvent.eventID);
						worldDailyEventEntity.ReplaceWorldEventMgrDailyEvent(dailyEvent);

						for (int i = 0; i < dailyEvent.deaIDsDone.Count; ++i)
						{
							string deaID = dailyEvent.deaIDsDone[i];

							// Find returns null when no assignment row matches deaID, and the next
							// line then throws on dailyEventAsmt.asmtID. So every ID in deaIDsDone
							// must exist in the game data.
							DailyEventAsmt dailyEventAsmt = Contexts.GameData.GetList<DailyEventAsmt>().Find(item => item.id.Equals(deaID));

							WorldEntity worldEventAchieveAsmtEntity = _worldContext.GetEventAchieveAsmtEntity(dailyEventAsmt.asmtID);
							worldEventAchieveAsmtEntity.ReplaceWorldEventMgrEventAchieveAsmtFinished(true);
						}
						
						// Each event ID is checked for expiry only once, even when it shows up
						// more than once.
						if(noCurrentDailyEventIDSet.Contains(dailyEvent.eventID) == false)
						{
							DailyEventType dailyEventType = Contexts.GameData.Get<DailyEventType>(dailyEvent.eventID);
							
							// expireDay is converted to seconds, 86400 per day. For example, with
							// expireDay = 7, an event starting at 1000 counts as ended once game
							// time passes 1000 + 604800 = 605800.
							if (Contexts.Start.startGameTime.Value > dailyEvent.startDayTime + dailyEventType.expireDay * 24 * 60 * 60)
							{
								noCurrentDailyEventIDSet.Add(dailyEvent.eventID);
							}
						}
					}
				}
			
				// Assignment entities are created for every daily event that has not ended. This
				// includes events missing from the reply, since only expired IDs are in the set.
				foreach (DailyEventAsmt dailyEventAsmt in Contexts.GameData.GetList<DailyEventAsmt>())
				{					
					if (noCurrentDailyEventIDSet.Contains(dailyEventAsmt.eventID) == false)
					{
						// The return value is dropped on purpose; the call is made only so the
						// entity exists.
						_worldContext.GetEventAchieveAsmtEntity(dailyEventAsmt.asmtID);
					}
				}
			
			
				// loginEvent
				if (loginRes.eventmgr.loginEvents != null)
				{
					foreach (FF.Res.EventMgr.LoginEvent loginEvent in loginRes.eventmgr.loginEvents)
					{
						WorldEntity worldLoginEventEntity = _worldContext.GetLoginEventEntity(loginEvent.eventID);
						worldLoginEventEntity.ReplaceWorldEventMgrLoginEvent(loginEvent);
					}
				}
			
			
				// iarEvent
				if (loginRes.eventmgr.iarEvents != null)
				{
					foreach (FF.Res.EventMgr.IAREvent iarEvent in loginRes.eventmgr.iarEvents)
					{
						WorldEntity worldIAREventEntity = _worldContext.GetIAREventEntity(iarEvent.eventID);
						worldIAREventEntity.ReplaceWorldEventMgrIAREvent(iarEvent);
					}
				}
			
			
				// connTimeEvent
				if (loginRes.eventmgr.connTimeEvents != null)
				{
					foreach (FF.Res.EventMgr.ConnTimeEvent connTimeEvent in loginRes.eventmgr.connTimeEvents)
					{
						WorldEntity worldConnTimeEventEntity = _worldContext.GetConnTimeEventEntity(connTimeEvent.eventID);
						worldConnTimeEventEntity.ReplaceWorldEventMgrConnTimeEvent(connTimeEvent);
					}
				}
			}

			
			
			

			//Shop
			if (loginRes.shop != null)
			{
				// In the shop section every list may be null on its own and is skipped when it is.
				if (loginRes.shop.displays != null)
				{
					foreach (FF.Res.Shop.Display display in loginRes.shop.displays)
					{
						WorldEntity worldShopDisplayEntity = _worldContext.GetShopDisplayEntity(display.id);
						worldShopDisplayEntity.ReplaceWorldShopDisplay(display);
					}
				}
				
				
				if(loginRes.shop.shopPrds != null)
				{
					foreach (FF.Res.Shop.ShopPrd shopPrd in loginRes.shop.shopPrds)
					{
						WorldEntity worldShopShopPrdEntity = _worldContext.GetShopShopPrdEntity(shopPrd.id);
						worldShopShopPrdEntity.ReplaceWorldShopShopPrd(shopPrd);
					}
				}
				
				
				if(loginRes.shop.subscrs != null)
				{
					foreach (FF.Res.Shop.Subscr subscr in loginRes.shop.subscrs)
					{
						WorldEntity worldShopSubscrEntity = _worldContext.GetShopSubscrEntity(subscr.id);
						worldShopSubscrEntity.ReplaceWorldShopSubscr(subscr);
					}
				}
				
				
				if(loginRes.shop.passes != null)
				{
					foreach (FF.Res.Shop.Pass pass in loginRes.shop.passes)
					{
						// Shop passes share the entity keyed by pass index with ShopPassReq from
						// the contopen section, so one entity carries both the requirement and the
						// pass data.
						WorldEntity worldShopPassEntity = _worldContext.GetShopPassEntity(pass.index);
						worldShopPassEntity.ReplaceWorldShopPass(pass);
					}
				}
				
				
				if(loginRes.shop.crms != null)
				{
					foreach (FF.Res.Shop.CRM crm in loginRes.shop.crms)
					{
						WorldEntity worldShopCRMEntity = _worldContext.GetShopCRMEntity(crm.crmID);
						worldShopCRMEntity.ReplaceWorldShopCRM(crm);
					}
				}
			}
			
			
			// Starts with an empty set, so the component always exists even when colbook or
			// colbook.unit is missing.
			_worldContext.ReplaceWorldColBookUnitOpenReward(new HashSet<string>());
			if (loginRes.colbook != null)
			{
				if (loginRes.colbook.unit != null)
				{
					_worldContext.ReplaceWorldColBookUnitOpenReward(new HashSet<string>(loginRes.colbook.unit.openReward));
				}
			}

			
			_worldContext.GetVaultCrnEntity(CrnType.gold).ReplaceWorldVaultValue(loginRes.vault.crns.gold);
			_worldContext.GetVaultCrnEntity(CrnType.diamond).ReplaceWorldVaultValue(loginRes.vault.crns.diamond);
			_worldContext.GetVaultCrnEntity(CrnType.paiddia).ReplaceWorldVaultValue(loginRes.vault.crns.paiddia);
			_worldContext.GetVaultCrnEntity(CrnType.crystal).ReplaceWorldVaultValue(loginRes.vault.crns.crystal);
			_worldContext.GetVaultCrnEntity(CrnType.essence).ReplaceWorldVaultValue(loginRes.vault.crns.essence);
			// Copied into a new list, so later changes to the reply's list do not reach world
			// state.
			_worldContext.ReplaceWorldVaultUnitForERPs(new List<string>(loginRes.vault.unitForERPs));
			
			
			{
				FF.Res.DropChest.IdleStack idleStack = loginRes.dropchest.idleStack;
				
				_worldContext.ReplaceWorldIdleStackLastStackTime(idleStack.lastStackTime);
				_worldContext.ReplaceWorldIdleStackStackSeconds(idleStack.stackSeconds);
				_worldContext.ReplaceWorldIdleStackStackCount(idleStack.stackCount);
				_worldContext.ReplaceWorldIdleStackHeroExp(idleStack.heroExp);

				foreach (var item in loginRes.dropchest.idleStack.valus)
				{
					// A fresh entity is created for each idle stack value and is not looked up by
					// key, so repeated calls would add duplicates rather than replace them.
					WorldEntity idleStackValuEntity = _worldContext.CreateEntity();
					idleStackValuEntity.AddWorldIdleStackValu(item);
				}
			}
			
			
			{
				FF.Res.Gacha.Region gachaRegion = loginRes.gacha.region;
				_worldContext.ReplaceWorldGachaRegionOpen(gachaRegion.openID, gachaRegion.menuIDs, gachaRegion.lastSelMenuID);
				
				{
					FF.Res.Gacha.Pickup gachaPickup = loginRes.gacha.pickup;
					_worldContext.ReplaceWorldGachaPickup(gachaPickup.unitID);
				}

				foreach (FF.Res.InvenItem item in loginRes.inven.items)
				{
					WorldEntity itemE = _worldContext.GetItemEntity(item.itemID);
					itemE.ReplaceWorldInvenItemCount(item.now);
					itemE.ReplaceWorldConfNewAdded(item.newAdded);
					itemE.ReplaceWorldLastAddDate(item.lastAddDate);
				}

				
				foreach (FF.Res.Market.MarketSet marketSet in loginRes.market.sets)
				{
					WorldEntity marketSetE = _worldContext.GetMarketSetEntity(marketSet.msID);
					marketSetE.ReplaceWorldMarketSetOpenID(marketSet.openID);
				}
				// Market products are built with one bulk call, after the market set entities
				// above.
				Contexts.World.CreateMarketPrds(loginRes.market.prds);


				foreach (FF.Res.ColdGear coldGear in loginRes.armory.coldGears)
				{
					WorldEntity coldGearE = _worldContext.GetColdGearEntity(coldGear.cgID);
					coldGearE.ReplaceWorldArmoryColdGearCount(coldGear.cnt);
				}

				foreach (FF.Res.ColdRelic coldRelic in loginRes.depot.coldRelics)
				{
					WorldEntity coldRelicE = _worldContext.GetColdRelicEntity(coldRelic.crID);
					coldRelicE.ReplaceWorldDepotColdRelicCount(coldRelic.cnt);
				}

				foreach (FF.Res.MsgState msgState in loginRes.msgmgr.arrMsgStates)
				{
					WorldEntity msgStateE = _worldContext.GetMsgStateEntity(msgState.msgID);
					msgStateE.ReplaceWorldMsgMgrMsgState(msgState.readT, msgState.rcvT, msgState.delT);
				}

				// 2020.11.16 / Message System Replace.
				foreach (FF.Res.Message message in loginRes.messages)
				{
					Message.ValueComponent.ReplaceFromMessage(_worldContext.GetMessageEntity(message.guid), message);
				}

				_worldContext.SetWorldMainDungeonZone(loginRes.dungeon.zone);
				
				// The relic set effect list starts empty before the relics are created, so
				// creating them starts from a known empty list.
				Contexts.World.ReplaceWorldRelicUserSetEffect(new List<ObscuredString>());

				foreach (FF.Res.Relic relicRes in loginRes.gallery.relics)
				{
					worldInstService.CreateWorldInstRelic(relicRes, true);
				}
				
				// All embassy entities are prepared before the server values are applied, so
				// regions and skills that are missing from the reply still exist with default
				// values.
				_worldContext.PrepareAllEmbassyEntities();

				foreach (FF.Res.Embassy.RegionGrowth r in loginRes.embassy.regions)
				{
					WorldEntity embassyRegionE = _worldContext.GetEmbassyRegionEntity(r.regionID);
					embassyRegionE.ReplaceWorldEmbassyRegionGrowth(r.point, r.level);
					embassyRegionE.ReplaceWorldEmbassyRegionLvSync(r.lvSync);
				}

				foreach (FF.Res.Embassy.SkillGrowth r in loginRes.embassy.skills)
				{
					WorldEntity embassySkillE = _worldContext.GetEmbassySkillEntity(r.regionID, r.skillID);
					embassySkillE.ReplaceWorldEmbassySkillLevel(r.level);
				}
				
				
				foreach(var os in loginRes.office.search.slots)
				{
					WorldEntity osSlot = _worldContext.GetOfficeSearchSlotEntity(os.mainID);
					osSlot.ReplaceWorldOfficeSearchSlot(os);					
				}
				

				// Gear Create.
				foreach(var g in loginRes.gears)
				{
					worldInstService.CreateWorldInstGear(g, true);
				}

				// Unit Create.
				foreach (var unitRes in loginRes.units)
				{
					// Units are created after gears, and before the power base pass and the
					// parties, both of which read unit entities.
					worldInstService.CreateWorldInstUserUnit(unitRes);
				}
				
				//unitDefaultPowerBaseUnits 기본세팅.
				Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int, int>>> unitDefaultPowerBaseUnits = new Dictionary<string, Dictionary<GameEnums.Faction, Tuple<int, int>>>();							
				// Builds one slot per faction for each user-unit family, each starting as null.
				// Families or factions with no owned unit keep null, which marks no base unit.
				foreach (var unitFamilyRow in Contexts.GameData.GetTable<UnitFamily>().GetRows())
				{
					if(unitFamilyRow.userUnit == true)
					{
						unitDefaultPowerBaseUnits.Add(unitFamilyRow.id_s, new Dictionary<GameEnums.Faction, Tuple<int, int>>());
						foreach (GameEnums.Faction faction in Enum.GetValues(typeof(GameEnums.Faction)))
						{
							unitDefaultPowerBaseUnits[unitFamilyRow.id_s].Add(faction, null);
						}
					}
				}

				//실재하는 유닛들에서 해당우닛 선정.
				var worldUnitEntities = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid);
				// Groups the owned units by family and then by faction, so each pair gets one base
				// unit.
				foreach (var familyGroup in worldUnitEntities.GetEntities().GroupBy(unitE => (string)unitE.worldGDUnit.GDUnit.family_s))
				{
					var familyKey = familyGroup.Key;
					
					foreach (var factionGroup in familyGroup.ToList().GroupBy(unitE => unitE.worldGDUnit.GDUnit.Faction))
					{
						var factionKey = factionGroup.Key;
						
						// Picks the unit with the highest inner level. If levels are equal,
						// OrderByDescending is stable, so the earlier unit in group order wins.
						// The tuple stores that unit's id and its inner level.
						var unitEntity = factionGroup.OrderByDescending(unitE => Contexts.WorldUnitHelperService.GetInnerLevel(unitE)).First();
						// The indexer throws KeyNotFoundException if a unit's family is not a
						// user-unit family in the UnitFamily table.
						unitDefaultPowerBaseUnits[familyKey][factionKey] = new Tuple<int, int>(unitEntity.id.Value, Contexts.WorldUnitHelperService.GetInnerLevel(unitEntity));
						// Only the chosen base units are marked dirty for a default power update.
						unitEntity.isWorldUnitDefaultPowerUpdateDirty = true;
					}
				}
				Contexts.World.ReplaceWorldUnitDefaultPowerBaseUnits(unitDefaultPowerBaseUnits);
				// The account power update is queued only after the base units have been stored.
				Contexts.WorldUnitHelperService.AddUpdateAccountPowerProxy();
				

				// Party Create.
				foreach(var p in loginRes.partymgr.arrParties)
				{
					worldInstService.CreateWorldInstUserParty(p.id, p.unitGuids, p.initState);
					// Each server party is created twice: once under its own id, and once as a
					// copy under id + "_M" with the same units and state.
					worldInstService.CreateWorldInstUserParty(p.id + "_M", p.unitGuids, p.initState);
				}


				// Arena/State/Create.
				Contexts.World.CreateEntity().AddWorldArenaLastMatchTime(loginRes.arenaState.matchState.lastMatchTime);
				
				{
					List<FF.Res.RoomMgr.InfiDgn> infiDgns = loginRes.roommgr.infiDgns;
					// infiDgns may be null. With no "abyss" entry the abyss state defaults to
					// number 1, level 0 and an empty buff list.
					FF.Res.RoomMgr.InfiDgn infiDgnAbyss = infiDgns?.FirstOrDefault(e => e.typeName == "abyss");
					_worldContext.SetWorldInfiDgnAbyss(
						infiDgnAbyss?.num ?? 1,
						infiDgnAbyss?.level ?? 0);
					_worldContext.SetWorldInfiDgnAbyssBuff(infiDgnAbyss?.buffs ?? new List<FF.Res.RoomMgr.InfiDgn.Buff>());
					
					if (loginRes.roommgr.incidents != null)
					{
						foreach (FF.Res.RoomMgr.Incident incidentRes in loginRes.roommgr.incidents)
						{
							WorldEntity worldRoomIncidentEntity = Contexts.World.GetRoomIncidentEntity(incidentRes.roomID);
							worldRoomIncidentEntity.ReplaceWorldIncidentAdd(incidentRes.openID, incidentRes.addCount);
							worldRoomIncidentEntity.ReplaceWorldIncidentRecord(incidentRes.record);
						}
					}
				
					if (loginRes.roommgr.racs != null)
					{
						foreach (FF.Res.RoomMgr.RAC racRes in loginRes.roommgr.racs)
						{
							WorldEntity worldRoomAssaultClashEntity = Contexts.World.GetRoomAssaultClashEntity(racRes.racID);
							worldRoomAssaultClashEntity.ReplaceWorldRacCounts(racRes.openID, racRes.selVal, racRes.asCount, racRes.clCount);
						}
					}
				
					_worldContext.ReplaceWorldNightmareNightmare(loginRes.roommgr.nightmare);
					
				}
				
				
			}
			
			// A new entity holds the player's own account and profile; isWorldUserSelf marks it
			// apart from other user entities.
			WorldEntity worldUserSelfE = Contexts.World.CreateEntity();
			worldUserSelfE.isWorldUserSelf = true;
			worldUserSelfE.AddWorldUserAccountInfo(loginRes.meta.accountID, loginRes.meta.serverID);
			worldUserSelfE.AddWorldUserNickName(loginRes.user.nickname);
			worldUserSelfE.AddWorldUserNickChangeCount(loginRes.user.nickChangeCount);
			worldUserSelfE.AddWorldUserArenaBattleCount(loginRes.user.arenaBattleCount);
			worldUserSelfE.AddWorldUserGreeting(loginRes.user.greeting);
			worldUserSelfE.AddWorldUserPortrait(loginRes.user.portrait);
			worldUserSelfE.AddWorldUserGameUserID(loginRes.user.gameUserID);
			worldUserSelfE.ReplaceWorldUserCreatePlayerTime(loginRes.meta.createDateStamp);
			
			foreach (var item in loginRes.user.arrConfigBool)
			{
				WorldEntity userConfigBoolE = _worldContext.GetUserConfigBoolEntity(item.key);
				userConfigBoolE.ReplaceWorldUserConfigBoolValue(item.value);
			}
			
			foreach (var item in loginRes.user.arrConfigInt)
			{
				WorldEntity userConfigIntE = _worldContext.GetUserConfigIntEntity(item.key);
				userConfigIntE.ReplaceWorldUserConfigIntValue(item.value);
			}
			
			foreach (var item in loginRes.user.arrConfigString)
			{
				WorldEntity userConfigStringE = _worldContext.GetUserConfigStringEntity(item.key);
				userConfigStringE.ReplaceWorldUserConfigStringValue(item.value);
			}
		
			foreach(var item in loginRes.user.arrConfigForDay)
			{
				// The per-day config is applied only to an entity that already has this key.
				// Unknown keys are skipped through ?. and no entity is created for them.
				var entityConfigUserForDay = _worldContext.GetEntityWithWorldUserConfigKey(item.key);
				entityConfigUserForDay?.ReplaceWorldUserConfigForDay(item.value);
			}
			
			_startContext.ReplaceStartUserTimeSlip(loginRes.user.timeSecSlipped);

			//Key에 대한 벨류를 강제 생성하여, 아직 Asmt달성 Entity 가 존재 하지 않더라도 UI 에서 보상 받기 가능하게
			foreach(AsmtAchieveGroup asmtAchieveGroup in Contexts.GameData.GetList<AsmtAchieveGroup>()) 
			{
				// Creates a completion entity for every achievement group up front, so the UI can
				// give rewards even before any progress has been recorded.
				_worldContext.GetAchieveCompleteEntity(asmtAchieveGroup.id);
			}

			foreach (var item in loginRes.hero.achieve.arrComplete)
			{
				// Pool이 생성된 상태.
				if (Contexts.GameData.Get<AsmtAchieveGroup>(item.groupID) != null)
				{
					WorldEntity achieveCompleteE = _worldContext.GetAchieveCompleteEntity(item.groupID);
					achieveCompleteE.ReplaceWorldAchieveLastRewardNo(item.lastRewardNo);
				}
			}

			foreach (var item in loginRes.hero.arrStoryBook)
			{
				WorldEntity storyBookE = _worldContext.GetStoryBookEntity(item.storyBookID);
				storyBookE.ReplaceWorldStoryBookStartVal(item.startVal);
				storyBookE.ReplaceWorldStoryBookState(item.unlocked ? GameEnums.StoryBookState.Unlocked : GameEnums.StoryBookState.Lock);
			}
			// After the server states are applied, every story book in game data has its state
			// worked out again. This includes books missing from the reply.
			foreach (var item in Contexts.GameData.GetList<StoryBook>())
			{
				WorldEntity storyBookE = _worldContext.GetStoryBookEntity(item.id);
				_worldContext.UpdateStoryBookState(storyBookE);
			}

			
			// Badge.
			{
				FF.Res.Badge resBadge = loginRes.badge;
				foreach (FF.Res.Badge.Alert alert in resBadge.arrAlerts)
				{
					WorldEntity badgeE = _worldContext.GetBadgeEntity(new TargetID(alert.id));
					badgeE.ReplaceWorldBadgeAlertOn(alert.on);
				}
				
				foreach (FF.Res.Badge.Alert defer in resBadge.arrContDefers)
				{
					WorldEntity badgeE = _worldContext.GetBadgeEntity(new TargetID(defer.id));
					badgeE.ReplaceWorldBadgeContDefer(defer.on);
				}

				foreach (FF.Res.Badge.Alert newCG in resBadge.arrNewCGs)
				{
					// New-item flags for cold gears and cold relics reuse the entities that were
					// filled earlier by armory and depot.
					WorldEntity coldGearE = _worldContext.GetColdGearEntity(newCG.id);
					coldGearE.ReplaceWorldConfNewAdded(newCG.on);
				}
				
				foreach (FF.Res.Badge.Alert newCR in resBadge.arrNewCRs)
				{
					WorldEntity coldRelicE = _worldContext.GetColdRelicEntity(newCR.id);
					coldRelicE.ReplaceWorldConfNewAdded(newCR.on);
				}
			
			
				// 채집 관련 패시브의 저장된 스킬업.

				string[] storedPESkillIDStrings = new[]
				{
					"P_OFD_BASIC_EFFECT",
				};
				for (int i = 0; i < storedPESkillIDStrings.Length; ++i)
				{
					// A missing passive effect ID is skipped. If it is found, the effect is
					// created as a global OFD effect under "OFD_BASIC".
					PassiveEffect por = Contexts.GameData.GameData.GetPE(storedPESkillIDStrings[i]);
					if (por != null)
						Contexts.WorldInstService.CreateWorldInstPassiveEffectInstForGlobal(
							GameEnums.PassiveEffectParentType.OFD_BASIC, "OFD_BASIC", por);
				}
			}
			
			// learnGuide
			{
				foreach(var guide in loginRes.learnGuide.guides)
				{
					WorldEntity tutoGuideE = Contexts.World.GetTutoGuideEntity(guide.id);
					tutoGuideE.ReplaceWorldLearnGuideFinished(guide.finished);
					tutoGuideE.ReplaceWorldLearnGuideStepIDs(new HashSet<string>(guide.stepsDone));
				}
			}
			
			//Social Info
			// - 친구 심부름 AddToken 수치   
			{
				FF.Res.Social resSocial = loginRes.social;
				_worldContext.ReplaceWorldFriendFrPoint(resSocial.frPoint);
			}

			// Tutorial
			{
				HashSet<string> finishedTutorialIDSet = new HashSet<string>();
				// The done list must not be null; ForEach is called on it without a check.
				loginRes.hero.tuto.done.ForEach(id => { finishedTutorialIDSet.Add(id); });
				_worldContext.ReplaceWorldFinishedTutorialIDSet(finishedTutorialIDSet);
			}

			// Social - FriendRecommend
			_worldContext.ReplaceWorldFriendFrReco(new FF.Res.FrReco());

			// Rank - Order Reward
			{
				HashSet<string> orderTaken = new HashSet<string>();
				loginRes.rankreward.orderTaken.ForEach((item) => { orderTaken.Add(item); });
				_worldContext.ReplaceWorldRankRewardOrderTaken(orderTaken);
			}

			// Built last, after all the world entities have been created.
			Contexts.GameData.CreateEffPrefabSODic();
			
			#endregion INST
		}
		
	}
}
