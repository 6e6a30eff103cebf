using FENVOLIA.Backend;
using FF;

namespace UI
{
    /// <summary>
    /// Loads the game account linked to the signed-in external account with
    /// "account/connAccess". On success that account's keys replace the saved ones and the game
    /// goes back to the title, which logs in with them.
    /// </summary>
    public partial class OptionAMLoad
    {
        private void Load(string connType, string connToken)
        {
            FF.UIOpener.OpenLoadingUI("account/connAccess");
            var param = new FF.Param.AccountConnAccess()
            {
                connType = connType,
                connToken = connToken,
            };
            Contexts.Start.Server.CallSeqNoAPI("account/connAccess", param, (L3FuncRes l3FuncRes) =>
            {
                FF.UIOpener.CloseLoadingUI("account/connAccess");
                if (l3FuncRes.IsOK())
                {
                    var res = FuncHelper.FuncResFromL3Res<FF.Res.AccountConnAccess>(l3FuncRes);
                    Contexts.Start.startAccInfoService.accInfoLoad.SetAccInfoAndSave(res.account);
                    Contexts.Start.BackToTitle();
                }
            });
        }
    }
}
