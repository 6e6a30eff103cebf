/*
 * Runs a two-page explanation of the station that hands out a one-time reward on the way. A next
 * press on page 0 skips straight to the next section if the reward was already taken, or else
 * shows page 1. A press on page 1 hides both pages and requests the reward, and the section
 * advances only after the reward popup is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;
using FF.Tutorial.TutorialSections;
using FF;

namespace CALTAVIA.Tutorial.TutorialSections.Tut004
{
    public class AboutStationSection : TutorialSection
    {
        /// <summary>
        /// Pages of this section; indices 0 and 1 are read directly, so at least two entries are
        /// needed.
        /// </summary>
        public List<GameObject> Subsections;

        public override void Proceed()
        {
            ActivateSubsection(0);
        }

        public void OnClickNextButton()
        {
            var oneTimeRewardID = "TUTO_ABOUT_GACHA";

            if(IsSubsectionActive(0))
            {
                if(Contexts.World.IsOneTimeRewardTaken(oneTimeRewardID))
                {
                    TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                }
                else
                {
                    ActivateSubsection(1);
                }
            }
            else if(IsSubsectionActive(1))
            {
                // With every page hidden, neither branch above matches, so further presses do
                // nothing until the reward request answers.
                Subsections.ForEach(item => item.SetActive(false));
                ReceiveOneTimeReward(oneTimeRewardID, res => {
                    // On failure the reward page is shown again so the request can be retried.
                    if(!res.IsOK)
                    {
                        ActivateSubsection(1);
                        return;
                    }
                    UIOpener.OpenCommonValuPopupUI(res.addValuResults, go => go.GetComponent<CommonValuPopup>().CloseEvent += (sender, args) => {
                        TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                    });
                });
            }
        }

        private bool IsSubsectionActive(int index)
        {
            return Subsections[index].activeSelf;
        }

        private void ActivateSubsection(int index)
        {
            // Shows exactly one of the first two pages; any index other than 0 or 1 hides both.
            Subsections[0].SetActive(index == 0);
            Subsections[1].SetActive(index == 1);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
