using FF;

namespace UI
{
    /// <summary>
    /// Opens (or refreshes) the week's nightmare; OnResponseOpen applies the answer.
    /// </summary>
    public partial class NightmareDungeonPopup
    {
        void RequestOpen(FF.Param.TDNightmareOpen param)
        {
            Contexts.Start.Server.CallSeqNoAPI("tdNightmare/open", param, OnResponseOpen);
        }
    }
}
