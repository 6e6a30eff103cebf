/*
 * Advances immediately, choosing the second next section when a Hall window is already visible in
 * the battle scene UI and the first otherwise.
 */
using System;
using UI;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut011
{
    public class StartSection : TutorialSection
    {
        private TutorialSection nextSection;
        public override void Proceed()
        {
            nextSection = _toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<Hall>() ? NextTutorialSections[1] : NextTutorialSections[0];
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection() => nextSection;
    }
}
