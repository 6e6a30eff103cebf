/*
 * Guide player for a single reset-incident step. It becomes ready once "incident_reset" is
 * unlocked and finishes when Tutsc_48_01 is recorded done.
 */
using System;
using FF.Guide.ResetIncident.Steps;

namespace FF.Guide.ResetIncident
{
    public class ResetIncidentGuide : GuidePlayer
    {
        static readonly Type[] StepTypes =
        {
            typeof(Tutsc_48_01),
        };
        
        internal override Type[] GetStepTypes()
        {
            return StepTypes;
        }
        
        protected override bool IsPlayerReady()
        {
            if (!Contexts.World.IsUnlocked("incident_reset"))
            {
                return false;
            }

            return true;
        }

        protected override bool IsPlayerFinished()
        {
            return Contexts.World.IsTutoGuideStepDone(nameof(ResetIncidentGuide), nameof(Tutsc_48_01));
        }
    }
}
