/*
 * Sends a currency-mall purchase request for each buy input. When the server reply is OK, it
 * applies the returned changes to the world and posts the reply as a proxy server response entity
 * for the purchase command.
 */
using System.Collections.Generic;
using Entitas;
using FENVOLIA.Backend;
using EnumServerCmd = FF.Message.EnumServerCmd;

namespace FFInput {
    public class ShopBuyPrdCrnSystem : ReactiveSystem<InputEntity> {
        public ShopBuyPrdCrnSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputShopBuyPrdCrn);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.hasFFInputShopBuyPrdCrn;
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                // These are copied into locals inside the loop, so each asynchronous callback
                // keeps the values of its own input.
                string cmTypeID = e.fFInputShopBuyPrdCrn.CmTypeID;
                bool sendToMail = e.fFInputShopBuyPrdCrn.SendToMail;
                CrtMall2.Instance.BuyProductFromCurrencyMall(cmTypeID, (resp) => {
                    FF.Res.ShopBuyPrdV2 funcRes = resp.FuncResFromL3Res<FF.Res.ShopBuyPrdV2>();
                    // A failed reply posts nothing and changes nothing in the world.
                    if (funcRes.IsOK) {
                        Contexts.World.ApplyChanges(funcRes);
                        // These are stamped onto the result after the world changes are applied,
                        // so the posted response carries the product id and mail choice along with
                        // the server data.
                        funcRes.cmTypeID = cmTypeID;
                        funcRes.sendToMail = sendToMail;
                        Contexts.World.CreateEntity().AddWorldProxyServerResp(EnumServerCmd.M0211_SHOPBUYPRD_V2, funcRes);
                    }
                });
            }
        }
    }
}
