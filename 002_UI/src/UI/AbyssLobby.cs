/*
 * Lobby screen for one abyss floor. Init takes an abyss number and a floor number, looks up that
 * floor's room level and stage in game data, and fills in the title, enemy icons, enemy power,
 * fixed rewards and buff-info button. Battle entry runs in stages that share _resStartBattle.
 * OnResStartBattle stores the server's start-battle response and, if it is OK, applies it, seeds
 * randomness and starts the AbyssBattle manager with this lobby passed in. When the idle battle is
 * torn down, the lobby stops listening and a coroutine refreshes the Abyss party's UI stats, opens
 * the battle UI, prepares resources built from the stored response and then closes the lobby.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using Meta;
using Sound;
using UI.DungeonEffectWindowComponents;
using UI.IconGrids;
using UI.ManageParty;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI
{
    public partial class AbyssLobby : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        // ==
        // properties

        private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Abyss;

        /// <summary>
        /// Returns the user party entity keyed by the party type's enum name, "Abyss".
        /// </summary>
        private WorldEntity GetPartyE()
        {
            var partyType = PartyTypeForUI;

            return Contexts.WorldInstService.GetUserParty(partyType.ToString());
        }

        /// <summary>
        /// Unity's object bool check skips grids that are unassigned or already destroyed, so
        /// CleanUp only runs on live components.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (OpponentUnitIconList)
            {
                OpponentUnitIconList.CleanUp();
            }
            if (RewardIconGrid)
            {
                RewardIconGrid.CleanUp();
            }
        }

        // ==
        // UI Event Handlers

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// OnClickEditPartyButton
        /// </summary>
        public void OnClickEditPartyButton()
        {
            // Opens the party editor on the Abyss party with only the revert and enter buttons
            // shown.
            FF.UIOpener.OpenMenuUI("ui_manageparty", "ManageParty", (GameObject go) =>
            {
                var ui = go.GetComponent<UI.ManageParty.ManageParty>();

                ui.Open(PartyTypeForUI.ToString());

                ui.ShowButton(UI.ManageParty.ManageParty.ButtonFlag.REVERT | UI.ManageParty.ManageParty.ButtonFlag.ENTER);

                // Each enter press runs the enter flow, then replaces the editor's
                // IsBattleEnterable with a lambda returning the flag that flow reported, so the
                // editor reads the latest outcome.
                ui.EnterBattleEvent += (sender, args) =>
                {
                    OnClickEnterButton(out var isBattleEnterable);
                    ui.IsBattleEnterable = () => isBattleEnterable;
                };
            });
        }

        /// <summary>
        /// OnClickEnterButton
        /// </summary>
        public void OnClickEnterButton()
        {
            // Runs the same enter flow the party editor uses, with the enterable flag discarded.
            OnClickEnterButton(out _);
        }

        /// <summary>
        /// Builds one popup row per buff type whose current level is above zero and opens the
        /// dungeon effect window listing them; with no active buffs the window opens with no rows.
        /// </summary>
        public void OnClickOpenAbyssBuffInfoPopupButton()
        {
            var nonZeroBuffTypes = new List<string>{ "TNK", "FLEX", "SPT" };
            var rowModelViews = new List<IEffectRowModelView>();
            for (var i = 0; i < nonZeroBuffTypes.Count; i++)
            {
                if (nonZeroBuffTypes.Count <= i)
                {
                    continue;
                }

                var type = nonZeroBuffTypes[i];
                var buffLevel = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(type);
                if (buffLevel <= 0)
                {
                    continue;
                }

                var rowModelView = new DungeonRowModel();
                var effectDesc = string.Empty;
                // Matches the game data row on this lobby's abyss number, the buff type as
                // specialty and the exact current level; with no match the row keeps an empty
                // description.
                var buffInfo = Contexts.GameData.GetList<GameData.JsonObject.AbyssBuff>().FirstOrDefault(item =>
                {
                    return item.abyssNo.Equals(_abyssNumber) && item.specialty.Equals(type) && item.buffLevel.Equals(buffLevel);
                });

                if (buffInfo != null)
                {
                    for (var j = 0; j < buffInfo.Effects.Count; j++)
                    {
                        var effect = buffInfo.Effects[j];
                        effectDesc += effect.GetEffectTextFull();
                        // Joins effect texts with newlines but no trailing one: effects "A" and
                        // "B" give "A\nB".
                        effectDesc += j < buffInfo.Effects.Count - 1 ? "\n" : string.Empty;
                    }    
                }

                rowModelView.EffectDesc = effectDesc;
                // The name is a per-type text key formatted with the level, e.g.
                // DUNGEON_ABYSS_EFFECT_TNK_NAME with level 2.
                rowModelView.EffectName = Contexts.Meta.TextService.Get($"DUNGEON_ABYSS_EFFECT_{type}_NAME", buffLevel);
                rowModelView.EffectIconAssetBundlePath = "ui_battle";
                rowModelView.EffectIconPrefabPath = $"Debuff/DUNGEON_DEBUFF_{type}";
                rowModelView.EffectLevel = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(type);
                rowModelView.IsShowinLevelPanelRequired = true;
                rowModelViews.Add(rowModelView);
            }
            UIOpener.OpenMenuUI("ui_battle", "DungeonBuffNuffPopupNew", (GameObject go) =>
            {
                go.GetComponent<DungeonEffectWindow>().Init(new DungeonCommonModel
                {
                    TitleName = "DUNGEON_ABYSS_EFFECT_LIST",
                    EffectRowModelViews = rowModelViews.GetEnumerator()
                });
            });
        }

        /// <summary>
        /// Uses the same three types and the same level-above-zero test as the popup, so the button
        /// is active exactly when the popup would have at least one row.
        /// </summary>
        public void UpdateOpenAbyssBuffInfoPopupButton()
        {
            var nonZeroBuffTypes = new List<string>{ "TNK", "FLEX", "SPT" };
            var count = nonZeroBuffTypes
                .Where(item => Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(item) > 0)
                .Count();
            OpenAbyssBuffInfoPopupButton.SetActive(count > 0);
        }

        // ==
        // Data

        private int _abyssNumber;
        private int _abyssFloorNumber;
        private RoomLevel _gdRoomLevel;
        private RoomStage _gdRoomStage;
        /// <summary>
        /// Stage power scaled through FFInteger.FloatMulti by the FIELD_BTL_ENEMY_POWER_LIMIT_RATE
        /// constant; set in Init.
        /// </summary>
        private long _stageEnemyPowerLimit;

        // ==
        // Unity Components

        public PartyMemberBoard PartyMemberBoard;
        public Text TitleText;
        public Text OpponentPowerText;
        public OpponentUnitIconGrid OpponentUnitIconList;
        public ValuIconGrid RewardIconGrid;
        public GameObject OpenAbyssBuffInfoPopupButton;

        // ==
        // Flow Control

        private FF.Res.InfiDgnStartBattle _resStartBattle;

        /// <summary>
        /// Every data field here is filled from this call, so it must run before any enter or popup
        /// action. The abyss number must match a RoomAbyss row and the floor a level in it, or the
        /// lookups give null and the next dereference throws.
        /// </summary>
        public void Init(int abyssNumber, int abyssFloorNumber)
        {
            _abyssNumber = abyssNumber;
            _abyssFloorNumber = abyssFloorNumber;
            var jsonRoomAbyss = Contexts.GameData.GetList<RoomAbyss>().FirstOrDefault(item => item.abyssNo == _abyssNumber);
            _gdRoomLevel = jsonRoomAbyss.RoomLevels.FirstOrDefault(item => item.level == _abyssFloorNumber);
            // Stage data for the floor's room, grade and level, with trailing argument 1; the
            // enemy icons and power both come from it.
            _gdRoomStage = Contexts.GameData.GetRoomWaveInfo(_gdRoomLevel.roomID, _gdRoomLevel.grade, _gdRoomLevel.level, 1);

            var stagePower = Contexts.GameData.GetRoomStagePowerFromCache(_gdRoomStage);
            var enemyPowerLimitRate = Contexts.GetConstant<float>("FIELD_BTL_ENEMY_POWER_LIMIT_RATE");
            _stageEnemyPowerLimit = FFInteger.FloatMulti(stagePower, enemyPowerLimitRate);

            // The party copy runs before the board is initialized, so the board reads the Abyss
            // party after any copy.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyTypeForUI);
            PartyMemberBoard.Init(PartyTypeForUI);

            UpdateTitleText();
            UpdateOpponentUnitIconList();
            // The text shows the raw stage power, not the scaled limit.
            UpdateOpponentPowerText(stagePower);
            UpdateRewardIconGrid();
            UpdateOpenAbyssBuffInfoPopupButton();
        }

        /// <summary>
        /// 보상 아이콘 업데이트
        /// </summary>
        private void UpdateRewardIconGrid()
        {
            RewardIconGrid.Init(_gdRoomLevel.rewardsFixed);
        }

        private void UpdateOpponentPowerText(long power)
        {
            OpponentPowerText.text = power.FormattedStr();
        }

        private void UpdateOpponentUnitIconList()
        {
            OpponentUnitIconList.Init(_gdRoomStage.WaveSpawnInfo.GetAllUnitInfos(false));
        }

        /// <summary>
        /// 타이틀 텍스트
        /// </summary>
        public void UpdateTitleText()
        {
            // The title is the ABYSS_FLOOR text formatted with the floor number.
            TitleText.text = Contexts.Meta.TextService.Get("ABYSS_FLOOR", _abyssFloorNumber);
        }

        /// <summary>
        /// OnBtlMgrEventAnyIdleBattleTeardowned
        /// </summary>
        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // Removes this lobby from the IdleBattle listener component only when that component
            // exists and holds the listener, so later idle-battle teardowns no longer reach this
            // handler.
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI
                && Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this);
            }
            StartCoroutine(ProceedToAbyssBattle());
        }

        /// <summary>
        /// Switches from the idle battle to the abyss battle. _resStartBattle must already be
        /// stored by OnResStartBattle, because the resource IDs are read from it.
        /// </summary>
        private IEnumerator ProceedToAbyssBattle()
        {
            // Waits 0.1 s of unscaled time, so the delay holds even when Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(0.1f);
            var partyName = PartyTypeForUI.ToString();
            // Flags the Abyss party for a UI stat update and recomputes its stats as the user team
            // before the battle UI opens.
            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(partyName, true);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(partyName, GameEnums.TeamType.User);

            UIOpener.OpenMenuUI("ui_abyss", "AbyssBattle");
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((x, eventData) => x.ShowBattleView("AbyssBattle"));

            // Frees the idle battle's pooled objects before the abyss battle's resources are
            // prepared.
            GameInst.GOPC.ClearAllPools("IdleBattle");

            var btlRes = BattleResourceIDHelper.Create("AbyssBattle", _resStartBattle);
            GameInst.BattleResourceManager.PrepareBattleResources(
                btlRes.GetUnitIDs(),
                btlRes.GetBGIDs(),
                () =>
                {
                    // Runs only after all unit and background resources are prepared; it raises
                    // the battle-status event and then closes the lobby.
                    Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent("AbyssBattle", true);

                    Close();
                });
        }

        private void OnResStartBattle(L3FuncRes l3FuncRes)
        {
            FF.Res.InfiDgnStartBattle btlRes = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.InfiDgnStartBattle>(l3FuncRes);
            // Stored even when the response is not OK; only an OK response starts the battle.
            _resStartBattle = btlRes;
            // 배틀 시작
            if (btlRes.IsOK)
            {
                Contexts.World.ApplyChanges(btlRes);
                // Seeds the AbyssBattle random stream with the server's seed before BattleStart.
                Contexts.Meta.RandomService.SetSeed("AbyssBattle", btlRes.seed);

                BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION_ABYSS);

                Contexts.BattleManager("AbyssBattle").BattleStart("AbyssBattle", btlRes, null, this);
            }
        }
    }
}
