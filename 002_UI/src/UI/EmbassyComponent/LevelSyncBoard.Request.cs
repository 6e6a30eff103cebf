/*
 * Sends the level-sync board's commands to the server: setting the lead unit, adding or removing a
 * follower at a slot index, and resetting a follower slot's cooldown. Every method follows the
 * same order, raising the loading UI before the call so the busy state is already up when any
 * reply arrives. The command string is written twice per method, and both copies must stay equal.
 * regionID picks the region, followIdx the follower slot and unitGuid the unit.
 */
using FF;

namespace UI.EmbassyComponent
{
    /// <summary>
    /// The level-sync requests of the board. Each opens the loading UI under its command name and
    /// sends the command; the matching *_OnResult handler closes it and applies the response.
    /// </summary>
    public partial class LevelSyncBoard
    {
        private void SetLevelSyncLead(string regionID, string unitGuid)
        {
            UIOpener.OpenLoadingUI("embassy/setLvSyncLead");
            var param = new FF.Param.EmbassySetLvSyncLead()
            {
                regionID = regionID,
                unitGuid = unitGuid,
            };
            Contexts.Start.Server.CallSeqNoAPI("embassy/setLvSyncLead", param, SetLevelSyncLead_OnResult);
        }

        private void AddLevelSyncFollow(string regionID, int followIdx, string unitGuid)
        {
            UIOpener.OpenLoadingUI("embassy/addLvSyncFollow");
            var param = new FF.Param.EmbassyAddLvSyncFollow()
            {
                regionID = regionID,
                followIdx = followIdx,
                unitGuid = unitGuid,
            };
            Contexts.Start.Server.CallSeqNoAPI("embassy/addLvSyncFollow", param, AddLevelSyncFollow_OnResult);
        }

        private void RemoveLevelSyncFollow(string regionID, int followIdx)
        {
            UIOpener.OpenLoadingUI("embassy/removeLvSyncFollow");
            var param = new FF.Param.EmbassyRemoveLvSyncFollow()
            {
                regionID = regionID,
                followIdx = followIdx,
            };
            Contexts.Start.Server.CallSeqNoAPI("embassy/removeLvSyncFollow", param, RemoveLevelSyncFollow_OnResult);
        }

        private void ResetFollowCool(string regionID, int followIdx)
        {
            UIOpener.OpenLoadingUI("embassy/resetLvSyncFollowCool");
            var param = new FF.Param.EmbassyResetLvSyncFollowCool()
            {
                regionID = regionID,
                followIdx = followIdx,
            };
            Contexts.Start.Server.CallSeqNoAPI("embassy/resetLvSyncFollowCool", param, ResetLvSyncFollowCool_OnResult);
        }
    }
}
