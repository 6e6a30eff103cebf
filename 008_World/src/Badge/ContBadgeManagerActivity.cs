/*
 * Counts completed but unclaimed missions for two activities, 1001 and 1002, once the world holds
 * activity-receive data. CalcContNum routes each registered target string to a detection method.
 * Activity 1002 has one target for its category 2 tasks and one target for each day from one to
 * five. Each detection walks the game-data mission list and skips IDs already listed as received
 * for that activity. It then compares a progress counter, looked up by a key built from the
 * mission condition, with the required value.
 */
using GameData;
using GameData.JsonObject;
using System.Collections.Generic;

namespace World.Badge
{
    public class ContBadgeManagerActivity : ContBadgeManager
    {
        public ContBadgeManagerActivity() : base()
        {
            AddTargetID("c#act#act1001#done");
            AddTargetID("c#act#act1002#2#done");
            AddTargetID("c#act#act1002#one#done");
            AddTargetID("c#act#act1002#two#done");
            AddTargetID("c#act#act1002#three#done");
            AddTargetID("c#act#act1002#four#done");
            AddTargetID("c#act#act1002#five#done");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            // Without the receive component nothing is counted, so every target keeps its incoming
            // value.
            if (!Contexts.World.hasWorldActivityReceive)
            {
                return;
            }

            switch (targetID)
            {
                case "c#act#act1001#done":
                    DetectionAct1001(ref contNum);
                    break;
                case "c#act#act1002#2#done":
                    DetectionAct1002(ref contNum);
                    break;
                case "c#act#act1002#one#done":
                    DetectionAct1002(1, ref contNum);
                    break;
                case "c#act#act1002#two#done":
                    DetectionAct1002(2, ref contNum);
                    break;
                case "c#act#act1002#three#done":
                    DetectionAct1002(3, ref contNum);
                    break;
                case "c#act#act1002#four#done":
                    DetectionAct1002(4, ref contNum);
                    break;
                case "c#act#act1002#five#done":
                    DetectionAct1002(5, ref contNum);
                    break;
                default:
                    HandleTargetIDMissingError(targetID);
                    break;
            }
        }

        #region 活动
        /// <summary>
        /// Adds one for each Act1001 row that is not yet received and whose condition is met; rows
        /// with no condition are never counted here.
        /// </summary>
        private void DetectionAct1001(ref int contNum)
        {
            if (!Contexts.World.worldActivityReceive.Values.ContainsKey(1001))
            {
                return;
            }
            List<int> ids = Contexts.World.worldActivityReceive.Values[1001];
            foreach (var item in Contexts.GameData.GetList<Act1001>())
            {
                if (!ids.Contains(item.id))
                {
                    if (item.mission.cond != null)
                    {
                        // The condition's lv string must split into exactly three '#'-separated
                        // parts. Parts two and three are rejoined to form the activity key, so
                        // "p#a#b" looks up "a#b"; any other shape is skipped.
                        var arr = item.mission.cond.lv.Split('#');
                        if (arr.Length == 3)
                        {
                            var activityKV = Contexts.World.GetActivityEntity(string.Format("{0}#{1}", arr[1], arr[2])).worldActivityCount;
                            // The condition is met when the stored activity count reaches rvInt;
                            // an equal count qualifies.
                            if (activityKV.Value >= item.mission.cond.rvInt)
                            {
                                contNum += 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the given day's Act1002 tasks, of any category except 2, that are not yet
        /// received.
        /// </summary>
        private void DetectionAct1002(int day, ref int contNum)
        {
            if (!Contexts.World.worldActivityReceive.Values.ContainsKey(1002))
            {
                return;
            }

            int dd = Contexts.World.worldActivity.Values[1002].dd;
            // Days beyond 5 - dd are skipped. With dd = 2 only days 1 to 3 can count, and with dd
            // = 5 or more no day can.
            if (day > 5 - dd)
            {
                return;
            }
            List<int> ids = Contexts.World.worldActivityReceive.Values[1002];
            foreach (var item in Contexts.GameData.GetList<Act1002>())
            {
                if (item.taskCategory != 2 && item.days == day && !ids.Contains(item.id))
                {
                    if (item.mission.cond != null)
                    {
                        var arr = item.mission.cond.lv.Split('#');
                        if (arr.Length == 3)
                        {
                            var activityKV = Contexts.World.GetActivityEntity(string.Format("{0}#{1}", arr[1], arr[2])).worldActivityCount;
                            if (activityKV.Value >= item.mission.cond.rvInt)
                            {
                                contNum += 1;
                            }
                        }
                    }
                    else if (item.taskCategory == 3)
                    {
                        // A category 3 row with no condition counts once every ID in includeTask
                        // is in the received list; an empty includeTask counts straight away.
                        bool same = true;
                        foreach (var it in item.includeTask)
                        {
                            if (!ids.Contains(it))
                            {
                                same = false;
                            }
                        }
                        if (same)
                        {
                            contNum += 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts category 2 Act1002 rows on any day whose condition is met and which are not yet
        /// received; rows with no condition add nothing.
        /// </summary>
        private void DetectionAct1002(ref int contNum)
        {
            if (!Contexts.World.worldActivityReceive.Values.ContainsKey(1002))
            {
                return;
            }
            List<int> ids = Contexts.World.worldActivityReceive.Values[1002];
            foreach (var item in Contexts.GameData.GetList<Act1002>())
            {
                if (item.taskCategory == 2 && !ids.Contains(item.id))
                {
                    if (item.mission.cond != null)
                    {
                        var arr = item.mission.cond.lv.Split('#');
                        if (arr.Length == 3)
                        {
                            var activityKV = Contexts.World.GetActivityEntity(string.Format("{0}#{1}", arr[1], arr[2])).worldActivityCount;
                            if (activityKV.Value >= item.mission.cond.rvInt)
                            {
                                contNum += 1;
                            }
                        }
                    }
                }
            }
        }
        #endregion

    }
}
