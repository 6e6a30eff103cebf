using FENVOLIA.Backend;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Lobby of the nightmare dungeon: the nightmare party and the stage to play next. Entering
    /// asks the server to start that stage and applies its reply.
    /// </summary>
    public class NightmareDungeonLobby : T1MenuUI
    {
        private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Nightmare;

        public PartyMemberBoard PartyMemberBoard;
        public Text TitleText;

        private int _stage;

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
                }
            });
        }
    }
}
