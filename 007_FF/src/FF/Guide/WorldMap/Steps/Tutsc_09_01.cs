/*
 * First world-map guide step. It is ready while no covering UI is open and the world map tab's
 * canvas exists but is disabled; it then points at the expedition toggle in the bottom menu and
 * shows its text. Once the canvas becomes enabled, or a covering UI opens, the step stops being
 * ready and GuideStep hides it and records it done.
 */
using UI;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_01 : GuideStep
    {
        private Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if( this.ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen() )
            {
                return false;
            }

            // The canvas is looked up once and cached; until the path resolves, the step stays not
            // ready.
            if( this._worldMapTabCanvas == null )
            {
                var trWorldMapTabCanvas = this.UIRoot.transform.Find( this.GetWorldMapTabPath() );
                if( trWorldMapTabCanvas == null )
                {
                    return false;
                }

                this._worldMapTabCanvas = trWorldMapTabCanvas.GetComponent<Canvas>();
            }

            if( this._worldMapTabCanvas.enabled )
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
            var bottomMenu = "MainBase/SafeAreaPanel2/BottomMenu_02";
            var tr = this.UIRoot.transform.Find( bottomMenu + "/Expedition/Btn/TogglePanel/Toggle" );
            this.ShowPointer( tr.gameObject, new Vector3( 0, 0, 135 ) );
            this.ShowGuideTextBox( "TTEXT_09_01", 0.38f, false, false );
        }

        protected override void HideGuide()
        {
            this.HidePointer();
            this.HideGuideTextBox();
        }
    }
}
