using FF;

namespace UI.Village.TrainStation
{
    public partial class ExpressTrainTab
    {
        /// <summary>
        /// Sends the freight-train draw; OnGachaResponse applies the reply.
        /// </summary>
        private void RequestGacha(FF.Param.ShopGachaV4 param)
        {
            UIOpener.OpenLoadingUI("gacha/gachaV4");
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopGachaV4>("gacha/gachaV4", param, OnGachaResponse,
                strJsError => { UIOpener.CloseLoadingUI("gacha/gachaV4"); });
        }
    }
}
