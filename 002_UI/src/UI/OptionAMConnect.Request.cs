using FENVOLIA.Backend;
using FF;

namespace UI
{
    /// <summary>
    /// Links the signed-in external account (connType "GG", "AP", "FB") with "account/connect".
    /// On success the link is stored on the start context and the buttons are redrawn.
    /// </summary>
    public partial class OptionAMConnect
    {
        private void Connect(string connType, string connToken)
        {
            FF.UIOpener.OpenLoadingUI("account/connect");
            var param = new FF.Param.AccountConnect()
            {
                connType = connType,
                connToken = connToken,
            };
            Contexts.Start.Server.CallSeqNoAPI("account/connect", param, (L3FuncRes l3FuncRes) =>
            {
                FF.UIOpener.CloseLoadingUI("account/connect");
                if (l3FuncRes.IsOK())
                {
                    var res = FuncHelper.FuncResFromL3Res<FF.Res.AccountConnect>(l3FuncRes);
                    Contexts.World.ApplyChanges(res);
                    Contexts.Start.GetAccountConnect(connType).ReplaceStartAccConnect(connType, res.connID);
                    InitButton();
                }
            });
        }
    }
}
