using FF;
using GameData.JsonObject;

namespace UI.Village.TrainStation
{
    public partial class ExpressGacha
    {
        /// <summary>
        /// Draws again with the same menu and run; the cost number is read at sending time.
        /// OnRetryGachaResponse replays the animation with the new results.
        /// </summary>
        private void RetryExpressGacha(GachaMenu gdGachaMenu, GachaRun gdGachaRun)
        {
            var param = new FF.Param.ShopGachaV4
            {
                menuID = gdGachaMenu.id,
                pickCount = gdGachaRun.pickCount,
                costNo = Contexts.World.GetCurrentCostNoForGacha(gdGachaRun)
            };

            UIOpener.OpenLoadingUI("gacha/gachaV4");
            Contexts.Start.Server.CallSeqNoAPI<FF.Param.ShopGachaV4>("gacha/gachaV4", param, OnRetryGachaResponse,
                strJsError => { UIOpener.CloseLoadingUI("gacha/gachaV4"); });
        }
    }
}
