/*
 * Grants a one-time reward during the tutorial and skips ahead if it was already claimed. Proceed
 * shows Subsection only when the reward is unclaimed. The Next button claims the reward and opens
 * a popup of the added values. Closing that popup moves on to the last of NextTutorialSections.
 */
using System;
using System.Linq;
using UI;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut011
{
    public class GiveScapegoatSection : TutorialSection
    {
        public GameObject Subsection;

        private string _otrID;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            // The same reward ID is used by the claim check in Proceed and by the claim in
            // OnClickNextButton.
            this._otrID = "TUTO_GIVE_SCAPEGOAT";
        }

        public override void Proceed()
        {
            this.Subsection.SetActive(false);
            if (Contexts.World.IsOneTimeRewardTaken(this._otrID))
            {
                this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }

            this.Subsection.SetActive(true);
        }

        public void OnClickNextButton()
        {
            // Subsection stays hidden while the claim is pending. It is shown again only on
            // failure; on success the flow continues through the popup.
            this.Subsection.SetActive(false);
            this.ReceiveOneTimeReward(this._otrID, (res) =>
            {
                // If the claim fails, the subsection is shown again so the claim can be retried.
                if (!res.IsOK)
                {
                    this.Subsection.SetActive(true);
                    return;
                }

                UIOpener.OpenCommonValuPopupUI(res.addValuResults, (go) =>
                { 
                    var popup = go.GetComponent<CommonValuPopup>();
                    // Proceeding waits for the popup to close, so the reward list is on screen
                    // before the next section starts.
                    popup.CloseEvent += (object sender, CloseEventArgs args) =>
                    {
                        this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                    };
                });
            });
        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return this.NextTutorialSections.LastOrDefault();
        }

    }
}
