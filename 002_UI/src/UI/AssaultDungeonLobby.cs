using System.Collections;
using FENVOLIA.Backend;
using FF;
using FF.GameOpera.JsonObject;
using Sound;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Lobby of an assault dungeon instance, showing the assault party. As the clash lobby does for
    /// its clash, it opens the assault (its selected value) if not yet, enters with
    /// "tdAssaultClash/startAssault", starts the assault battle from the reply with this lobby as the
    /// idle-teardown listener, and once the idle battle is torn down opens the battle screen and
    /// switches the battle on.
    /// </summary>
    public class AssaultDungeonLobby : T1MenuUI, IBtlMgrEventAnyIdleBattleTeardownedListener
    {
        private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Assault;
        private const string BattleName = "AssaultBattle";

        public PartyMemberBoard PartyMemberBoard;

        private string _instID;
        private string _openID;
        private FF.Res.TDACStartAssault _resStartBattle;

        public void Init(string instID)
        {
            _instID = instID;
            // The assault party is seeded from the default party only while it is still in its
            // initial state, so an edited party is kept.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyTypeForUI);
            PartyMemberBoard.Init(PartyTypeForUI);

            var entity = Contexts.Start.GetContOpenEntity(ContOpenFeat.GDTimedDgn, instID);
            _openID = entity.OpenID;
            UIOpener.OpenLoadingUI("CallOpenAssaultIfNotYet");
            Contexts.World.CallOpenAssaultIfNotYet(entity.ContOpen.cmTypeID, _openID, () => UIOpener.CloseLoadingUI("CallOpenAssaultIfNotYet"));
        }

        public string GetInstID()
        {
            return _instID;
        }

        public void OnClickEnterButton()
        {
            if (Contexts.WorldInstService.IsUserPartyEmpty(PartyTypeForUI.ToString()))
            {
                UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("BATTLE_LOBBY_EMPTY_PARTY"));
                return;
            }

            UIOpener.OpenLoadingUI("entryBattle/preloadUnits");
            var param = new FF.Param.TDACStartAssault() { openID = _openID };
            Contexts.Start.Server.CallSeqNoAPI("tdAssaultClash/startAssault", param, OnStartAssaultResp);
        }

        private void OnStartAssaultResp(L3FuncRes l3FuncRes)
        {
            if (l3FuncRes.IsOK())
            {
                var resp = FuncHelper.FuncResFromL3Res<FF.Res.TDACStartAssault>(l3FuncRes);
                Contexts.World.ApplyChanges(resp);
                Contexts.Meta.RandomService.SetSeed(BattleName, resp.seed);
                BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.EXPEDITION_AMBUSH, false, null);
                _resStartBattle = resp;
                Contexts.BattleManager(BattleName).BattleStart(BattleName, resp, null, this);
                return;
            }

            if (l3FuncRes.fec == "CONTOPEN_INVALID")
            {
                UIOpener.OpenMessageBox("CLASH_CO_INVALID", MsgPopup.ButtonFlag.OK, () =>
                {
                    UIOpener.CloseLoadingUI("entryBattle/preloadUnits");
                    Close();
                });
            }
        }

        public void OnBtlMgrEventAnyIdleBattleTeardowned(BattleManagerEntity entity)
        {
            // Unsubscribes on the first teardown so a later idle-battle teardown does not start
            // the battle again.
            if (Contexts.BattleManager("IdleBattle").isBtlMgrListenerUI
                && Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.hasBtlMgrEventAnyIdleBattleTeardownedListener)
            {
                Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.RemoveBtlMgrEventAnyIdleBattleTeardownedListener(this, true);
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

            UIOpener.OpenMenuUI("ui_assault", BattleName);
            GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => handler.ShowBattleView(BattleName, true));
            GameInst.GOPC.ClearAllPools("IdleBattle");

            var helper = BattleResourceIDHelper.Create(BattleName, _resStartBattle);
            GameInst.BattleResourceManager.PrepareBattleResources(helper.GetUnitIDs(), helper.GetBGIDs(), () =>
            {
                Contexts.World.CreateEntity().AddWorldBattleStatusChangedEvent(BattleName, true);
            }, true);
        }
    }
}
