using FF;

namespace UI
{
    /// <summary>
    /// Asks the server to credit the pending region points; OnUpdateRegionPoints applies the
    /// answer and closes the loading UI opened here.
    /// </summary>
    public partial class ReceiveRegionPointPopup
    {
        private void ReceiveRegionPoint()
        {
            FF.UIOpener.OpenLoadingUI("embassy/updateRegionPoints");
            Contexts.Start.Server.CallSeqNoAPI("embassy/updateRegionPoints", new FF.Param.EmbassyUpdateRegionPoints(), OnUpdateRegionPoints);
        }
    }
}
