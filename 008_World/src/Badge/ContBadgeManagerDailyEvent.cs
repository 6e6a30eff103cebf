using GameData;
using GameData.JsonObject;
using GameEnums;
using FF.Res.EventMgr;

namespace World.Badge
{
    /// <summary>
    /// Counts daily event tasks and rewards, plus login, online-time and in-app reward events.
    /// </summary>
    public class ContBadgeManagerDailyEvent : ContBadgeManager
    {
        public ContBadgeManagerDailyEvent() : base()
        {
            // 每日活动 任务完成
            foreach (var eventGD in Contexts.GameData.GetList<DailyEventType>())
            {
                // Each daily event gets an "ANY" key, one key per day from 1 to dayCount, and a
                // reward key.
                AddTargetID($"c#dailyevent#done#{eventGD.id}#ANY");
                for (int day = 1; day <= eventGD.dayCount; ++day)
                {
                    AddTargetID(string.Format("{0}{1}#{2}", "c#dailyevent#done#", eventGD.id, day));
                }
                AddTargetID("c#dailyevent#reward#" + eventGD.id);
            }

            // 登录活动 任务完成
            AddTargetID("c#event#login#ANY#done");
            // 在线活动 任务完成
            AddTargetID("c#event#conntime#ANY#done");
            // 内购奖励活动 任务完成
            AddTargetID("c#event#inappreward#ANY#done");
        }

        public override void CalcContNum(string targetID, ref int contNum)
        {
            base.CalcContNum(targetID, ref contNum);
            if (targetID.StartsWith("c#dailyevent#done#"))
            {
                // The suffix must be "eventID#day". When TryParse fails, as for "ANY", day stays 0
                // and only the "ANY" branch can match.
                string[] indexs = targetID.Substring("c#dailyevent#done#".Length).Split('#');
                string eventID = indexs[0];
                string strDay = indexs[1];
                int.TryParse(strDay, out int day);

                // The NEWBIE event badges nothing until the novice quest is unlocked.
                if (eventID == "NEWBIE" && !Contexts.World.IsUnlocked("NBQuest_open"))
                    return; //未解锁新手任务活动

                DailyEventType eventGD = Contexts.GameData.Get<DailyEventType>(eventID);
                var currentDay = Contexts.World.GetDailyEventEntity(eventID).worldEventMgrDailyEventToday.Value;
                // Once today is past expireDay, nothing counts.
                if (currentDay > eventGD.expireDay)
                {
                    return;
                }
                foreach(var asmtEvent in Contexts.GameData.GetList<DailyEventAsmt>())
                {
                    // Only tasks for days up to the current day count. Each must be complete and
                    // not yet marked finished.
                    if (asmtEvent.eventID == eventID && asmtEvent.day <= currentDay)
                    {
                        var asmtAchieveE = Contexts.World.GetEventAchieveAsmtEntity(asmtEvent.asmtID);
                        if (asmtAchieveE.hasWorldAchieveAsmtState && asmtAchieveE.worldAchieveAsmtState.AsmtState == AsmtState.done
                            && asmtAchieveE.hasWorldEventMgrEventAchieveAsmtFinished && asmtAchieveE.worldEventMgrEventAchieveAsmtFinished.Value == false)
                        {
                            if (strDay == "ANY"
                                || asmtEvent.day == day)
                            {
                                ++contNum;
                            }
                        }
                    }
                }
            }
            else if (targetID.StartsWith("c#dailyevent#reward#"))
            {
                string eventID = targetID.Substring("c#dailyevent#reward#".Length);

                if (eventID == "NEWBIE" && !Contexts.World.IsUnlocked("NBQuest_open"))
                    return; //未解锁新手任务活动

                DailyEventType eventGD = Contexts.GameData.Get<DailyEventType>(eventID);
                var dailyEventE = Contexts.World.GetDailyEventEntity(eventID);
                DailyEvent dailyEventData = dailyEventE.worldEventMgrDailyEvent.Value;
                if (dailyEventE.worldEventMgrDailyEventToday.Value > eventGD.expireDay)
                {
                    return;
                }
                foreach (var reward in Contexts.GameData.GetList<DailyEventReward>())
                {
                    // Counts reward thresholds reached by the event points and not yet received.
                    if (reward.eventID == eventID && dailyEventData.point >= reward.point && dailyEventData.pointRcvds.Contains(reward.point) == false)
                    {
                        ++contNum;
                    }
                }
            }
            else if (targetID == "c#event#login#ANY#done")
            {
                if(Contexts.World.IsUnlocked("noticeboard_open"))
                {
                    var now = Contexts.Start.startGameTime.Value;
                    foreach (var loginEventE in Contexts.World.GetGroup(WorldMatcher.WorldEventMgrLoginEventEventID))
                    {
                        GameData.JsonObject.LoginEvent loginEvent = Contexts.GameData.Get<GameData.JsonObject.LoginEvent>(loginEventE.worldEventMgrLoginEventEventID.Value);
                        var rewards = Contexts.GameData.GetList<LoginEventReward>(loginEvent.id);
                        FF.Res.EventMgr.LoginEvent loginEventData = loginEventE.worldEventMgrLoginEvent.Value;
                        if (loginEventE.worldEventMgrLoginEventToday.Value > loginEvent.expireDay)
                        {
                            continue;
                        }
                        // More than 86400 seconds since the last login day counts one extra day.
                        // With dayLogin 3 and more than a day passed, rewards up to day 4 count.
                        bool isDayChangedHadda = now - loginEventData.loginDayTime > 24 * 60 * 60 ? true : false;
                        foreach (var reward in rewards)
                        {

                            if (loginEventData.dayLogin + (isDayChangedHadda ? 1 : 0) >= reward.day)
                            {
                                // A null daysRcvd means no login reward has been claimed yet.
                                if (loginEventData.daysRcvd == null || loginEventData.daysRcvd.Contains(reward.day) == false)
                                {
                                    ++contNum;
                                }
                            }
                        }
                    }
                }
            }
            else if (targetID == "c#event#conntime#ANY#done")
            {
                if (Contexts.World.IsUnlocked("event_open"))
                {
                    foreach (var connTimeEventE in Contexts.World.GetGroup(WorldMatcher.WorldEventMgrConnTimeEventEventID))
                    {
                        GameData.JsonObject.ConnTimeEvent connEvent = Contexts.GameData.Get<GameData.JsonObject.ConnTimeEvent>(connTimeEventE.worldEventMgrConnTimeEventEventID.Value);
                        FF.Res.EventMgr.ConnTimeEvent connEventData = connTimeEventE.worldEventMgrConnTimeEvent.Value;
                        if (connTimeEventE.worldEventMgrConnTimeEventToday.Value > connEvent.expireDay)
                        {
                            continue;
                        }
                        foreach (var min in connEvent.minutes)
                        {
                            // A minute threshold is reached when connected seconds are at least
                            // min × 60. For min 30 that is 1800 seconds.
                            if (Contexts.World.worldConnTimeNow.Value - connEventData.connTimeBegin >= min * 60f)
                            {
                                if (connEventData.minsRcvd == null || connEventData.minsRcvd.Contains(min) == false)
                                {
                                    ++contNum;
                                }
                            }
                        }
                    }
                }
            }
            else if (targetID == "c#event#inappreward#ANY#done")
            {
                foreach (var eventE in Contexts.World.GetGroup(WorldMatcher.WorldEventMgrIAREventEventID))
                {
                    InAppRewardEvent eventGD = Contexts.GameData.Get<InAppRewardEvent>(eventE.worldEventMgrIAREventEventID.Value);
                    IAREvent eventPD = eventE.worldEventMgrIAREvent.Value;
                    // Each event counts once: not expired, purchase count reached, and reward not
                    // done.
                    if (eventE.worldEventMgrIAREventToday.Value <= eventGD.expireDay
                            && Contexts.World.worldHeroShopInAppCount.Value >= eventGD.reqBuyCount
                            && eventPD.rewardDone == false)
                    {
                        ++contNum;
                    }
                }
            }
        }
    }
}
