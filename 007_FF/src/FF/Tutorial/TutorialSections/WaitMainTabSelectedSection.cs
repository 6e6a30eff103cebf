/*
 * Polls the main tab bar once per frame until the War tab is selected, then proceeds to the first
 * next section. If War is already selected, it proceeds within the first coroutine step.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using ui;

namespace FF.Tutorial.TutorialSections
{
    public class WaitMainTabSelectedSection : TutorialSection
    {
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        public IEnumerator ProceedAsync()
        {
            var ui = _toolkit.GetBattleSceneUI().GetMainTabToggleBar();
            while (ui.SelectedToggleIndex != MainTabIndex.War)
            {
                yield return null;
            }
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
