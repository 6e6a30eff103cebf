/*
 * Counts friend entries that need attention: pending requests and daily friend-point exchanges.
 */
using GameEnums;

namespace World.Badge
{
    public class ContBadgeManagerFriend : ContBadgeManager
    {
        public ContBadgeManagerFriend() : base()
        {
            // 要請あり
            AddTargetID("c#friend#requested");
            // ポイント送受信
            AddTargetID("c#friend#send_receive_point");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            switch (targetID)
            {
                case "c#friend#requested":
                    {
                        var entities = Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey).GetEntities();
                        for(int i = 0; i < entities.Length; i++)
                        {
                            var friend = entities[i];
                            if (friend.HasFriendInfo())
                            {
                                // An entry counts in Requesting state unless the own-player number
                                // is 1, or in Requested state unless it is 2. Entries without
                                // friend info are skipped.
                                if (
                                    (friend.GetFriendConnState() == FriendConnState.Requesting && friend.GetFriendPlGaUIDNoOfMe() != 1)
                                    || (friend.GetFriendConnState() == FriendConnState.Requested && friend.GetFriendPlGaUIDNoOfMe() != 2))
                                {
                                    ++contNum; //自分が受けているとき　OR　自分が送ったとき
                                }
                            }
                        }
                    }
                    break;
                case "c#friend#send_receive_point":
                    foreach (var friend in Contexts.World.GetGroup(WorldMatcher.WorldFriendUIDKey))
                    {
                        // Each connected friend can add up to two: one if no point has been sent
                        // to them today, and one if their point can be received and has not been
                        // received today.
                        if (friend.HasFriendInfo() && friend.GetFriendConnState() == FriendConnState.Connected)
                        {
                            if (!friend.IsFriendPointSentByMeToday())
                            {
                                ++contNum; //要請可能
                            }
                            if (friend.IsFriendPointSentByOtherAvail() && !friend.IsFriendPointReceivedToday())
                            {
                                ++contNum; //受諾可能
                            }
                        }
                    }
                    break;

                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }
    }
}
