using System.Collections;
using FENVOLIA.Backend;
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Lobby of the nightmare dungeon: the nightmare party and the stage to play next. Entering
    /// asks the server to start that stage; its reply starts the nightmare battle with this lobby
    /// as the idle-teardown listener (as the abyss and clash lobbies do), and once the idle battle
    /// is torn down the battle screen opens and the battle is switched on.
    /// </summary>
    public class NightmareDungeonLobby : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Nightmare;
        private const string BattleName = "NightmareBattle";

        public PartyMemberBoard PartyMemberBoard;
        public Text TitleText;

        private int _stage;
        private FF.Res.TDNightmareStart _resStartBattle;

        public void Init()
        {
            _stage = Contexts.World.GetNightmareNextStage();
            // The nightmare party is seeded from the default party only while it is still in its
            // initial state, so an edited party is kept.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyTypeForUI);
            PartyMemberBoard.Init(PartyTypeForUI);
            TitleText.text = Contexts.Meta.TextService.Get("BATTLE_ZONE_TEXT_NIGHTMARE", _stage);
        }

        public void OnClickEnterButton()
        {
            var coInst = Contexts.World.GetNightmareInstForNow();
            if (coInst == null)
            {
                Close();
                return;
            }

            var param = new FF.Param.TDNightmareStart() { openID = coInst.openID, stage = _stage };
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.TDNightmareStart>("tdNightmare/start", param, (L3FuncRes l3FuncRes) =>
            {
                var res = l3FuncRes.FuncResFromL3Res<FF.Res.TDNightmareStart>();
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);
                    Contexts.Meta.RandomService.SetSeed(BattleName, res.seed);
                    _resStartBattle = res;
                    Contexts.BattleManager(BattleName).BattleStart(BattleName, res, coInst.openID, this);
                }
            });
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // Unsubscribes on the first teardown so a later idle-battle teardown does not start
            // the battle again.
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI
                && Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this);
            }
            StartCoroutine(ProceedToBattle());
        }

        private IEnumerator ProceedToBattle()
        {
            // The idle battle's resources are destroyed with a delay.
            yield return new WaitForSecondsRealtime(0.1f);

            var partyName = PartyTypeForUI.ToString();
            Contexts.World.ReplaceWorldUIStatUpdatePartyInfo(partyName, true);
            Contexts.WorldUnitHelperService.CalcAndReplaceAllUIStatsInParty(partyName, GameEnums.TeamType.User);

            UIOpener.OpenMenuUI("ui_nightmare", BattleName);
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView(BattleName, true));
            GameInst.GOPC.ClearAllPools("IdleBattle");

            var helper = BattleResourceIDHelper.Create(BattleName, _resStartBattle);
            GameInst.BattleResourceManager.PrepareBattleResources(helper.GetUnitIDs(), helper.GetBGIDs(), () =>
            {
                Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(BattleName, true);
                Close();
            }, true);
        }
    }
}
