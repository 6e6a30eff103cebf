using FF;
using GameEnums;

namespace UI
{
    /// <summary>
    /// Enters the clash: "tdAssaultClash/startClash" for the lobby's open id, under the
    /// "entryBattle/preloadUnits" loading UI that the pool controller closes once the battle's
    /// units are loaded (OnStartClashResp closes it itself when the content is no longer open).
    /// </summary>
    public partial class ClashDungeonLobby
    {
        public void OnClickEnterButton()
        {
            if (Contexts.WorldInstService.IsUserPartyEmpty(PartyType.Clash.ToString()))
            {
                UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("BATTLE_LOBBY_EMPTY_PARTY"));
                return;
            }

            UIOpener.OpenLoadingUI("entryBattle/preloadUnits");
            var param = new FF.Param.TDACStartClash() { openID = _openID };
            Contexts.Start.Server.CallSeqNoAPI("tdAssaultClash/startClash", param, OnStartClashResp);
        }
    }
}
