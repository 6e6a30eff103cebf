/*
 * A two-step reward hand-out. If the reward was already taken, the section proceeds at once with
 * both subsections hidden. Otherwise subsection A is shown. OnClickNextButton then switches to B,
 * requests the reward, and proceeds only after the player closes the reward popup. A failed
 * request aborts with the reward ID.
 */
using FF.Res;
using FENVOLIA.Backend;
using System.Linq;
using UnityEngine;
using UI;

namespace FF.Tutorial.TutorialSections
{
    public class M1GiveOneTimeRewardSection : TutorialSection
    {
        public string OneTimeRewardID = "TUTO_GIVE_ENCHANT_MATERIAL";
        public GameObject SubsectionA;
        public GameObject SubsectionB;
        public override void Proceed()
        {
            // Both are hidden first, so the already-taken path leaves neither subsection visible.
            SubsectionA.SetActive(false);
            SubsectionB.SetActive(false);

            if (Contexts.World.IsOneTimeRewardTaken(OneTimeRewardID))
            {
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                return;
            }

            SubsectionA.SetActive(true);
            SubsectionB.SetActive(false);
        }

        /// <summary>
        /// Each call sends a new reward request.
        /// </summary>
        public void OnClickNextButton()
        {
            SubsectionA.SetActive(false);
            SubsectionB.SetActive(true);

            ReceiveOneTimeReward(OneTimeRewardID, delegate (FuncResWithAddValuRes res) {
                if (false == res.IsOK) {
                    TriggerAbortedEvent("Failed to receive one time reward. One time reward id : " + OneTimeRewardID);
                    return;
                }
                // Proceeding waits for the popup's CloseEvent, not for the server reply itself.
                UIOpener.OpenCommonValuPopupUI(res.addValuResults, delegate (GameObject go) {
                    go.GetComponent<CommonValuPopup>().CloseEvent += delegate (object sender, CloseEventArgs args)
                    {
                        TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                    };
                });
            });
        }

        protected override TutorialSection GetNextTutorialSection() {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
