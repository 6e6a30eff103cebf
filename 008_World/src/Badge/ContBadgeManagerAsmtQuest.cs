using GameData;
using GameData.JsonObject;

namespace World.Badge
{
    /// <summary>
    /// Counts completed daily and weekly quests, and point rewards that can be claimed.
    /// </summary>
    public class ContBadgeManagerAsmtQuest: ContBadgeManager
    {
        public ContBadgeManagerAsmtQuest():base()
        {
            // 每日任务 immediately
            AddTargetID("c#asmt#quest#daily#done");
            // 周任务 immediately
            AddTargetID("c#asmt#quest#weekly#done");
            // 每日任务 点数奖励领取 immediately
            AddTargetID("c#asmt#quest#daily#ptrew");
            // 周任务 点数奖励领取 immediately
            AddTargetID("c#asmt#quest#weekly#ptrew");


        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);

            switch (targetID)
            {
                case "c#asmt#quest#daily#done":
                    {
                        // With no quest instances loaded, the count stays unchanged.
                        if (!Contexts.World.hasWorldQuestInsts)
                            break;
                        var coOpens = Contexts.World.worldQuestInsts.coInstsArr;
                        foreach (var coOpen in coOpens)
                        {
                            // The tab string of the Asmt data decides whether an instance is daily
                            // or weekly. Any other tab is never counted.
                            var asmt = Contexts.GameData.Get<Asmt>(coOpen.oContOpen.cmTypeID);
                            if (asmt.tab == "daily")
                            {
                                var coInstE = Contexts.World.GetCOInstEntity(coOpen.openID);
                                // An instance without the state component is treated as not
                                // complete.
                                var asmtS = coInstE.hasWorldContOpenAsmtState ? coInstE.worldContOpenAsmtState : null;
                                if (asmtS != null && asmtS.AsmtState == GameEnums.AsmtState.done)
                                    ++contNum;
                            }
                        }
                    }
                    break;
                case "c#asmt#quest#weekly#done":
                    {
                        if (!Contexts.World.hasWorldQuestInsts)
                            break;
                        var coOpens = Contexts.World.worldQuestInsts.coInstsArr;
                        foreach (var coOpen in coOpens)
                        {
                            var asmt = Contexts.GameData.Get<Asmt>(coOpen.oContOpen.cmTypeID);
                            if (asmt.tab == "weekly")
                            {
                                var coInstE = Contexts.World.GetCOInstEntity(coOpen.openID);
                                var asmtS = coInstE.hasWorldContOpenAsmtState ? coInstE.worldContOpenAsmtState : null;
                                if (asmtS != null && asmtS.AsmtState == GameEnums.AsmtState.done)
                                    ++contNum;
                            }
                        }
                    }
                    break;
                case "c#asmt#quest#daily#ptrew":
                    {
                        contNum += GetQuestRewardCount("daily");
                    }
                    break;
                case "c#asmt#quest#weekly#ptrew":
                    {
                        contNum += GetQuestRewardCount("weekly");
                    }
                    break;
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        /// <summary>
        /// Counts point thresholds for the tab that are reached and not yet received. With 250
        /// points, thresholds 100 and 200, and 100 already received, the result is 1.
        /// </summary>
        private int GetQuestRewardCount(string tab)
        {
            var questPoint = Contexts.World.GetCOQuestPointEntity(tab).worldContOpenQuestPoint.Value;

            int count = 0;
            foreach (var quest in Contexts.Meta.GD.GetList<AsmtQuestPointReward>())
            {
                if (quest.tab != tab)
                    continue;
                // A null received list means nothing has been claimed yet.
                if (questPoint.pointRcvds != null && questPoint.pointRcvds.Contains(quest.point))
                    continue;

                if (questPoint.point >= quest.point)
                    ++count;
            }

            return count;
        }
    }
}
