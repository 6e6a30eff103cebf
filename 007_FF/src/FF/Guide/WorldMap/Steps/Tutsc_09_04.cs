/*
 * Fourth world-map step. Once the third is recorded done and the incident dungeon menu is visible,
 * it shows a text box with a next button and waits for a touch that ends the step.
 */
using UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_04 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if( Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_03" ) == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsWindowOfTypeVisible<IncidentDungeonMenu>() == false )
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            this.ShowGuideTextBox( "TTEXT_09_04", 0.38f, true, false );
            this.StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            this.HideGuideTextBox();
        }
    }
}
