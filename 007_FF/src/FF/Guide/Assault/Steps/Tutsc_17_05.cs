/*
 * Final assault step, ready after Tutsc_17_04 while AssaultDungeonLobby is still visible. It shows
 * TTEXT_17_05 and waits for a touch. Its done record ends AssaultGuide.
 */
using UI;

namespace FF.Guide.Assault.Steps
{
    public class Tutsc_17_05 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("AssaultGuide", "Tutsc_17_04"))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<AssaultDungeonLobby>())
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_17_05", 0.6f, false, true);
            StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            HideGuideTextBox();
        }
    }
}
