/*
 * Opens the newbie event window for a shop CRM entry that has started, still has time left before
 * its expiry and has not been purchased.
 */
using System;
using System.Numerics;

namespace FF.Commands
{
    public class TryOpenNewbieEventWindowCommand : Command
    {
        public TryOpenNewbieEventWindowCommand(string shopCrmID)
        {
            _shopCrmID = shopCrmID;
        }

        public override void Execute()
        {
            if (!Contexts.World.IsUnlocked("noticeboard_open")) return;

            if (!Contexts.World.IsShopCRMStarted(_shopCrmID)) return;

            var endTime = Contexts.World.GetShopCRMExpireTime(_shopCrmID);
            var nowTime = Contexts.Start.startGameTime.Value;
            // Clamped at zero, so only an expiry later than the game time passes: end 500 with now
            // 400 leaves 100 and continues, while now 520 gives 0 and returns.
            var remainTime = Math.Max(0d, endTime - nowTime);
            if (remainTime == 0d) return;

            if (Contexts.World.IsShopCRMPurchased(_shopCrmID)) return;

            UIOpener.OpenNewbieEventWindow();
        }

        private string _shopCrmID;
    }
}
