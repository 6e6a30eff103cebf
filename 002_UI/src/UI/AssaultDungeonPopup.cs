namespace UI
{
    /// <summary>
    /// Popup shown when an assault gate on the world map is touched. Entering opens the assault
    /// lobby for the same instance.
    /// </summary>
    public class AssaultDungeonPopup : T2MenuUI
    {
        private string _instID;

        public void Init(string instID)
        {
            _instID = instID;
        }

        public string GetInstID()
        {
            return _instID;
        }

        public void OnClickEnterButton()
        {
            var instID = _instID;
            Close();
            FF.UIOpener.OpenMenuUI("ui_assault", "AssaultDungeonLobby", (go) =>
            {
                go.GetComponent<AssaultDungeonLobby>().Init(instID);
            });
        }
    }
}
