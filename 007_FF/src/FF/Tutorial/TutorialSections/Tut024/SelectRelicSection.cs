/*
 * Points at the first relic icon in the set-relic popup's cold relic grid and advances the
 * tutorial when that icon is clicked. A missing popup leaves the section waiting, while a grid
 * with no icon aborts the tutorial.
 */
using System;
using System.Linq;
using FF.Tutorial.TutorialSectionComponent;
using UI;
using UI.Icons;
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut024
{
    public class SelectRelicSection : TutorialSection
    {
        public IconPointer IconPointer;

        public override void Proceed()
        {
            var setRelicPopup =
                GetComponent<SetRelicPopup>("BattleSceneUI/MenuWinBase/ConcertPopup");

            if (setRelicPopup == null)
            {
                return;
            }

            // Empty slots have a null Icon and are skipped, so the first filled slot in grid
            // enumeration order is chosen.
            var picksIcon =
                setRelicPopup.ColdRelicIconGrid
                    .GetIconSlots()
                    .Where((item) => item.Value.Icon != null)
                    .Select((item) => item.Value.Icon)
                    .FirstOrDefault();

            if (picksIcon == null)
            {
                TriggerAbortedEvent("there is no relic.");
                return;
            }

            IconPointer.Target = picksIcon.gameObject;
            IconPointer.Activate();
            IconPointer.TargetClickedEvent += (sender, args) =>
            {
                IconPointer.Deactivate();
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            };
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
