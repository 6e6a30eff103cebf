/*
 * Sets the defense incident's battle name, party ID and dungeon-ID prefix after the shared victory
 * result's Awake.
 */
namespace UI.Incident
{
    using UI;
    public class IncidentDefenseBattleVictoryResult : IncidentBattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();
            _battleName = "IncidentEssenceBattle";
            _partyID = "IncidentDef";
            _incidentDungeonIDPrefixConst = "inci_def_essence";
        }
    }
}
