/*
 * Last world-map step. Once the fifth is recorded done and the incident dungeon lobby is visible,
 * it shows a text box with a finish button and waits for a touch. Recording it done makes
 * WorldMapGuide count as finished.
 */
using UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_06 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if( Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_05" ) == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsWindowOfTypeVisible<IncidentDungeonLobby>() == false )
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            this.ShowGuideTextBox( "TTEXT_09_06", 0.30f, false, true );
            this.StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            this.HideGuideTextBox();
        }
    }
}
