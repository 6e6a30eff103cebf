/*
 * Badges one IAR event reward, FIRST_BUY. The event ID is the suffix after the reward prefix, and
 * it counts one when that event's mail is done but its reward has not been taken yet.
 */
using FF.GameOpera.JsonObject;
using System;

namespace World.Badge {

    public class ContBadgeManagerIAREvent : ContBadgeManager {

        public ContBadgeManagerIAREvent() : base() {
            this.AddTargetID("c#iarevent#reward#FIRST_BUY");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#iarevent#reward#")) {

                var eventID = targetID.Substring("c#iarevent#reward#".Length);

                // Suffixes without a case add nothing, and they do not call the missing-ID
                // handler.
                switch (eventID) {
                    case "FIRST_BUY":
                        if (Contexts.World.IsIAREventMailDone(eventID) && !Contexts.World.IsIAREventRewarded(eventID))
                            contNum += 1;
                        break;
                }
            }
        }
    }
}
