/*
 * Two-step inventory tutorial. It is ready once both "sidemenu_open" and "inventory_open" are
 * unlocked, and finished when Tutsc_08_02 is recorded done under "InventoryGuide".
 */
using System;
using FF.Guide.Inventory;
using FF.Guide.Inventory.Steps;

namespace FF.Guide.Inventory {

    public class InventoryGuide : GuidePlayer {

        static readonly Type[] StepTypes =  {
            typeof(Tutsc_08_01),
            typeof(Tutsc_08_02),
        };

        internal override Type[] GetStepTypes() {
            return StepTypes;
        }

        protected override bool IsPlayerReady() => Contexts.World.IsUnlocked("sidemenu_open") && Contexts.World.IsUnlocked("inventory_open");

        protected override bool IsPlayerFinished() => Contexts.World.IsTutoGuideStepDone("InventoryGuide", "Tutsc_08_02");
    }
}
