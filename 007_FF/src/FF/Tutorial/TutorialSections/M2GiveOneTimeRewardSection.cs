/*
 * Gives a one-time reward without any popup. If the reward was already taken, it proceeds at once.
 * Otherwise it requests the reward, proceeds on success, and aborts with the reward ID on failure.
 * OneTimeRewardID has no default here and must be set on the component.
 */
using FF.Res;
using FENVOLIA.Backend;
using System.Linq;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public class M2GiveOneTimeRewardSection : TutorialSection
    {
        public string OneTimeRewardID;

        public override void Proceed()
        {
            if (Contexts.World.IsOneTimeRewardTaken(OneTimeRewardID))
            {
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
                return;
            }

            ReceiveOneTimeReward(OneTimeRewardID, delegate (FuncResWithAddValuRes res) {
                if (false == res.IsOK) {
                    TriggerAbortedEvent("Failed to receive one time reward. One time reward id : " + OneTimeRewardID);
                    return;
                }
                TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
            });
        }

        protected override TutorialSection GetNextTutorialSection() {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
