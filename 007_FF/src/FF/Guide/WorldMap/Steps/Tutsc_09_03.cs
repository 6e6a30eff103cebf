/*
 * Third world-map step, ready under the same conditions as the second once that step is recorded
 * done. ShowGuide points at the incident dungeon button on the world map and shows its text high
 * on the screen, at 0.80 of the height. It then calls ClickDungeonButton with
 * EExpectaionType.DUNGEON on the world map's menu bar.
 */
using UI;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_03 : GuideStep
    {
        private Canvas _worldMapTabCanvas;

        internal override bool IsStepReady()
        {
            if( Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_02" ) == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsAnyBaseCoveringUIOpen() )
            {
                return false;
            }

            // The canvas is cached after the first successful lookup.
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
            const string parentPath = "MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/Scroll View/Viewport/Content/Map/Dungeons/";
            var tr = this.UIRoot.transform.Find( parentPath + "BaseButton_Dungeon_Incedent" );
            this.ShowPointer( tr.gameObject, new Vector3( 0, 0, 45 ) );
            this.ShowGuideTextBox( "TTEXT_09_03", 0.80f, false, false );

            var worldmap = UIRoot.transform.Find("MainBase/SafeAreaPanel1/Contents/Tabs/NewWorldMap/").GetComponent<UI.WorldMap.NewWorldMap>();
            // This runs on each show, after the pointer and text box are placed. The step has no
            // touch wait, so it ends when its readiness conditions fail, such as a covering UI
            // opening or the world map canvas being disabled.
            worldmap.ExpectationMenuBar.ClickDungeonButton(EExpectaionType.DUNGEON,false);
        }

        protected override void HideGuide()
        {
            this.HidePointer();
            this.HideGuideTextBox();
        }
    }
}
