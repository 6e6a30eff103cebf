/*
 * Fourth assault step, ready after Tutsc_17_03 while AssaultDungeonLobby is visible. It shows
 * TTEXT_17_04, waits for a touch and highlights the lobby's crew BuffNuff element.
 */
using UI;
using UnityEngine;

namespace FF.Guide.Assault.Steps
{
    public class Tutsc_17_04 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("AssaultGuide", "Tutsc_17_03"))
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
            ShowGuideTextBox("TTEXT_17_04", 0.6f, true, false);
            StartWaitingTouch();
            
            Transform buffnuff = UIRoot.transform.Find(
                "MenuWinBase/AssaultDungeonLobby/Main/StageInfo/Crew/BuffNuff");
            ShowHighlight(buffnuff.gameObject);
        }

        /// <summary>
        /// Both the text box and the highlight set up in ShowGuide are removed here.
        /// </summary>
        protected override void HideGuide()
        {
            HideGuideTextBox();
            HideHighlight();
        }
    }
}
