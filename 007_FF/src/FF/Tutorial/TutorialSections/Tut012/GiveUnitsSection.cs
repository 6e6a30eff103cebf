/*
 * Grants the one-time reward for new units, or skips ahead if it was already claimed. After a
 * successful claim, a popup lists the added values. Closing the popup applies a region filter to
 * the party management screen and proceeds to the last of NextTutorialSections.
 */
using System;
using System.Linq;
using UI;
using UI.ManageParty;
using GameEnums;

namespace FF.Tutorial.TutorialSections.Tut012
{
    public class GiveUnitsSection : TutorialSection
    {
        public override void Proceed()
        {
            var otrID = "TUTO_GIVE_INTERNS";

            if (Contexts.World.IsOneTimeRewardTaken(otrID))
            {
                this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }

            this.ReceiveOneTimeReward(otrID, (res) =>
            {
                // On a failed claim no popup opens and no proceed event fires.
                if (!res.IsOK) return;

                UIOpener.OpenCommonValuPopupUI(res.addValuResults, (go) =>
                {
                    var popup = go.GetComponent<CommonValuPopup>();
                    popup.CloseEvent += (object sender, CloseEventArgs args) =>
                    {
                         var manageParty = this._toolkit.GetUIRoot().transform.Find("BattleSceneUI/MenuWinBase/ManageParty").GetComponent<ManageParty>();
                         // The filter is applied before the proceed event fires, so it is already
                         // in place when the next section starts.
                         manageParty.ApplyRegionFilter(Region.EXLORE);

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
