/*
 * Sets the DPS incident's battle name, party ID and dungeon-ID prefix after the shared victory
 * result's Awake.
 */
namespace UI.Incident
{
    public class IncidentDpsBattleVictoryResult : IncidentBattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();
            _battleName = "IncidentGoldBattle";
            _partyID = "IncidentDps";
            _incidentDungeonIDPrefixConst = "inci_dps_gold";
        }
    }
}
