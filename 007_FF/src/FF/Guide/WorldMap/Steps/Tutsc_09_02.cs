/*
 * Second world-map step. It is ready once the first step is recorded done, no covering UI is open
 * and the world map tab's canvas is enabled. It shows a text box with a next button and waits for
 * a touch; the touch makes the step not ready, so it is hidden and recorded done.
 */
using UI;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_02 : GuideStep
    {
        private Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if( Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_01" ) == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen() )
            {
                return false;
            }

            if( this._worldMapTabCanvas == null )
            {
                var trWorldMapTabCanvas = this.UIRoot.transform.Find( this.GetWorldMapTabPath() );
                if( trWorldMapTabCanvas == null )
                {
                    return false;
                }

                this._worldMapTabCanvas = trWorldMapTabCanvas.GetComponent<Canvas>();
            }

            if( this._worldMapTabCanvas.enabled == false )
            {
                return false;
            }

            return true;
        }

        protected string GetWorldMapTabPath()
        {
            return "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap";
        }

        protected override void ShowGuide()
        {
            this.ShowGuideTextBox( "TTEXT_09_02", 0.30f, true, false );
            // This is needed alongside the next button, because a click only ends the step while a
            // touch is pending.
            this.StartWaitingTouch();
        }

        protected override void HideGuide()
        {
            this.HideGuideTextBox();
        }
    }
}
