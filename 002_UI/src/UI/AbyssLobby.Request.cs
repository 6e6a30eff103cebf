using FF;
using Utilities;

namespace UI
{
    /// <summary>
    /// Enters the abyss floor: the party power is checked against the floor's enemy power limit
    /// as the zone popup does, then "infidgn/startBattle" is sent for the abyss and floor.
    /// OnResStartBattle starts the battle with this lobby as the idle-teardown listener.
    /// </summary>
    public partial class AbyssLobby
    {
        public void OnClickEnterButton(out bool isBattleEnterable)
        {
            long partyPower = Contexts.WorldUnitHelperService.GetPartyPower(GetPartyE());
            if (partyPower < _stageEnemyPowerLimit
                && (!Build.IsTestBuild || !Contexts.World.isWorldTestPowerLimitOff))
            {
                UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("TOASTMSG_POWER_TOO_LOW",
                    FFInteger.FormattedStr(_stageEnemyPowerLimit, FFInteger.FormatType.Comma)));
                isBattleEnterable = false;
                return;
            }

            isBattleEnterable = true;
            var param = new FF.Param.InfiDgnStartBattle() { abyssNo = _abyssNumber, level = _abyssFloorNumber };
            Contexts.Start.Server.CallSeqNoAPI("infidgn/startBattle", param, OnResStartBattle);
        }
    }
}
