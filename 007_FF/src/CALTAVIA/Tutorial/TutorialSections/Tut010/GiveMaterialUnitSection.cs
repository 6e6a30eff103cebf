/*
 * Explains ascension materials on two pages and grants the ascension one-time reward. Pressing
 * next switches to page 1 and requests the reward. Once the popup listing the granted values
 * closes, both pages are hidden and the section advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;
using FF.Tutorial.TutorialSections;
using FF;

namespace CALTAVIA.Tutorial.TutorialSections.Tut010
{
    public class GiveMaterialUnitSection : TutorialSection
    {
        public List<GameObject> Subsections;

        public override void Proceed()
        {
            ActivateSubsection(0);
        }

        public void OnClickNextButton()
        {
            var oneTimeRewardID = "TUTO_ABOUT_ASCENSION";
            ActivateSubsection(1);
            // If the request fails nothing else happens: page 1 stays visible and the section
            // waits for another next press.
            ReceiveOneTimeReward(oneTimeRewardID, res => {
                if(!res.IsOK)
                {
                    return;
                }
                UIOpener.OpenCommonValuPopupUI(res.addValuResults, go => {
                    go.GetComponent<CommonValuPopup>().CloseEvent += (sender, args) =>
                    {
                        Subsections.ForEach(item => item.SetActive(false));
                        TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                    };
                });
            });
        }

        /// <summary>
        /// Shows only the page at the given index, using the first two entries of Subsections.
        /// </summary>
        private void ActivateSubsection(int index)
        {
            Subsections[0].SetActive(index == 0);
            Subsections[1].SetActive(index == 1);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
