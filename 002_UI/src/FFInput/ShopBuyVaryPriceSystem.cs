/*
 * Sends one vary-price shop request per collected input. It applies the result to the world only
 * when it is OK, and posts it as a proxy server response when it is OK or fails with one specific
 * error code.
 */
using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;
using EnumServerCmd = FF.Message.EnumServerCmd;
namespace FFInput {
    public class ShopBuyVaryPriceSystem : ReactiveSystem<InputEntity> {

        public ShopBuyVaryPriceSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputShopBuyVaryPrice);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputShopBuyVaryPrice;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {

                // Nothing is read from the input entity; its presence alone triggers the request.
                CrtMall2.Instance.ShopBuyVaryPrice((resp) => {
                    FF.FuncResBase funcRes = resp.FuncResFromL3Res<FF.FuncResBase>();
                    if (funcRes.IsOK) {
                        Contexts.World.ApplyChanges(funcRes);
                    }
                    // That error code still reaches a response entity so its handler sees it,
                    // while the world is left unchanged.
                    if (funcRes.IsOK || funcRes.fec == "SHOPVP_CONTOPEN_INVALID") {
                        Contexts.World.CreateEntity().AddWorldProxyServerResp(EnumServerCmd.M0214_SHOPVP, funcRes);
                    }
                });
            }
        }
    }
}
