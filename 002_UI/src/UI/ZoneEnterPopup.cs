/*
 * Popup for entering a field zone. Init fills the title, one toggle per wave, the total enemy
 * power, the last wave's opponents, the rewards and the main-battle party board, and caches a
 * minimum party power. Entering checks that minimum, then hands off to StartFieldBattle2. When the
 * idle battle's teardown event arrives, ProcessFieldBattle switches the screen to the field battle
 * and preloads its resources from the response kept by OnStartFieldBattleRes. It closes the popup
 * once they are ready.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using FF;
using FF.Res;
using GameData.JsonObject;
using UI.ButtonComponents;
using UI.IconGrids;
using UI.IconSlotGrids;
using Utilities;

namespace UI {
	public partial class ZoneEnterPopup : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener {
		/// <summary>
		/// One party type serves both the power check and the party board.
		/// </summary>
		private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.MainBattle;

		public List<GameObject> WaveTogglePanels;
	    public List<BaseToggle> WaveToggles;
	    public Text TitleText;
	    public Text OpponentPartyPowerText;
	    public MonsterIconGrid OpponentIconGrid;
	    public ValuIconGrid RewardIconGrid;
	    public BaseButton EnterButton;
	    public BaseButton EditPartyButton;
	    public PartyMemberBoard PartyMemberBoard;
	    protected int _zone;
	    /// <summary>
	    /// Minimum party power needed to enter, derived in Init; it stays 0 until Init runs.
	    /// </summary>
	    Int64 _stageEnemyPowerLimit;
	    FieldStartBattle _resStartBattle;

		WorldEntity GetPartyE() {
			return Contexts.WorldInstService.GetUserParty(PartyTypeForUI.ToString());
		}

		public void Init(int zone) {
		    _zone = zone;
	        var zoneV2 = GetZone(zone);
	        TitleText.text = Contexts.Meta.TextService.Get("POPUP_ENTER_STAGE_TITLE", zoneV2.AreaNo, zoneV2.order + 1);
            var fieldStageList = Contexts.GameData.GetList<FieldStage>(_zone);

	        for (var i = 0; i < WaveTogglePanels.Count; ++i) {
	            WaveTogglePanels[i].gameObject.SetActive(i < fieldStageList.Count);
	        }

	        for (var i = 0; i < WaveToggles.Count; ++i) {
                if (i >= fieldStageList.Count) break;
	            // wave is declared inside the loop, so each listener captures its own 1-based wave
	            // number.
	            var wave = i + 1;
	            WaveToggles[i].ToggleStateChangedEvent.AddListener(
	                value => {
	                    OnWaveToggleValuChanged(wave, value);
	                });
	        }
            // Needs at least one stage and as many toggles as stages; with an empty list,
            // lastWaveIdx is -1 and the indexer throws.
            int lastWaveIdx = fieldStageList.Count - 1;
	        WaveToggles[lastWaveIdx].SetToggleState(BaseAnimationToggleComponents.ToggleState.Selected);

		    Int64 totalPower = 0;
	        // Waves are numbered from 1. Example: waves of 1,000, 2,000 and 3,000 give totalPower
	        // 6,000, and only wave 3's units fill the opponent grid.
	        for (var i = 1; i <= fieldStageList.Count; ++i) {
		        FieldStage fieldStage = Contexts.GameData.GetFieldWaveInfoByZoneAndWave(_zone, i);
		        totalPower += Contexts.GameData.GetFieldStagePowerFromCache(fieldStage);
	            if (i == lastWaveIdx + 1) {
	                OpponentIconGrid.Init(fieldStage.WaveSpawnInfo.GetAllUnitInfos());
	            }
	        }
            OpponentPartyPowerText.text = FFInteger.FormattedStr(totalPower, FFInteger.FormatType.Comma);

	        // The limit is the total scaled by FIELD_BTL_ENEMY_POWER_LIMIT_RATE; a rate of 0.8 on
	        // 6,000 gives about 4,800.
	        _stageEnemyPowerLimit = FFInteger.FloatMulti(totalPower, (double)Contexts.GetConstant<float>("FIELD_BTL_ENEMY_POWER_LIMIT_RATE"));

	        RewardIconGrid.Init(zoneV2.ClearRewValusAll);
			PartyMemberBoard.Init(PartyTypeForUI);
		}

		FieldZoneV2 GetZone(int zone) {
			return Contexts.GameData.Get<FieldZoneV2>(zone);
	    }

	    public override void OnAndroidBackButton() {
	        Close();
	    }

        public void OnClickEnterButton() {
            bool result;
            OnClickEnterButton(out result);
        }

	    public void OnClickEnterButton(out bool result) {
		    WorldEntity userParty = GetPartyE();
		    long partyPower = Contexts.WorldUnitHelperService.GetPartyPower(userParty);

		    bool isLimitPower = Contexts.GameData.Get<FieldZoneV2>(_zone).IsLimitPower;
		    // The check applies only to zones flagged IsLimitPower. It is skipped only in a test
		    // build with the world test flag set; every other low-power case shows the limit in a
		    // toast and reports false.
		    if (isLimitPower && partyPower < _stageEnemyPowerLimit) {
				if (!Build.IsTestBuild || !Contexts.World.isWorldTestPowerLimitOff) {
				    UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("TOASTMSG_POWER_TOO_LOW",
				        FFInteger.FormattedStr(_stageEnemyPowerLimit, FFInteger.FormatType.Comma)));

				    result = false;
				    return;
			    }
		    }

            result = true;
	        StartFieldBattle();
	    }

	    public void OnClickEditPartyButton() {
	        UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", (pauseUiObj) => {
	            var manageParty = pauseUiObj.GetComponent<UI.ManageParty.ManageParty>();
	            manageParty.Open(GameEnums.PartyType.MainBattle.ToString());
	            manageParty.ShowButton(ManageParty.ManageParty.ButtonFlag.REVERT | ManageParty.ManageParty.ButtonFlag.ENTER);
	            // Entering from the party screen runs the same power check and exposes its outcome
	            // through IsBattleEnterable.
	            manageParty.EnterBattleEvent += (sender, args) => {
                    bool result;
		            OnClickEnterButton(out result);
	                manageParty.IsBattleEnterable = () => result;
	            };
	        });
	    }

	    public void StartFieldBattle() {
	        // Does nothing when no zone numbered _zone + 1 exists in game data.
	        if (null == Contexts.GameData.Get<FieldZoneV2>(_zone + 1)) return;

            StartFieldBattle2(_zone);
	    }

	    public void OnWaveToggleValuChanged(int wave, BaseAnimationToggleComponents.ToggleState value) {
	        // The enum's default value is ignored; any other state reloads the grid with that
	        // wave's units.
	        if (default(BaseAnimationToggleComponents.ToggleState) == value) {
	            return;
	        }

		    FieldStage fieldStage = Contexts.GameData.GetFieldWaveInfoByZoneAndWave(_zone, wave);


	        OpponentIconGrid.CleanUp();
            OpponentIconGrid.Init(fieldStage.WaveSpawnInfo.GetAllUnitInfos());
	    }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity) {
            // Clears the event flag before starting the coroutine, which also unregisters this
            // listener.
            entity.isBtlMgrEventIdleBattleTeardowned = false;
            StartCoroutine(ProcessFieldBattle());
        }

        IEnumerator ProcessFieldBattle() {
            // Waits 0.1 seconds of unscaled time before switching battles.
            yield return new WaitForSecondsRealtime(0.1f);

	        Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);

	        string mainBtlMgr = "MainBattle";
	        Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(mainBtlMgr, true);

            UIOpener.OpenMenuUI("ui_fieldbattle", "FieldBattle", (fieldBattleObj) => { });

            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => {
                handler.ShowBattleView("MainBattle", true);
            });

            // IdleBattle pools are cleared before the main-battle resources are prepared.
            GameInst.GOPC.ClearAllPools("IdleBattle");

	        BattleResourceIDHelper battleResIDHelper = BattleResourceIDHelper.Create(mainBtlMgr, _resStartBattle);
            // Reads _resStartBattle, so OnStartFieldBattleRes must have stored an OK response
            // before this runs.
            GameInst.BattleResourceManager.PrepareBattleResources(battleResIDHelper.GetUnitIDs(), battleResIDHelper.GetBGIDs(), () => {
                Contexts.World.CreateEntity().
                    AddWorldBattleStatusChangedEvent(mainBtlMgr, true);

                // Closes only from the callback, after the resources are ready.
                Close();
	        }, true);
	    }

        protected override void OnDestroy() {
            base.OnDestroy();
            // Unity's null check skips grids that are unassigned or already destroyed.
            if (OpponentIconGrid) {
	            OpponentIconGrid.CleanUp();
	        }
            if (RewardIconGrid) {
	            RewardIconGrid.CleanUp();
	        }
        }

        void OnStartFieldBattleRes(L3FuncRes l3FuncRes) {
            if (l3FuncRes.IsOK()) {
                FieldStartBattle resStartBattle = FuncHelper.FuncResFromL3Res<FieldStartBattle>(l3FuncRes);
                Contexts.World.ApplyChanges(resStartBattle);
                // Seeds the MainBattle random stream with the response's seed before the battle
                // starts.
                Contexts.Meta.RandomService.SetSeed("MainBattle", resStartBattle.seed);
                Contexts.BattleManager("MainBattle").BattleStart("MainBattle", resStartBattle, null, null);
                // Stored after BattleStart; ProcessFieldBattle reads it when the idle teardown
                // event arrives.
                _resStartBattle = resStartBattle;
            }
        }
	}
}
