using FENVOLIA.Backend;
using FF.Types.Valu;

namespace UI.GearDetailInfoPopup.Enchant
{
    /// <summary>
    /// Builders of the blacksmith's server requests.
    /// </summary>
    public static class API
    {
        public static class Make
        {
            /// <summary>
            /// Enchants the gear entity with the monster-card item of mcItem. The currency it costs
            /// is kept with the request for the caller's check; the server charges it.
            /// </summary>
            public static ApiRequest_enchantGear EnchantGear(int gearEntityID, ValuObj consumeCrn, ValuObj mcItem)
            {
                return new ApiRequest_enchantGear(gearEntityID, consumeCrn, mcItem);
            }
        }
    }

    /// <summary>
    /// A "gear/enchantGear" request, sent by OnComplete with the callback for its result.
    /// </summary>
    public class ApiRequest_enchantGear
    {
        public readonly int GearEntityID;
        public readonly ValuObj ConsumeCrn;
        public readonly ValuObj McItem;

        public ApiRequest_enchantGear(int gearEntityID, ValuObj consumeCrn, ValuObj mcItem)
        {
            GearEntityID = gearEntityID;
            ConsumeCrn = consumeCrn;
            McItem = mcItem;
        }

        public void OnComplete(L2CBFunc cb)
        {
            var gearE = Contexts.World.GetEntityWithId(GearEntityID);
            var param = new FF.Param.GearEnchantGear()
            {
                gearGuid = gearE.worldGearGuid.Value,
                itemID = McItem.ITM.itemID,
            };
            Contexts.Start.Server.CallSeqNoAPI("gear/enchantGear", param, cb);
        }
    }
}
