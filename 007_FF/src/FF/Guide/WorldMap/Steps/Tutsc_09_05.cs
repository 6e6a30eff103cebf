/*
 * Fifth world-map step. It is ready while the incident dungeon menu is visible and its lobby is
 * not, after the fourth step is recorded done. It points at the DarkableButton in the menu's list
 * and shows its text; opening the lobby or closing the menu makes it not ready, so it is hidden
 * and recorded done.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.WorldMap.Steps
{
    public class Tutsc_09_05 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if( Contexts.World.IsTutoGuideStepDone( "WorldMapGuide", "Tutsc_09_04" ) == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsWindowOfTypeVisible<IncidentDungeonMenu>() == false )
            {
                return false;
            }

            if( this.ViewCtx.GetBattleUI().IsWindowOfTypeVisible<IncidentDungeonLobby>() == true )
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            var parentPath = "MenuWinBase/Dungeon/Main/List/";
            var tr = this.UIRoot.transform.Find( parentPath + "DarkableButton" );
            this.ShowPointer( tr.gameObject, new Vector3( 0, 0, 45 ) );
            this.ShowGuideTextBox( "TTEXT_09_05", 0.30f, false, false );
        }

        protected override void HideGuide()
        {
            this.HidePointer();
            this.HideGuideTextBox();
        }
    }
}
