/*
 * Drives a lobby screen for one daily incident dungeon, chosen by an instance ID prefix that sets
 * the party type and battle name. Init must run first; it stores the prefix that every refresh
 * method uses to look up the current open instance again at startGameTime. The refresh methods
 * (ticket text, enter button, refill button, auto-finish button, record text, reward grid) are
 * rerun after a ticket refill, after a finishBattleV2 server response, after a record change and
 * after a sweep completes. Entering goes through party editing, an idle-battle teardown callback
 * and a coroutine that opens the battle UI and preloads resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FF;
using Start.ContOpen;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using FF.Res;
using FF.Types.Valu;
using UI.IconSlotGrids;
using UI.IconGrids;
using UI.ButtonComponents;
using GameData.JsonObject;
using ButtonComponents;
using Controllers;
using Sound;
using Utilities;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

namespace UI
{
    public partial class IncidentDungeonLobby : T1MenuUI,
        IBtlMgrEventAnyIdleBattleTeardownedListener,
        IWorldProxyAnyServerRespListener,
        IWorldIncidentAnyRecordListener
    {
        /// <summary>
        /// Party board for the incident party; Init fills it with _partyType once the party setup
        /// call has run.
        /// </summary>
        public PartyMemberBoard PartyMemberBoard;
        public MonsterIconGrid OpponentIconGrid;
        public Text OpponentPartyPowerText;
        /// <summary>
        /// Lists the rewards for the current record, in the order built by GetIncidentReward.
        /// </summary>
        public ValuIconGrid RewardIconGrid;

        public Text RecordText;
        public Text SubTitleText;
        public Text TicketStateText;
        public BaseButton RefillButton;
        public DarkableButton AutoFinishButton;
        public DarkableButton EnterButton;

        /// <summary>
        /// Particle effect played when a ticket refill succeeds; Start hides it until
        /// OnParticleAmountIncrease turns it on.
        /// </summary>
        public ParticleSystem AmountIncrease;

        /// <summary>
        /// Prefix set by Init and passed to every GetOpenInstWithInstPrefix lookup in this class.
        /// </summary>
        private string _instIDPrefix;
        private GameEnums.PartyType _partyType;

        /// <summary>
        /// Battle name set by Init from the prefix; ProceedToBattle uses it for the battle view,
        /// the resource helper and the status event.
        /// </summary>
        private string _incidentBattleName;
        private string _openID;
        private TDIncidentStartBattle _resStartBattle;

        /// <summary>
        /// Maps a RoomIncident.type string to the passive-effect reward key used for reward buffs.
        /// UpdateRewardIconGrid falls back to CommonReward for any type not listed here.
        /// </summary>
        private static readonly Dictionary<string, GameEnums.PsvEffRewardType> InciTypeToPsvEffRewardType =
            new Dictionary<string, GameEnums.PsvEffRewardType> {
                { "DPS_GOLD", GameEnums.PsvEffRewardType.inci_dps },
                { "SLIME_CRYSTAL", GameEnums.PsvEffRewardType.inci_slime },
                { "DEF_ESSENCE", GameEnums.PsvEffRewardType.inci_def }
            };


        /// <summary>
        /// Registers for server responses and record changes so the lobby refreshes itself;
        /// OnDestroy removes both registrations.
        /// </summary>
        protected override void Start()
        {
            base.Start();

            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldIncidentAnyRecordListener(this);
            AmountIncrease.gameObject.SetActive(false);
        }

        /// <summary>
        /// Clears both icon grids only if the Unity objects still exist, then unregisters the two
        /// world listeners added in Start.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (OpponentIconGrid)
            {
                OpponentIconGrid.CleanUp();
            }

            if (RewardIconGrid)
            {
                RewardIconGrid.CleanUp();
            }
            //event
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldIncidentAnyRecordListener(this);
        }

        /// <summary>
        /// Must be called before any refresh method, because each of them reads _instIDPrefix. An
        /// unknown prefix leaves _partyType and _incidentBattleName as they were, yet the
        /// open-instance lookup and the rest still run.
        /// </summary>
        public void Init(string instIDPrefix)
        {
            _instIDPrefix = instIDPrefix;

            if (_instIDPrefix.Equals("inci_dps_gold"))
            {
                _partyType = GameEnums.PartyType.IncidentDps;
                _incidentBattleName = "IncidentGoldBattle";
            }
            else if (_instIDPrefix.Equals("inci_slime_crystal"))
            {
                _partyType = GameEnums.PartyType.IncidentSlime;
                _incidentBattleName = "IncidentCrystalBattle";
            }
            else if (_instIDPrefix.Equals("inci_def_essence"))
            {
                _partyType = GameEnums.PartyType.IncidentDef;
                _incidentBattleName = "IncidentEssenceBattle";
            }
            // Runs before PartyMemberBoard.Init below, so the board reads the party after this
            // call has prepared it.
            Contexts.World.CopyPartyFromDefaultIfStateInit(_partyType);

            // Open instances are resolved at the game start time, not the current clock, so every
            // lookup in this class resolves to the same instance.
            double openedTime = Contexts.Start.startGameTime.Value;

            var contOpenInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            // Stored, but the methods below each fetch the instance again instead of reading this
            // field.
            _openID = contOpenInst.openID;
            var roomID = contOpenInst.oContOpen.cmTypeID;
            var room = Contexts.GameData.Get<GameData.JsonObject.Room>(roomID);

            //opponent
            var roomStages =
                Contexts.GameData.GetList<RoomStage>().Where(item => item.roomID.Equals(room.id));
            RoomStage roomstage = roomStages.FirstOrDefault();
            if (roomstage != null)
            {
                OpponentIconGrid.Init(roomstage.WaveSpawnInfo.GetAllUnitInfos());
            }

            // Opponent power is taken from the first matching RoomLevel; with none, the text keeps
            // its current value.
            var roomLevels = Contexts.GameData.GetList<RoomLevel>().Where(rl => rl.roomID.Equals(room.id));
            var roomLevel = roomLevels.FirstOrDefault();
            if (roomLevel != null)
            {
                OpponentPartyPowerText.text = $"{roomLevel.power.FormattedStr()}";
            }

            //partyBoard
            PartyMemberBoard.Init(_partyType);

            //record
            if (_instIDPrefix.Equals("inci_dps_gold"))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("DUNGEON_DAILY_SUB_GOLD_TITLE");
            }
            else if (_instIDPrefix.Equals("inci_slime_crystal"))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("DUNGEON_DAILY_SUB_CRYSTAL_TITLE");
            }
            else if (_instIDPrefix.Equals("inci_def_essence"))
            {
                SubTitleText.text = Contexts.Meta.TextService.Get("DUNGEON_DAILY_SUB_ESSENCE_TITLE");
            }

            // Initial fill of every panel; these same calls are repeated after refills, finished
            // battles and sweeps.
            UpdateTicketStateText();
            UpdateEnterButtonPanel();
            UpdateAutoFinishButton();
            UpdateRecordText();
            UpdateRewardIconGrid();
        }

        /// <summary>
        /// Builds the reward preview for the current record. It resolves the room through the
        /// start-side entity of the open instance, reads the record and the INCIDENT reward buffs,
        /// and picks the buff key from the incident type. The calculated reward plus the drop
        /// candidates for that record are then sorted and shown.
        /// </summary>
        private void UpdateRewardIconGrid()
        {
            double openedTime =  Contexts.Start.startGameTime.Value;
            var coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            var contOpenInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            StartEntity contOpenEntity =
                Contexts.Start.GetContOpenEntity(FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                    contOpenInst.oContOpen.instID);
            var roomID = contOpenEntity.startContOpenHashObj.Obj.cmTypeID;
            var inci = Contexts.GameData.Get<RoomIncident>(coInst.oContOpen.cmTypeID);
            var roomIncident = Contexts.GameData.Get<RoomIncident>(roomID);
            var rewardTable = roomIncident.RewardTable;
            var record = Contexts.World.GetRoomIncidentRecord(roomID);
            var rewardBuffs =
                Contexts.World.CalcRewardBuffs(GameEnums.PsvEffRewardFeature.INCIDENT);
            // Example: a room of type "SLIME_CRYSTAL" uses inci_slime; a type missing from the map
            // keeps CommonReward.
            var key = GameEnums.PsvEffRewardType.CommonReward;
            if (InciTypeToPsvEffRewardType.ContainsKey(roomIncident.type))
            {
                key = InciTypeToPsvEffRewardType[roomIncident.type];
            }
            // The key is passed by its enum name, for example "inci_dps".
            var rew = rewardTable.GetCalcRewardForRangeVal(record, rewardBuffs, key.ToString());

            // Drop candidates are appended after the calculated reward, so GetIncidentReward
            // receives both in a single list.
            rew.AddRange(rewardTable.GetDropRewardCandisForRangeVal(record));

            RewardIconGrid.Init(GetIncidentReward(rew));
        }

        /// <summary>
        /// Splits rewards into currency, item and gear lists, adding each through the merging
        /// helper. Categories other than these three are dropped. Returns currencies, then items,
        /// then gears.
        /// </summary>
        private List<ValuObj> GetIncidentReward(List<ValuObj> reward)
        {
            List<ValuObj> crnList = new List<ValuObj>();
            List<ValuObj> itemList = new List<ValuObj>();
            List<ValuObj> gearList = new List<ValuObj>();
            foreach (ValuObj rew in reward)
            {
                switch (rew.Category)
                {
                    case Category.CurrencySimple:
                        ValuObjUtil.AddValuIntoListMergingIMMUTABLE(crnList, rew);
                        break;
                    case Category.ITM:
                        ValuObjUtil.AddValuIntoListMergingIMMUTABLE(itemList, rew);
                        break;
                    case Category.GER:
                        ValuObjUtil.AddValuIntoListMergingIMMUTABLE(gearList, rew);
                        break;
                }
            }

            // Currencies are ordered by their CRN type value.
            crnList = crnList.OrderBy(crn => crn.CRN.Type).ToList();
            // Items and gears get count 1, so each appears as a single entry in the grid rather
            // than a total.
            foreach (var item in itemList)
            {
                item.ITM.count = 1;
            }

            foreach (var gear in gearList)
            {
                gear.GER.count = 1;
            }

            // Gear is ordered by its GradeName from game data, descending; this needs each gearID
            // to exist in Gear data.
            gearList = gearList.OrderByDescending(gear => Contexts.GameData.Get<GameData.JsonObject.Gear>(gear.GER.gearID).GradeName).ToList();

            List<ValuObj> reward_sort = new List<ValuObj>();
            reward_sort.AddRange(crnList);
            reward_sort.AddRange(itemList);
            reward_sort.AddRange(gearList);
            return reward_sort;
        }


        /// <summary>
        /// Fills the ticket text from three values on the current open instance: the max play
        /// count, the count already played (worldContOpenPlayCount) and the value returned by
        /// GetRoomIncidentPlayCount. The text shows max minus played, then a slash, then that last
        /// value.
        /// </summary>
        private void UpdateTicketStateText()
        {
            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);

            var maxCount = Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID);
            var playCount = Contexts.World.GetRoomIncidentPlayCount(coInst.oContOpen, coInst.openID);

            TicketStateText.text = Contexts.Meta.TextService.Get("DUNGEON_ENTER_COUNT", $"{maxCount-coHasStarted.worldContOpenPlayCount.Value}/{playCount}");
        }

        /// <summary>
        /// Opens party management with the Enter and Revert buttons. Entering from there checks the
        /// play count again at click time before calling OnClickEnterButton.
        /// </summary>
        public void OnClickEditPartyButton()
        {
            UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", (go) =>
            {
                var ui = go.GetComponent<ManageParty.ManageParty>();

                ui.Open(_partyType.ToString());
                ui.ShowButton(ManageParty.ManageParty.ButtonFlag.ENTER | ManageParty.ManageParty.ButtonFlag.REVERT);
                ui.EnterBattleEvent += (sender, args) =>
                {
                    // 몇 번을 더 할 수 있는 지 체크
                    double openedTime =  Contexts.Start.startGameTime.Value;

                    FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                        _instIDPrefix, openedTime);
                    WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);
              
                    // Entry is refused once the played count reaches the max play count for this
                    // open instance.
                    if (Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID) <=
                        coHasStarted.worldContOpenPlayCount.Value)
                    {
                        UIOpener.OpenMessageBox("POPUP_DUNGEON_ENTER_TICKET_END", MsgPopup.ButtonFlag.OK);
                        return;
                    }

                    OnClickEnterButton();
                };
            });
        }

        /// <summary>
        /// Runs once the idle battle has been torn down. It removes itself as a listener first, so
        /// a later idle teardown does not start this incident battle a second time.
        /// </summary>
        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI &&
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity
                    .hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity
                    .RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this);
            }

            StartCoroutine(ProceedToBattle());
        }

        /// <summary>
        /// Runs as a coroutine after the idle battle teardown. It syncs the party stats, opens the
        /// battle UI for the party type, shows the battle view, clears the idle battle pools and
        /// then preloads resources.
        /// </summary>
        private IEnumerator ProceedToBattle()
        {
            // Do not proceed to battle until the ui opens
            yield return new WaitForSecondsRealtime(0.1f);

            // 유저의 실제 파티와 UIState의 파티 동기화
            var partyName = _partyType.ToString();

            // The UI-state party is refreshed and its stats recalculated before the battle UI
            // opens, so that UI reads the current party.
            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(partyName, true);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(partyName, GameEnums.TeamType.User);

            // ui open
            var looksName = "";
            // IncidentDps and IncidentSlime get their own looks; any other party type falls back
            // to the defense battle look.
            if (_partyType == GameEnums.PartyType.IncidentDps)
            {
                looksName = "IncidentDpsBattle";
            }
            else if (_partyType == GameEnums.PartyType.IncidentSlime)
            {
                looksName = "IncidentSlimeBattle";
            }
            else
            {
                looksName = "IncidentDefenseBattle";
            }

            UIOpener.OpenMenuUI("ui_incident", looksName);

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>(
                (handler, data) => { handler.ShowBattleView(_incidentBattleName); });

            // Idle battle pools are cleared before the incident battle resources load.
            GameInst.GOPC.ClearAllPools("IdleBattle");

            // preload resources.
            // In order to match battle and ui view, use this method for clarity.
            var helper = BattleResourceIDHelper.Create(_incidentBattleName, _resStartBattle);
            GameInst.BattleResourceManager.PrepareBattleResources(
                helper.GetUnitIDs(),
                helper.GetBGIDs(),
                () =>
                {
                    // The battle status event is raised only from the preload callback, so the
                    // battle is marked started after its resources are ready.
                    Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(_incidentBattleName, true);
                });
        }

        /// <summary>
        /// Shows a toast when no refills are left; otherwise opens the refill popup with the
        /// default action, which enters the battle.
        /// </summary>
        public void OnClickRefillButton()
        {
            if (!IsTicketRefillable())
            {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_ENTER_TICKET_CHARGE_END");
                return;
            }

            OpenRefillTicketPopup();
        }

        /// <summary>
        /// True while this open instance has used fewer refills than the room allows. Example:
        /// addCount 1 and addMax 2 gives true; 2 and 2 gives false.
        /// </summary>
        private bool IsTicketRefillable()
        {
            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            var roomID = coInst.oContOpen.cmTypeID;

            int addCount = Contexts.World.GetRoomIncidentAddCount(roomID, coInst.openID);
            int addMax = Contexts.World.GetRoomIncidentAddCountMax(roomID);
            return addCount < addMax;
        }

        /// <summary>
        /// Opens the ticket refill popup for the current open instance. On a successful refill it
        /// refreshes the ticket, enter, auto-finish and refill panels and plays the sound and
        /// particle. It then runs action, or OnClickEnterButton when action is null.
        /// </summary>
        private void OpenRefillTicketPopup(UnityAction action = null)
        {
            UIOpener.OpenMenuUI("Dungeon/DungeonChargePopup", go =>
            {
                double openedTime =  Contexts.Start.startGameTime.Value;

                FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                    _instIDPrefix, openedTime);
           
               
                var ui = go.GetComponent<UI.Incident.RefillTicketPopup>();
                ui.Init(FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,coInst.oContOpen.instID, coInst.openID); 
           
				ui.TicketRefilledEvent += (sender, args) =>
                {
                    UpdateTicketStateText();
                    UpdateEnterButtonPanel();
                    UpdateAutoFinishButton();
                    UpdateRefillButton();

                    AudioController.PlaySFX("UI_POSITIVE_POPUP"); 
                    OnParticleAmountIncrease();
                    // Callers that pass an action, such as the auto-finish button, resume their
                    // own flow instead of entering the battle.
                    if (action == null)
                    {
                        // When ticket is not enough, start battle as soon as ticket refilled in default.
                        OnClickEnterButton();
                    }
                    else
                    {
                        action();
                    }
                };
            });
        }

        /// <summary>
        /// Decides whether the refill button is shown. All four checks must pass: no plays remain,
        /// the open instance is in the Active time state, refills remain, and the player's VIP
        /// level has IncidentRetryOpen.
        /// </summary>
        private bool IsReadyToRefill()
        {
            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);
            
            
            // While plays remain, refilling is not offered.
            if (Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID) >
                coHasStarted.worldContOpenPlayCount.Value)
            {
                return false;
            }

            StartEntity contOpenEntity =
                Contexts.Start.GetContOpenEntity(FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                    coInst.oContOpen.instID);
            var roomID = contOpenEntity.startContOpenHashObj.Obj.cmTypeID;
            if (contOpenEntity.startContOpenTimeState.TimeState !=
                global::Start.ContOpen.TimeState.Active)
            {
                return false;
            }


            var addCount = Contexts.World.GetRoomIncidentAddCount(roomID, coInst.openID);
            var addCountMax = Contexts.World.GetRoomIncidentAddCountMax(roomID);

            if (addCount >= addCountMax)
            {
                return false;
            }

            var vipLevel = Contexts.World.GetShopVipLevel();
            if (!Contexts.GameData.Get<VipLevel>(vipLevel).IncidentRetryOpen)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Called by UpdateEnterButtonPanel on each of its paths, so the refill button is
        /// recomputed whenever the enter panel is.
        /// </summary>
        private void UpdateRefillButton()
        {
            RefillButton.gameObject.SetActive(IsReadyToRefill());
        }

        /// <summary>
        /// With plays left, the enter button is shown in Normal state. With none left, it is shown
        /// dark when the VIP level has no retry or all refills are used. Otherwise it is hidden,
        /// and the refill button, when IsReadyToRefill allows it, takes its place.
        /// </summary>
        private void UpdateEnterButtonPanel()
        {
            //play count를 보고 결정한다.
            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);
            if (Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID) >
                coHasStarted.worldContOpenPlayCount.Value)
            {
                EnterButton.gameObject.SetActive(true);
                EnterButton.SetButtonState(DarkableButtonComponents.ButtonState.Normal, false);
                UpdateRefillButton();
                return;
            }
            

            int vipLevel = Contexts.World.GetShopVipLevel();

            if (!Contexts.GameData.Get<VipLevel>(vipLevel).IncidentRetryOpen)
            {
                EnterButton.gameObject.SetActive(true);
                EnterButton.SetButtonState(DarkableButtonComponents.ButtonState.Dark, false);
                UpdateRefillButton();
                return;
            }

            StartEntity contOpenEntity =
                Contexts.Start.GetContOpenEntity(FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                    coInst.oContOpen.instID);
            var roomID = contOpenEntity.startContOpenHashObj.Obj.cmTypeID;
            int addCount = Contexts.World.GetRoomIncidentAddCount(roomID, coInst.openID);
            int addCountMax = Contexts.World.GetRoomIncidentAddCountMax(roomID);
            if (addCount >= addCountMax)
            {
                EnterButton.gameObject.SetActive(true);
                EnterButton.SetButtonState(DarkableButtonComponents.ButtonState.Dark, false);
                UpdateRefillButton();
                return;
            }

            // Reached when no plays remain, retry is open and refills remain.
            EnterButton.gameObject.SetActive(false);
            UpdateRefillButton();
        }

        /// <summary>
        /// Hidden when the VIP level lacks IncidentSweepOpen. Otherwise it is shown, in Normal
        /// state only when a record above zero exists and plays remain, and in Dark state
        /// otherwise.
        /// </summary>
        private void UpdateAutoFinishButton()
        {
            var vipLevel = Contexts.World.GetShopVipLevel();
            if (!Contexts.GameData.Get<VipLevel>(vipLevel).IncidentSweepOpen)
            {
                AutoFinishButton.gameObject.SetActive(false);
                return;
            }

            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);

            var record = Contexts.World.GetRoomIncidentRecord(coInst.oContOpen.cmTypeID);
            var remain = Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID) >
                         coHasStarted.worldContOpenPlayCount.Value;

            AutoFinishButton.gameObject.SetActive(true);
            AutoFinishButton.SetButtonState(record > 0 && remain ?
                DarkableButtonComponents.ButtonState.Normal : DarkableButtonComponents.ButtonState.Dark, false);
        }

        /// <summary>
        /// Shows the stored record for the room of the current open instance.
        /// </summary>
        private void UpdateRecordText()
        {
            double openedTime =  Contexts.Start.startGameTime.Value;

            FF.GameOpera.JsonObject.ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            var record = Contexts.World.GetRoomIncidentRecord(coInst.oContOpen.cmTypeID);
            RecordText.text = Contexts.Meta.TextService.Get("DUNGEON_DAILY_SUB_RECORD", record); 
        }

        /// <summary>
        /// The Android back button simply closes the lobby.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// Only the finishBattleV2 response triggers a full refresh; every other API response is
        /// ignored.
        /// </summary>
        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
        {
            if (apiCmd == "tdIncident/finishBattleV2")
            {
                UpdateTicketStateText();
                UpdateEnterButtonPanel();
                UpdateAutoFinishButton();
                UpdateRecordText();
                UpdateRewardIconGrid();
            }
        }


        /// <summary>
        /// Handles the sweep button. A record of zero or less shows a toast. When no plays remain,
        /// it shows the ticket-end box if refills are used up, or opens the refill popup with
        /// itself as the callback so the sweep is retried after the refill. When plays remain, it
        /// opens the sweep popup.
        /// </summary>
        public void OnClickAutoFinishButton()
        {
            //소탕
            double openedTime =  Contexts.Start.startGameTime.Value;

            var coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _instIDPrefix, openedTime);
            // 몇 회 남았는지 체크
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);


            var record = Contexts.World.GetRoomIncidentRecord(coInst.oContOpen.cmTypeID);
      
            var maxReset = Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID);
    
            var remain = maxReset > coHasStarted.worldContOpenPlayCount.Value;

            if (record <= 0)
            {
                UIOpener.OpenToastMessage("POPUP_DUNGEON_SWEEP_NORECORD");
                return;
            }

            if (!remain)
            {
                if (!IsTicketRefillable())
                {
                    UIOpener.OpenMessageBox("POPUP_DUNGEON_ENTER_TICKET_END", MsgPopup.ButtonFlag.OK);
                    return;
                }

                var vipLevel = Contexts.World.GetShopVipLevel();

                if (Contexts.GameData.Get<VipLevel>(vipLevel).IncidentRetryOpen)
                {
                    // Passing this method back in means that after a refill the checks run again
                    // with the new count, and the sweep popup opens.
                    OpenRefillTicketPopup(OnClickAutoFinishButton);
                    return;
                }
                else
                {
                    if (maxReset <= coHasStarted.worldContOpenPlayCount.Value)
                    {
                        UIOpener.OpenMessageBox("POPUP_DUNGEON_ENTER_TICKET_END", MsgPopup.ButtonFlag.OK);
                        return;
                    }
                }
            }
            else
            {
                // open auto finish step 1
                UIOpener.OpenMenuUI("ui_incident", "DungeonMopupPopup", go =>
                {
                    var ui = go.GetComponent<AutoFinishIncidentDungeonPopup>();
                    ui.Init(FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident, coInst.oContOpen.instID, coInst.openID);

                    UnityAction onAutoFinished = null;
                    // After a sweep finishes, the popup closes and the same panels refresh as
                    // after a finishBattleV2 response.
                    onAutoFinished = () =>
                    {
                        ui.AutoFinishedEvent.RemoveListener(onAutoFinished);
                        ui.Close();
                        UpdateTicketStateText();
                        UpdateEnterButtonPanel();
                        UpdateAutoFinishButton();
                        UpdateRecordText();
                        UpdateRewardIconGrid();
                    };
                    ui.AutoFinishedEvent.AddListener(onAutoFinished);

                    UnityAction onExpired = null;
                    // If the open instance expired while the popup was up, both the popup and the
                    // lobby close and a toast shows.
                    onExpired = () =>
                    {
                        ui.ExpiredEvent.RemoveListener(onExpired);
                        ui.Close();
                        Close();
                        UIOpener.OpenToastMessage("POPUP_DUNGEON_INFO_UPDATE");
                    };
                    ui.ExpiredEvent.AddListener(onExpired);
                });
            }
        }

        /// <summary>
        /// Resetting time to 0 before Play restarts the effect from the beginning each refill, even
        /// if it is still playing.
        /// </summary>
        private void OnParticleAmountIncrease()
        {
            AmountIncrease.gameObject.SetActive(true);
            AmountIncrease.time = 0;
            AmountIncrease.Play();
        }

        /// <summary>
        /// A record change affects the record text, the reward preview (which is computed from the
        /// record) and whether sweeping is allowed.
        /// </summary>
        public void OnWorldIncidentAnyRecord(WorldEntity entity, int record)
        {
            UpdateRecordText();
            UpdateRewardIconGrid();
            UpdateAutoFinishButton();
        }
    }
}
