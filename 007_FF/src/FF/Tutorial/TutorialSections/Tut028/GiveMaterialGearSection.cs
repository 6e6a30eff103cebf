/*
 * Gives the tutorial's material gear as a one-time reward. Proceed shows the first subsection, and
 * the next button swaps to the second while the claim runs. A successful claim shows the received
 * values in a popup, and closing that popup advances the tutorial. Subsections needs at least two
 * entries.
 */
using FF;
using FENVOLIA.Backend;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut028 {
    public class GiveMaterialGearSection : TutorialSection {
        public List<GameObject> Subsections;

        public void OnClickNextButton()
        {
            Subsections[0].SetActive(false);
            Subsections[1].SetActive(true);

            var labelID = "TUTO_GIVE_GEAR";
            ReceiveOneTimeReward(labelID, res => {
                // Both panels are hidden as soon as the claim answers, whether it succeeded or
                // failed.
                Subsections[0].SetActive(false);
                Subsections[1].SetActive(false);

                // A failed reward shows the intro panel again, so its button can retry the claim.
                if (!res.IsOK)
                {
                    Subsections[0].SetActive(true);
                    return;
                }

                UIOpener.OpenCommonValuPopupUI(res.addValuResults, go => {
                    var camponent = go.GetComponent<CommonValuPopup>();
                    camponent.CloseEvent += (sender, args) => {
                        TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                    };
                });
            });
        }

        public override void Proceed()
        {
            Subsections[0].SetActive(true);
            Subsections[1].SetActive(false);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            // Takes the last configured next section, or null when none exist.
            return NextTutorialSections.LastOrDefault();
        }
    }
}
