/*
 * One-step guide. While an IncidentDungeonLobby exists under the guide target UI root and its
 * RefillButton is active itself, it shows TTEXT_48_01, waits for a touch and highlights the refill
 * button. Hiding clears both.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.ResetIncident.Steps
{
    public class Tutsc_48_01 : GuideStep
    {
        protected override void HideGuide()
        {
            HideGuideTextBox();
            HideHighlight();
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_48_01", waitTouchEnd: true, loopCount: 0.5f);
            StartWaitingTouch();

            // The lobby is searched again rather than cached. IsStepReady has already confirmed it
            // exists and that its refill button is active.
            var incident = ViewCtx.GetGuideTargetUIRoot().GetComponentInChildren<IncidentDungeonLobby>();
            ShowHighlight(incident.RefillButton.gameObject);
        }

        internal override bool IsStepReady()
        {
            var incident = ViewCtx.GetGuideTargetUIRoot().GetComponentInChildren<IncidentDungeonLobby>();
            
            if (incident == null)
            {
                return false;
            }
            
            if (!incident.RefillButton.gameObject.activeSelf)
            {
                return false;
            }

            return true;
        }
    }
}
