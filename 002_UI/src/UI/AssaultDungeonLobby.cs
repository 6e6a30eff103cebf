namespace UI
{
    /// <summary>
    /// Lobby of an assault dungeon instance, showing the assault party.
    /// </summary>
    public class AssaultDungeonLobby : T1MenuUI
    {
        private const GameEnums.PartyType PartyTypeForUI = GameEnums.PartyType.Assault;

        public PartyMemberBoard PartyMemberBoard;

        private string _instID;

        public void Init(string instID)
        {
            _instID = instID;
            // The assault party is seeded from the default party only while it is still in its
            // initial state, so an edited party is kept.
            Contexts.World.CopyPartyFromDefaultIfStateInit(PartyTypeForUI);
            PartyMemberBoard.Init(PartyTypeForUI);
        }

        public string GetInstID()
        {
            return _instID;
        }
    }
}
