/*
 * Sets the slime incident's battle name, party ID and dungeon-ID prefix after the shared victory
 * result's Awake.
 */
namespace UI.Incident
{
    public class IncidentSlimeBattleVictoryResult : IncidentBattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();
            _battleName = "IncidentCrystalBattle";
            _partyID = "IncidentSlime";
            _incidentDungeonIDPrefixConst = "inci_slime_crystal";
        }
    }
}
