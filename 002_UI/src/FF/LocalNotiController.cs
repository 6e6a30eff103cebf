/*
 * Schedules local reminder notifications when the app pauses. Awake initializes the manager with
 * one default channel. On pause, once launch has reached Started and the player has agreed to both
 * push and night push, it schedules a reward-full notice at the current area's idle maximum. It
 * adds notices at half and at the whole OFFLINE_MAX_STACK_TIME when that maximum is long enough.
 * Test builds can add a one-off 10-second notice.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using FF.Events;
using static FF.Res.AccountAccess;
using NotificationSamples;
using UnityEngine.Serialization;

namespace FF
{
    public class LocalNotiController : MonoBehaviour
    {
        public GameNotificationsManager manager;
        const string CHANNEL_ID = "ff_noti_channel_1";
        public static bool s_testLocalNotiOn = false;
        
        private void Awake()
        {
            GameNotificationChannel defaultChannel = new GameNotificationChannel(CHANNEL_ID, "Default Game Channel", "Generic notifications");
            manager.Initialize(defaultChannel);
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Without a platform backend nothing can be scheduled, including the test notice.
            if (manager.Platform == null)
                return;

            if (pauseStatus)
            {
                // This return leaves the method, so the test notice further down is skipped as
                // well.
                if (Contexts.Start.hasStartLaunchState == false || Contexts.Start.startLaunchState.Value < global::Start.LaunchState.Started)
                    return;
                
                var agrees = Contexts.Start.startAccountAgrees.Agrees;
                // Both consents are needed; lacking either one skips every notice and the test
                // branch.
                if (!agrees.push || !agrees.pushnight)
                    return;

                string title = Contexts.Meta.TextService.Get("LOCAL_PUSH_OFFLINE_REWARD_TITLE");

                double maxTime = Contexts.World.GetIdleStackMaxTimeForCurrArea();
                float gameMaxTime = Contexts.GetConstant<float>("OFFLINE_MAX_STACK_TIME");

            
                IGameNotification notification = manager.CreateNotification();
                notification.Title = title;
                notification.Body = Contexts.Meta.TextService.Get("LOCALPUSH_MSG_REWARD_FULL");
                notification.SmallIcon = "small_icon";
                notification.ShouldAutoCancel = true;
                // maxTime is in seconds from now.
                notification.DeliveryTime = DateTime.Now.AddSeconds(maxTime);

                manager.ScheduleNotification(notification);

                // For example, with the constant at 86400, an area maximum of 30000 is below
                // 43200, so only the first notice is sent. A maximum of 50000 also adds a notice
                // at 43200, and the third notice needs at least 86400.
                if (maxTime < gameMaxTime / 2)
                    return;

                IGameNotification notification1 = manager.CreateNotification();
                notification1.Title = title;
                notification1.Body = Contexts.Meta.TextService.Get("LOCALPUSH_MSG_REWARD_12H");
                notification1.SmallIcon = "small_icon";
                notification1.ShouldAutoCancel = true;
                // Reads the constant again rather than using gameMaxTime.
                notification1.DeliveryTime = DateTime.Now.AddSeconds(Contexts.GetConstant<float>("OFFLINE_MAX_STACK_TIME") / 2);

                manager.ScheduleNotification(notification1);

                if (maxTime < gameMaxTime)
                    return;

                IGameNotification notification2 = manager.CreateNotification();
                notification2.Title = title;
                notification2.Body = Contexts.Meta.TextService.Get("LOCALPUSH_MSG_REWARD_24H");
                notification2.SmallIcon = "small_icon";
                notification2.ShouldAutoCancel = true;
                notification2.DeliveryTime = DateTime.Now.AddSeconds(Contexts.GetConstant<float>("OFFLINE_MAX_STACK_TIME"));

                manager.ScheduleNotification(notification2);
            }
            
            // test
            if (Build.IsTestBuild == false || s_testLocalNotiOn == false)
                return;
            string testTitle = Contexts.Meta.TextService.Get("LOCAL_PUSH_OFFLINE_REWARD_TITLE");
            // Cleared at once, so each setting of the flag yields a single test notice.
            s_testLocalNotiOn = false;
            
            IGameNotification testNotification = manager.CreateNotification();
            testNotification.Title = testTitle;
            testNotification.Body = Contexts.Meta.TextService.Get("LOCAL_PUSH_OFFLINE_REWARD");
            testNotification.SmallIcon = "small_icon";
            testNotification.ShouldAutoCancel = true;
            testNotification.DeliveryTime = DateTime.Now.AddSeconds(10);

            manager.ScheduleNotification(testNotification);
        }
    }
}
