/*
 * Grants the pickup gacha ticket once. If the one-time reward is already taken, Proceed advances
 * straight away with both panels hidden; otherwise SubsectionA waits for the next button. The
 * button swaps to SubsectionB, claims the reward, shows the received values in the common popup
 * and advances when the popup closes. A failed claim aborts the tutorial.
 */
using UnityEngine;
using System.Linq;
using UI;

namespace FF.Tutorial.TutorialSections.Tut022
{
    public class GivePickupGachaTicketSection : TutorialSection
    {
        /// <summary>
        /// The same label is used both to check the reward and to claim it, so an already taken
        /// reward makes Proceed skip this section.
        /// </summary>
        private readonly string _oneTimeRewardID = "TUTO_GIVE_PICKUP_GACHA_TICKET";

        public GameObject SubsectionA;
        public GameObject SubsectionB;

        public override void Proceed()
        {
            // Both panels are hidden first, so the skip path advances with nothing shown.
            SubsectionA.SetActive(false);
            SubsectionB.SetActive(false);

            if (global::Contexts.World.IsOneTimeRewardTaken(_oneTimeRewardID))
            {
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                return;
            }

            SubsectionA.SetActive(true);
            SubsectionB.SetActive(false);
        }

        public void OnClickNextButton()
        {
            SubsectionA.SetActive(false);
            SubsectionB.SetActive(true);

            ReceiveOneTimeReward(_oneTimeRewardID, res =>
            {
                if (!res.IsOK)
                {
                    TriggerAbortedEvent($"Failed to receive one time reward. One time reward id : {_oneTimeRewardID}");
                    return;
                }

                UIOpener.OpenCommonValuPopupUI(res.addValuResults, go =>
                {
                    var campo = go.GetComponent<UI.CommonValuPopup>();
                    campo.CloseEvent += (sender, args) =>
                    {
                        TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                    };
                });
            });
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
