/*
 * Badges three one-time reward events, chosen by the suffix after the reward prefix, and each adds
 * at most one. Two of them check a done-or-connected condition against a taken flag. Attendance
 * completion counts only once every NEWONE login reward has been taken and the completion reward
 * has not.
 */
using GameData.JsonObject;
using System;
using System.Linq;

namespace World.Badge {

    public class ContBadgeManagerOneTimeRewardEvent : ContBadgeManager {

        public ContBadgeManagerOneTimeRewardEvent() : base() {
            this.AddTargetID("c#otrevent#reward#OTR_EVENT_NIGHTMARE");
            this.AddTargetID("c#otrevent#reward#OTR_EVENT_CONN_ACC2");
            this.AddTargetID("c#otrevent#reward#OTR_EVENT_ATTENDANCE_COMPLETE");
        }

        public override void CalcContNum(string targetID, ref int contNum) {

            base.CalcContNum(targetID, ref contNum);

            if (targetID.StartsWith("c#otrevent#reward#")) {

                var eventID = targetID.Substring("c#otrevent#reward#".Length);

                // Suffixes without a case add nothing and call no missing-ID handler.
                switch (eventID) {
                    case "OTR_EVENT_NIGHTMARE":
                        if (Contexts.World.IsNightmareEventMissionDone() && !Contexts.World.IsNightmareEventRewardTaken())
                            contNum += 1;
                        break;

                    case "OTR_EVENT_CONN_ACC2":
                        if (Contexts.Start.IsAccountAnyConnected() && !Contexts.World.IsConnAccountEventRewardTaken())
                            contNum += 1;
                        break;

                    case "OTR_EVENT_ATTENDANCE_COMPLETE":
                        contNum += GetLoginEventRewardCompleteContNum();
                        break;
                }
            }
        }

        int GetLoginEventRewardCompleteContNum() {

            int num = 0;

            var rewards = Contexts.GameData.GetList<LoginEventReward>()
                            .Where((item) => { return item.eventID.Equals("NEWONE"); })
                            .ToList();

            // Any untaken NEWONE reward returns 0 at once. With no NEWONE rows the loop is
            // skipped, and only the completion flag decides.
            foreach (var reward in rewards) {
                if (!Contexts.World.IsLoginEventRewardTaken(reward)) {
                    return 0;
                }
            }

            // The result is therefore 0 or 1. For example, all rewards taken with completion not
            // yet claimed gives 1.
            if (!Contexts.World.IsLoginEventRewardCompleteTaken()) {
                num++;
            }
            return num;
        }
    }
}
