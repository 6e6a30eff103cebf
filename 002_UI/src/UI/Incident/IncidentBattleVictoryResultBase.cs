using FF;

namespace UI.Incident
{
    /// <summary>
    /// Victory result of an incident dungeon. Subclasses set the battle name, the party and the
    /// prefix of the incident's open instance IDs in Awake; "next" is offered only while that
    /// incident still has plays left today.
    /// </summary>
    public class IncidentBattleVictoryResultBase : BattleVictoryResultBase
    {
        protected string _partyID;
        protected string _incidentDungeonIDPrefixConst;

        protected override void Start()
        {
            base.Start();
            nextButton?.SetActive(HasPlayLeft());
        }

        private bool HasPlayLeft()
        {
            double openedTime = Contexts.Start.startGameTime.Value;
            var coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, FF.GameOpera.JsonObject.ContOpenFeat.RoomIncident,
                _incidentDungeonIDPrefixConst, openedTime);
            if (coInst == null)
            {
                return false;
            }
            WorldEntity coHasStarted = Contexts.World.GetCOInstEntity(coInst.openID);
            var maxPlay = Contexts.World.GetRoomIncidentMaxPlayCount(coInst.oContOpen, coInst.openID);
            return coHasStarted == null || maxPlay > coHasStarted.worldContOpenPlayCount.Value;
        }

        public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
        {
            OnHomeButtonClicked();
        }
    }
}
