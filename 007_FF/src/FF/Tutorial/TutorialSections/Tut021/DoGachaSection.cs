/*
 * Reports tutorial TUT_004 as finished on the event bus each time this section raises its proceed
 * event, and picks its successor by index from NextTutorialSections.
 */
using FF;
using FENVOLIA.Backend;
using UI;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut021 {
    public class DoGachaSection : M3TutorialSection {
        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            ProceedNextTutorialSectionEvent += (sender, args) =>
            {
                _eventBus.TriggerTutorialFinishedEvent(sender, new TutorialEventFinishedArgs {
                    TutorialID = "TUT_004"
                });
            };
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            int index = 0;
            if (global::Contexts.World.GetUserConfigBoolValue("ucfg#b#no_gacha_recruit_confirm_popup"))
            {
                index = 1;
            }

            index = 1;

            // Throws if fewer than two next sections are configured.
            return NextTutorialSections[index];
        }
    }
}
